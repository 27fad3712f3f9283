/*
 * Enemy ship type with a fixed texture and caps: 100 PV levels, 10 speed levels and one dropped
 * container. Its score is NivPV times 10, and its weapon list starts empty. It carries the
 * VAISSEAUENNEMI_DESTROYER tag on top of the base enemy tag.
 */
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Balle;
using Jeu.Objet.ConteneurArme;
using Jeu.Mouvement;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    class CVaisseauEnnemiDestroyer:CVaisseauEnnemi
    {
        public CVaisseauEnnemiDestroyer(double X, double Y, int NivPV, int NivVitesse, CTrack Track) :
            base(CAllTexture.GetSprite(CstSkin), X, Y, CstPVMaxNivMax, NivPV, CstNivMaxPV, CstVitesseNivMax, NivVitesse, CstNivMaxVitesse,
            NivPV*CstScore, CstNbConteneur, null, Track)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI_DESTROYER);
        }

        /// <summary>
        /// Starts at (0, 0), so callers place it afterwards, as the level script does with Bottom
        /// and CenterX.
        /// </summary>
        public CVaisseauEnnemiDestroyer(int NivPV, int NivVitesse, CTrack Track) : this(0, 0, NivPV, NivVitesse, Track)
        {
        }

        public const Texture CstSkin = Texture._00_03_ENNEMI_DESTROYER;
        public const int CstPVMaxNivMax = 100;
        public const int CstNivMaxPV = 100;
        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 10;
        public const int CstScore = 10;
        public const int CstNbConteneur = 1;
    }
}
