/*
 * Enemy ship drawn with the ENNEMI_PETIT_PAIN frames. It passes its fixed limits for hit points
 * and speed, plus 5 containers and a track, to the base class. Its score is NivPV times 10, so
 * level 3 is worth 30.
 */
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Mouvement;
using Jeu.Arme;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    class CVaisseauEnnemiPetitPain : CVaisseauEnnemi
    {
        public const Texture CstSkin = Texture.ENNEMI_PETIT_PAIN;

        public const int CstPVMaxNivMax = 100;  //force maximum d'un ennemi
        public const int CstNivMaxPV = 100;  //niveau maximum de ses pv

        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 10;  //niveau maximum de sa vitesse

        public const int CstScore = 10;
        public const int CstNbConteneur = 5;

        public CVaisseauEnnemiPetitPain(double X, double Y, int NivPV, int NivVitesse, CTrack Track)
            : base(CAllTexture.GetSprite(Texture.ENNEMI_PETIT_PAIN), X, Y, CstPVMaxNivMax, NivPV, CstNivMaxPV, CstVitesseNivMax, NivVitesse, CstNivMaxVitesse, NivPV * CstScore, CstNbConteneur, null, Track)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI_PETIT_PAIN);
        }

        public CVaisseauEnnemiPetitPain(int NivPV, int NivVitesse, CTrack Track)
            : this(0, 0, NivPV, NivVitesse, Track)
        { }

        public override void AddArme(CArme Arme)
        {
            // The weapon mount sits 27 to the right of the ship's left edge, on its bottom edge,
            // and fires at the enemy firing angle.
            VConteneurArme.Add(new ConteneurArme.CConteneurArme(this, Left + 27, Bottom, AngleTir_VaisseauEnnemi, Arme));
        }
    }
}
