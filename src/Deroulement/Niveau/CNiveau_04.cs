/*
 * Builds the level 4 script as actions run in order: mission window, a 3 s pause, eight waves, a
 * wait for the level's objects to die, another 3 s pause, then the purchase window. Each wave
 * drops big meteors one per second, then sends one enemy that climbs 80 from the bottom edge,
 * centred, before switching to a kamikaze move.
 */
using Jeu.Deroulement.Action;
using Jeu.Enum;
using Jeu.Mouvement;
using Jeu.Objet.Meteore;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_04 : CNiveau
    {
        private const string Titre = "Le tout pour le tout";
        private const string Texte = "Les poursuivants de {J1}, ne le lâchant pas.{J1} décide de traverser un champ de météorites pour les semer...\n\nMISSION : Esquiver les météorites et les ennemis.\n\nConseil : Attention à vos arrières !";

        public CNiveau_04()
            : base(Titre, Texte)
        {
            this.Add(new CActionFenetreMission());
            this.Add(new CActionAttente(3000));

            CTrack track;
            CVaisseauEnnemi EnemyDyna;
            CArme Arme;
            int j;

            for (int i = 0; i < 8; i++)
            {
                // The bound is drawn again on every test, so the loop stops once j reaches a fresh
                // draw. j always ends between 10 and 15.
                for (j = 0; j < CJeu.rnd.Next(10,16); j++)
                {
                    this.Add(new CActionInsertionObjet(new CMeteoreGros()));
                    this.Add(new CActionAttente(1000));
                }

                track = new CTrack();
                track.Add(new CMouvementHaut(80));
                track.Add(new CMouvementKamikaze());

                EnemyDyna = new CVaisseauEnnemiEye(5, 3, track);
                EnemyDyna.Top = CJeu.ScreenHeight;
                EnemyDyna.CenterX = CJeu.ScreenWidth / 2;
                Arme = new CArmeStandardAvecViseur(Possession.ENNEMI, 1);
                EnemyDyna.AddArme(Arme);

                this.Add(new CActionInsertionObjet(EnemyDyna));
                // More meteors give a shorter pause before the next wave: j = 10 gives 2000 ms and
                // j = 11 gives 1000 ms.
                this.Add(new CActionAttente(12000-1000*j));
            }
            
            this.Add(new CActionAttenteMortObjet(this));

            this.Add(new CActionAttente(3000));
            this.Add(new CActionFenetreModeAchat());
        }
    }
}
