/*
 * Large-calibre weapon whose shot adds an allied drone ship to the game's object table. The drone
 * starts out along the shot angle from the firing point. It then follows a track sized to the
 * screen width, and carries its own standard weapon. Its damage, hit points and fire level are all
 * fixed at 1.
 */
using System;
using Jeu.GestionTexture;
using Microsoft.DirectX.DirectDraw;
using Jeu.Arme.PetitCalibre;
using Jeu.Objet.Vaisseau;
using Jeu.Objet.Vaisseau.Joueur;
using Jeu.Enum;
using Jeu.Mouvement;

namespace Jeu.Arme.GrosCalibre
{
    class CArmeGenerateurSonde : CArmeGrosCalibre
    {
        public const string NomArmeGenerateurSonde = "Générateur de sonde";
        public const string InformationArmeGenerateurSonde = "Cette arme, de type gros calibre, génere des sondes qui attaquent les ennemis et protege eventuelement votre vaisseau.";

        protected CVaisseau _VaisseauPossesseur;

        public CArmeGenerateurSonde(int NivVitesseTir, CVaisseau VaisseauPossesseur)
            : base(TypeArme.GENERATEUR_SONDE, Possession.JOUEUR, NivVitesseTir, 10, 1, NomArmeGenerateurSonde, InformationArmeGenerateurSonde)
        {
            _VaisseauPossesseur = VaisseauPossesseur;
        }
        protected override void Tir(double X, double Y, double Angle)
        {
            int DommagesSonde = 1;
            int NivPVSonde =   1;
            int NivTirSonde = 1;
            // Each stat is raised to 1 if it is 0, so a drone never gets a zero value.
            if (DommagesSonde == 0) DommagesSonde++;
            if (NivPVSonde == 0) NivPVSonde++;
            if (NivTirSonde == 0) NivTirSonde ++;

            // The drone's texture follows the player's skin: blue for Couleur.BLEU, green for any
            // other colour.
            CTexture SondeTexture = CAllTexture.GetTexture((CJeu.JeuEnCour.Joueur.Skin == Couleur.BLEU ? Texture.VAISSEAU_AMI_BLEU : Texture.VAISSEAU_AMI_VERT));

            CTrack Track = new CTrack();
            Track.Add(new CMouvement(Angle, 80));
            // Track distances depend on the screen: with ScreenWidth 800, X 300 and a 40 px
            // texture, the steps are 80 along Angle, then 460, then 760 and 760.
            Track.Add(new CMouvementDroite(CJeu.ScreenWidth - X - SondeTexture.Width));
            Track.Add(new CMouvementGauche(CJeu.ScreenWidth - SondeTexture.Width));
            Track.Add(new CMouvementDroite(CJeu.ScreenWidth - SondeTexture.Width));

            CVaisseauAmiSonde Sonde = new CVaisseauAmiSonde(new CSprite(SondeTexture), 0, 0, DommagesSonde, NivPVSonde, null, Track);
            // The drone is pushed off the firing point along Angle by its own center offsets; at
            // Angle 0 it sits at X + CenterX, Y.
            double SpriteX = X + Math.Cos(Angle) * Sonde.CenterX;
            double SpriteY = Y + Math.Sin(Angle) * Sonde.CenterY;
            Sonde.SetCenter(SpriteX, SpriteY);
            Sonde.AddArme(new CArmeStandard(Possession.JOUEUR, NivTirSonde));
            CJeu.JeuEnCour.TabObj.AddObj(Sonde);
        }
    }
}
