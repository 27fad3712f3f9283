/*
 * Builds this enemy at 0,0 from fixed constants plus the PV level, speed level and track it is
 * given, then adds its own tag. Its score scales with the PV level, so NivPV 5 gives 5 * 10 = 50
 * points, and its maximum PV equals its level, as 100 * level / 100.
 */
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Mouvement;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    /// <summary>
    /// Unarmed enemy that hurts by contact.
    /// </summary>
    class CVaisseauEnnemiRazor : CVaisseauEnnemi
    {
        public const Texture CstSkin = Texture._00_07_ENNEMI_RAZOR;
        public const int CstPVMaxNivMax = 100;
        public const int CstNivMaxPV = 100;
        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 10;
        public const int CstScore = 10;
        public const int CstNbConteneur = 1;

        public CVaisseauEnnemiRazor(int NivPV, int NivVitesse, CTrack Track)
            : base(CAllTexture.GetSprite(CstSkin), 0, 0, CstPVMaxNivMax, NivPV, CstNivMaxPV, CstVitesseNivMax, NivVitesse, CstNivMaxVitesse, NivPV * CstScore, CstNbConteneur, null, Track)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI_RAZOR);
        }
    }
}
