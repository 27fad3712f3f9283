/*
 * Builds this enemy at 0,0 from fixed constants plus the given levels and track, then fits a
 * downward-firing mount for each non-null weapon. Each mount sits a quarter of the width in from
 * the left or right edge, level with the hull's bottom.
 */
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Mouvement;
using Jeu.Arme;
using Jeu.Objet.ConteneurArme;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    /// <summary>
    /// Enemy with a gun on each side of its hull; a null weapon leaves its side empty.
    /// </summary>
    class CVaisseauEnnemiShooter : CVaisseauEnnemi
    {
        public const Texture CstSkin = Texture._00_01_ENNEMI_SHOOTER;
        public const int CstPVMaxNivMax = 100;
        public const int CstNivMaxPV = 100;
        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 10;
        public const int CstScore = 10;
        public const int CstNbConteneur = 2;

        public CVaisseauEnnemiShooter(int NivPV, int NivVitesse, CArme ArmeG, CArme ArmeD, CTrack Track)
            : base(CAllTexture.GetSprite(CstSkin), 0, 0, CstPVMaxNivMax, NivPV, CstNivMaxPV, CstVitesseNivMax, NivVitesse, CstNivMaxVitesse, NivPV * CstScore, CstNbConteneur, null, Track)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI_SHOOTER);
            // The mounts are placed while the ship is still at 0,0, but CConteneurArme stores only
            // the offset from the ship's centre, so they follow the ship wherever it goes later:
            // with Width 64, the left gun sits 16 px left of the centre.
            if (ArmeG != null)
                VConteneurArme.Add(new CConteneurArme(this, Left + Width / 4, Bottom, AngleTir_VaisseauEnnemi, ArmeG));
            if (ArmeD != null)
                VConteneurArme.Add(new CConteneurArme(this, Right - Width / 4, Bottom, AngleTir_VaisseauEnnemi, ArmeD));
        }
    }
}
