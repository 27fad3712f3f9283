/*
 * Builds level five as a chain of actions added one after another: a mission window and a pause,
 * then four waves of enemies, then the shop. Waves that are followed by a CActionAttenteMortObjet
 * wait on the level itself before the next step; the second wave gets only a one second pause, so
 * it can overlap the Eye waves. Each wave's ships are gathered in a fresh list and handed to one
 * CActionInsertionObjet.
 */
using Jeu.Deroulement.Action;
using Jeu.Mouvement;
using Jeu.Arme;
using System.Collections.Generic;
using Jeu.Objet;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;
using Jeu.Arme.GrosCalibre;
using System;

namespace Jeu.Deroulement.Niveau
{
    internal class CNiveau_05 : CNiveau
    {
        /// <summary>
        /// Titre de la fenêtre de mission
        /// </summary>
        private const string Titre = "Et maintenant ?";
        /// <summary>
        /// Texte de la mission
        /// </summary>
        private const string Texte = "{J1} semble tiré d’affaire !\n" +
                                    "Son plan a parfaitement fonctionné !\n" +
                                    "Pourtant...\n\n" +
                                    "MISSION :  Heu ?";

        public CNiveau_05()
            : base(Titre,Texte)
        {
            Add(new CActionFenetreMission());
            Add(new CActionAttente(3000));

            CArme Arme;
            CVaisseauEnnemi VaisseauEnnemi;
            CTrack Track;
            List<CObjet> lstObjet = new List<CObjet>();
            // Eight destroyers with homing weapons. Each descends 80 pixels, the outer pair 160
            // more and the next pair 80 more, so the descents are 240, 160, 80, 80, 80, 80, 160,
            // 240 before stopping.
            for (int i = 0; i < 8; i++)
            {
                // Track des objets
                Track = new CTrack();
                Track.Add(new CMouvementBas(80));
                if (i == 0 || i == 7)
                    Track.Add(new CMouvementBas(160));
                if (i == 1 || i == 6)
                    Track.Add(new CMouvementBas(80));
                Track.Add(new CMouvementStop());

                VaisseauEnnemi = new CVaisseauEnnemiDestroyer(5, 3, Track);
                VaisseauEnnemi.Bottom = 0;
                // Centres the ship in the i-th eighth of the screen: i = 0 gives ScreenWidth / 16,
                // i = 7 gives 7 * ScreenWidth / 8 + ScreenWidth / 16, using integer division.
                VaisseauEnnemi.CenterX = i * (CJeu.ScreenWidth / 8) + CJeu.ScreenWidth / 16;
                Arme = new CArmeTeteChercheuse(Possession.ENNEMI, 1);
                VaisseauEnnemi.AddArme(Arme);
                lstObjet.Add(VaisseauEnnemi);
            }
            Add(new CActionInsertionObjet(lstObjet));
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(2000));

            lstObjet = new List<CObjet>();
            for (int i = 0; i < 3; i++)
            {
                // Track des objets
                Track = new CTrack();
                Track.Add(new CMouvementBas(80));
                Track.Add(new CMouvementStop());

                VaisseauEnnemi = new CVaisseauEnnemiDestroyer(5,3,Track);
                // i - 1 runs over -1, 0 and 1, so the three destroyers are centred at half the
                // width and one eighth of the width to either side.
                VaisseauEnnemi.CenterX = CJeu.ScreenWidth / 2 + (i - 1) * (CJeu.ScreenWidth / 8);
                VaisseauEnnemi.Bottom = 0;
                Arme = new CArmeTeteChercheuse(Possession.ENNEMI, 1);
                VaisseauEnnemi.AddArme(Arme);
                lstObjet.Add(VaisseauEnnemi);
            }
            Add(new CActionInsertionObjet(lstObjet));
            Add(new CActionAttente(1000));
            // Four pairs of Eye ships, two seconds apart. X is 0 for the first and ScreenWidth
            // minus the skin width for the second, placing them flush with the left and right
            // edges. Their track has no stop after the 640 pixel descent.
            for (int j = 0; j < 4; j++)
            {
                lstObjet = new List<CObjet>();
                for (int i = 0; i < 2; i++)
                {
                    // Track des objets
                    Track = new CTrack();
                    Track.Add(new CMouvementBas(640));
                    VaisseauEnnemi = new CVaisseauEnnemiEye(5, 6, Track);
                    VaisseauEnnemi.Bottom = 0;
                    VaisseauEnnemi.X = i * (CJeu.ScreenWidth - VaisseauEnnemi.Skin.Width);
                    Arme = new CArmeStandardAvecViseur(Possession.ENNEMI,1);
                    VaisseauEnnemi.AddArme(Arme);
                    lstObjet.Add(VaisseauEnnemi);
                }
                Add(new CActionInsertionObjet(lstObjet));
                Add(new CActionAttente(2000));
            }
            Track = new CTrack();
            CVaisseauEnnemiBall VaisseauEnnemiBall = new CVaisseauEnnemiBall(0, 0, 10, 3, Track);
            // Weapons are spaced by a third of a turn starting at angle 0, each aimed by the angle
            // passed to AddArme.
            for (double Angle = 0; Angle < 2 * Math.PI; Angle += 2 * Math.PI / 3)
                VaisseauEnnemiBall.AddArme(new CArmeStandard(Possession.ENNEMI,5), Angle);
            VaisseauEnnemiBall.Bottom = 0;
            VaisseauEnnemiBall.CenterX = CJeu.ScreenWidth / 2;

            // The ball descends 100 pixels, then switches to a kamikaze movement.
            Track.Add(new CMouvementBas(100));
            Track.Add(new CMouvementKamikaze());
            lstObjet = new List<CObjet>();
            lstObjet.Add(VaisseauEnnemiBall);

            Add(new CActionInsertionObjet(lstObjet));
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(3000));

            Add(new CActionFenetreModeAchat());
         
        }
    }
}
