/*
 * Enemy ship type whose score grows with its hit-point level: NivPV 5 gives a score of 5 × 10 =
 * 50.
 */
using Jeu.GestionTexture;
using Microsoft.DirectX.DirectDraw;
using Jeu.Mouvement;
using Jeu.Arme;
using Jeu.Inventaire;
using Jeu.Enum;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    class CVaisseauEnnemiEye : CVaisseauEnnemi
    {
        public const Texture CstSkin = Texture._00_03_ENNEMI_EYE;
        public const int CstPVMaxNivMax = 100;
        public const int CstNivMaxPV = 100;
        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 10;
        public const int CstScore = 10;
        public const int CstNbConteneur = 1;

        public CVaisseauEnnemiEye(double X, double Y, int NivPV, int NivVitesse, CTrack Track)
            : base(CAllTexture.GetSprite(Texture._00_03_ENNEMI_EYE), X, Y, CstPVMaxNivMax, NivPV, CstNivMaxPV, CstVitesseNivMax, NivVitesse, CstNivMaxVitesse, NivPV * CstScore, CstNbConteneur, null, Track)
        {
            // Adds this type's tag after the base constructor runs.
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI_EYE);
        }
        public CVaisseauEnnemiEye(int NivPV, int NivVitesse, CTrack Track)
            : this(0, 0, NivPV, NivVitesse, Track)
        { }
    }
}
