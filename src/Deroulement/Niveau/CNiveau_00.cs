/*
 * Builds the first level as a script of actions, added in this order. It shows the mission window
 * and pauses 3000 ms. It inserts one shooter enemy that moves down 300 and stops, then waits on
 * this level. Next come four Eye enemies inserted 3000 ms apart, alternating sides. A final wait
 * and 3000 ms pause lead to the shop window.
 */
using Jeu.Mouvement;
using Jeu.Deroulement.Action;
using Jeu.Objet;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_00 : CNiveau
    {
        private const string Titre = "Prélude";
        private const string Texte = "Après une longue mission, {J1} arrive enfin à proximité de sa planète natale : La Terre!\nSoudain seulement à quelques millions de kilomètres de son objectif...";

        public CNiveau_00()
            : base(Titre, Texte)
        {
            Add(new CActionFenetreMission());
            Add(new CActionAttente(3000));

                CTrack lTrack = new CTrack();
                CVaisseauEnnemi lVaisseauEnnemi = new CVaisseauEnnemiShooter(1, 6, null, null, lTrack);
                lVaisseauEnnemi.CenterX = CJeu.ScreenWidth / 2;
                // Bottom = 0 puts the ship just above the top of the screen, so it enters by
                // moving down.
                lVaisseauEnnemi.Bottom = 0;

                lTrack.Add(new CMouvementBas(300));
                lTrack.Add(new CMouvementStop());

                Add(new CActionInsertionObjet(lVaisseauEnnemi));
                Add(new CActionAttenteMortObjet(this));
            for (int i = 0; i < 4; i++)
            {

                lTrack = new CTrack();
                lVaisseauEnnemi = new CVaisseauEnnemiEye(1, 6, lTrack);

                // Even passes (0 and 2) start just past the right edge and move left-down. Odd
                // passes (1 and 3) start just past the left edge and move right-down.
                if (i % 2 == 0)
                {
                    lTrack.Add(new CMouvementGaucheBas(250));
                    lTrack.Add(new CMouvementGauche(150));
                    lTrack.Add(new CMouvementBoucle(0, 1));

                    lVaisseauEnnemi.Left = CJeu.ScreenWidth;
                }
                else
                {
                    lTrack.Add(new CMouvementDroiteBas(250));
                    lTrack.Add(new CMouvementDroite(150));
                    lTrack.Add(new CMouvementBoucle(0, 1));

                    lVaisseauEnnemi.Right = 0;
                    
                }
                // Every Eye also starts just above the top edge.
                lVaisseauEnnemi.Bottom = 0;
                CArme lArme;
                // Each Eye gets its own standard weapon owned by the enemy side.
                lArme = new CArmeStandard(Possession.ENNEMI, 1);
                lVaisseauEnnemi.AddArme(lArme);

                Add(new CActionInsertionObjet(lVaisseauEnnemi));
                Add(new CActionAttente(3000));

            }
            // This second wait is queued after all four Eyes have been added.
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(3000));
            Add(new CActionFenetreModeAchat());
        }
    }
}
