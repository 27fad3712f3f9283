/*
 * Drives whole games through CPartie from the outside and checks status, mission texts, pause,
 * quit confirmation and death. Each test opens a game on a named start and advances it in one of
 * three ways: by turns carrying a command, by ToursJusqua until a condition holds, or by real key
 * presses and clicks. Every CPartie sits in a using block, so it is disposed when the test ends,
 * pass or fail.
 */
using System.Threading;
using System.Windows.Forms;
using Jeu.Enum;
using Jeu.Objet.Vaisseau.Boss;
using Xunit;

namespace Jeu.Tests
{
    public class JeuTests
    {
        [Fact]
        public void UnePartieJoueLesPremieresActionsDuPrelude()
        {
            using (CPartie p = new CPartie("Debut"))
            {
                // After these three turns the prelude's mission window must be showing, with its
                // title and text.
                p.Tours(3);
                Assert.Equal(StatutDeroulementJeu.FENETRE_MISSION, p.Jeu.DeroulementJeu.Statut);
                Assert.Equal("Prélude", p.Jeu.DeroulementJeu.TitreMission);
                Assert.Contains("Max et Max", p.Jeu.DeroulementJeu.TexteMission);
                p.Tour(Commande.VALIDATION);
                // Validating closes the window; the assert fails unless ToursJusqua reports that
                // exactly one text bubble came up.
                Assert.True(p.ToursJusqua(() => p.Jeu.TabBulleTexte.NbBulleTexte == 1));
                p.Tour(Commande.VALIDATION);
                // The second bubble must appear within 5 turns of the next validation, a tighter
                // limit than the call above, which passes none.
                Assert.True(p.ToursJusqua(() => p.Jeu.TabBulleTexte.NbBulleTexte == 1, 5));
            }
        }

        [Fact]
        public void UnNiveauTermineLanceLeSuivantEtLeDernierFinitLaPartie()
        {
            using (CPartie p = new CPartie("07"))
            {
                p.Tours(2);
                p.Tour(Commande.VALIDATION);
                // Waits for one BOSS object; the boss is then fetched under BOSS_FINAL and cast to
                // CBoss_01, so the cast fails if level 07's final boss is another type.
                Assert.True(p.ToursJusqua(() => p.Compte(TypeObjet.BOSS) == 1));
                CBoss_01 boss = (CBoss_01)p.Jeu.TabObj.GetObj(TypeObjet.BOSS_FINAL);
                // Subtracting its full PVMax kills the boss without any shooting.
                boss.AddPV(-boss.PVMax);
                Assert.True(p.ToursJusqua(() => p.Jeu.DeroulementJeu.TitreMission == "Victoire !!"));
                // The victory window alone does not end the game; only after it is validated and
                // credits appear does IsGameOver turn true with status JEU_TERMINE.
                Assert.False(p.Jeu.IsGameOver);
                p.Tour(Commande.VALIDATION);
                Assert.True(p.ToursJusqua(() => p.Compte(TypeObjet.CREDIT) > 0));
                Assert.True(p.ToursJusqua(() => p.Jeu.IsGameOver));
                Assert.Equal(StatutDeroulementJeu.JEU_TERMINE, p.Jeu.DeroulementJeu.Statut);
            }
        }

        /// <summary>
        /// The keys reach the game through the window while Boucle3 runs: Return closes the
        /// mission window, P pauses and resumes, Tab shows the mission, Escape asks to confirm and
        /// a second Escape ends the loop.
        /// </summary>
        [Fact]
        public void Boucle3LitLesTouchesDeLaFenetre()
        {
            using (CPartie p = new CPartie("Debut"))
            {
                // quitteTropTot starts true so its assert fails if the script stops before
                // recording IsGameOver; the other flags start false for the same reason.
                bool pause = false, mission = false, confirmation = false, quitteTropTot = true;
                // The script runs on its own thread because Boucle3 blocks this one until the game
                // ends; the flags it writes are read only after Join, which makes them visible
                // here.
                Thread script = new Thread(() =>
                {
                    Appuie(Keys.Return);
                    Appuie(Keys.P);
                    pause = p.Jeu.IsInPause;
                    Appuie(Keys.P);
                    // Tab is held, not tapped, so the sample taken after 300 ms sees AFFICHE in
                    // Cmd while the key is down; the game must also be out of pause, proving the
                    // second P resumed it.
                    CPartie.Touche(Keys.Tab, true);
                    Thread.Sleep(300);
                    mission = (p.Jeu.Cmd & (int)Commande.AFFICHE) != 0 && !p.Jeu.IsInPause;
                    CPartie.Touche(Keys.Tab, false);
                    Appuie(Keys.Escape);
                    // After one Escape the game waits for confirmation but is not over yet; the
                    // second Escape confirms and lets Boucle3 return.
                    confirmation = p.Jeu.IsInAttenteConfirmationQuitter;
                    quitteTropTot = p.Jeu.IsGameOver;
                    Appuie(Keys.Escape);
                });
                script.Start();
                p.Boucle3();
                script.Join();
                Assert.True(pause);
                Assert.True(mission);
                Assert.True(confirmation);
                Assert.False(quitteTropTot);
                Assert.True(p.Jeu.IsGameOver);
                Assert.NotEqual(StatutDeroulementJeu.FENETRE_MISSION, p.Jeu.DeroulementJeu.Statut);
            }
        }

        /// <summary>
        /// Presses then releases a key through CPartie.Touche, holding each state 300 ms so the
        /// loop on the other thread has time to read it before the next change.
        /// </summary>
        private static void Appuie(Keys Touche)
        {
            CPartie.Touche(Touche, true);
            Thread.Sleep(300);
            CPartie.Touche(Touche, false);
            Thread.Sleep(300);
        }

        [Fact]
        public void NonFermeLaConfirmationEtLaPartieContinue()
        {
            using (CPartie p = new CPartie("Debut"))
            {
                p.Tour(Commande.QUIT);
                Assert.True(p.Jeu.IsInAttenteConfirmationQuitter);
                // These terms add up to the point (504, 355); clicking there must close the
                // confirmation without quitting, and a fresh QUIT opens it again.
                CPartie.Clique(178 + 300 - 227 + 243 + 10, 300 - 100 + 145 + 10);
                Assert.False(p.Jeu.IsInAttenteConfirmationQuitter);
                p.Tour(Commande.QUIT);
                Assert.True(p.Jeu.IsInAttenteConfirmationQuitter);
                Assert.False(p.Jeu.IsGameOver);
            }
        }

        [Fact]
        public void PMetEnPauseLeJeu()
        {
            using (CPartie p = new CPartie("Debut"))
            {
                p.Tour(Commande.PAUSE);
                long temps = p.Jeu.GetTime();
                double x = p.Jeu.Joueur.Vaisseau.X;
                // While paused, five MOVE_LEFT turns must leave both GetTime and the ship's X
                // unchanged.
                p.Tours(5, Commande.MOVE_LEFT);
                Assert.Equal(temps, p.Jeu.GetTime());
                Assert.Equal(x, p.Jeu.Joueur.Vaisseau.X);
                // A second PAUSE resumes the game, after which the time moves past the frozen
                // value.
                p.Tour(Commande.PAUSE);
                Assert.False(p.Jeu.IsInPause);
                Assert.True(p.Jeu.GetTime() > temps);
            }
        }

        [Fact]
        public void LaMortDuJoueurArreteLeNiveauEtMontreLaFenetreDeMort()
        {
            using (CPartie p = new CPartie("Debut"))
            {
                p.Tours(2);
                // Taking 1000 PV kills the player ship directly; two more turns follow before
                // JoueurMort, StatutJeu and the death text are checked.
                p.Jeu.Joueur.Vaisseau.AddPV(-1000);
                p.Tours(2);
                Assert.True(p.Jeu.DeroulementJeu.JoueurMort);
                Assert.Equal(StatutDeroulementJeu.UN_JOUEUR_MORT, p.Jeu.StatutJeu);
                Assert.Contains("Max", p.Jeu.DeroulementJeu.TexteJoueurMort);
                p.Tour(Commande.VALIDATION);
                p.Tours(30);
                // Thirty turns after validating the death window, no text bubble may remain.
                Assert.Equal(0, p.Jeu.TabBulleTexte.NbBulleTexte);
                // Two QUITs are needed: the first asks for confirmation, the second ends the game.
                p.Tour(Commande.QUIT);
                p.Tour(Commande.QUIT);
                Assert.True(p.Jeu.IsGameOver);
            }
        }
    }
}
