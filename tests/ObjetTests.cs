/*
 * Checks single game objects in isolation on a game opened at the credits start. Each test places
 * ships, bullets, containers, meteors or credits at chosen coordinates with CPartie.Ajoute and
 * runs a few turns. It then counts objects by TypeObjet or reads positions, PV, score and
 * inventory. Enemy ships come from the Ennemi helper with a CTrack of movements, which sets where
 * they go and when they leave. Positions built up in doubles are compared to six decimal places.
 */
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;
using Jeu.Mouvement;
using Jeu.Objet.Balle;
using Jeu.Objet.Conteneur;
using Jeu.Objet.Credit;
using Jeu.Objet.Meteore;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Inventaire.Objet.Ressource;
using Xunit;

namespace Jeu.Tests
{
    /// <summary>
    /// Objects put in the table of a game waiting on the credits' mission window, moved and
    /// collided by its loop.
    /// </summary>
    public class ObjetTests
    {
        /// <summary>
        /// Builds an eye enemy with NivPV and 10 as its first two constructor arguments and the
        /// given track, adds it at (X, Y) and returns it so tests can watch its PV, position and
        /// removal.
        /// </summary>
        private static CVaisseauEnnemi Ennemi(CPartie p, int NivPV, CTrack Track, double X, double Y)
        {
            CVaisseauEnnemi e = new CVaisseauEnnemiEye(NivPV, 10, Track);
            p.Ajoute(e, X, Y);
            return e;
        }

        [Fact]
        public void LeJoueurBougeEtTireEtSesBallesTuentUnEnnemi()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                // Giving the ship a player-owned CArmeStandard makes its shots the BALLE_STANDARD
                // objects counted below.
                p.Jeu.Joueur.Vaisseau.ConteneurArmePrincipal.Arme = new CArmeStandard(Possession.JOUEUR, 1);
                CVaisseauEnnemi e = Ennemi(p, 1, new CTrack(new CMouvementStop()), 296, 200);
                double x = p.Jeu.Joueur.Vaisseau.X;
                p.Tour(Commande.MOVE_LEFT);
                // One MOVE_LEFT turn moves the ship left by exactly its Vitesse.
                Assert.Equal(x - p.Jeu.Joueur.Vaisseau.Vitesse, p.Jeu.Joueur.Vaisseau.X);
                Assert.True(p.ToursJusqua(() => p.Compte(TypeObjet.BALLE_STANDARD) > 0, 30, Commande.SHOOT));
                Assert.True(p.ToursJusqua(() => e.IsRemove, 60, Commande.SHOOT));
                // Killing the one-PV enemy scores 10, the same value passed as its second
                // constructor argument, and leaves one container and one explosion behind.
                Assert.Equal(10, p.Jeu.Joueur.Score);
                Assert.Equal(1, p.Compte(TypeObjet.CONTENEUR));
                Assert.Equal(1, p.Compte(TypeObjet.EXPLOSION));
            }
        }

        [Fact]
        public void LeVaisseauRamasseUnConteneur()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                // A container placed on the ship's centre is picked up within one turn: it leaves
                // the table and the inventory holds enough of CObjetInventaireConteneur(101).
                p.Ajoute(new CConteneur(), p.Jeu.Joueur.Vaisseau.CenterX, p.Jeu.Joueur.Vaisseau.CenterY);
                p.Tour(Commande.NO_COMMANDE);
                Assert.Equal(0, p.Compte(TypeObjet.CONTENEUR));
                Assert.True(p.Jeu.Joueur.Inventaire.ContientAssezObjet(new CObjetInventaireConteneur(101)));
            }
        }

        [Fact]
        public void LesBallesEnnemiesTouchentLeJoueurSaufQuandIlEstInvincible()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                double pv = p.Jeu.Joueur.Vaisseau.PV;
                // A player-owned bullet on the player's own centre does no harm and stays in the
                // table; only the enemy-owned one below costs PV.
                p.Ajoute(new CBalleStandard(0, 0, 0, 0, 1, Possession.JOUEUR), p.Jeu.Joueur.Vaisseau.CenterX, p.Jeu.Joueur.Vaisseau.CenterY);
                p.Tour(Commande.NO_COMMANDE);
                Assert.Equal(pv, p.Jeu.Joueur.Vaisseau.PV);
                Assert.Equal(1, p.Compte(TypeObjet.BALLE));
                p.Ajoute(new CBalleStandard(0, 0, 0, 0, 1, Possession.ENNEMI), p.Jeu.Joueur.Vaisseau.CenterX, p.Jeu.Joueur.Vaisseau.CenterY);
                p.Tour(Commande.NO_COMMANDE);
                Assert.Equal(pv - 1, p.Jeu.Joueur.Vaisseau.PV);
                // After a DIEU turn an enemy bullet on the ship leaves PV at pv - 1, so
                // invincibility holds for the next turn.
                p.Tour(Commande.DIEU);
                p.Ajoute(new CBalleStandard(0, 0, 0, 0, 1, Possession.ENNEMI), p.Jeu.Joueur.Vaisseau.CenterX, p.Jeu.Joueur.Vaisseau.CenterY);
                p.Tour(Commande.NO_COMMANDE);
                Assert.Equal(pv - 1, p.Jeu.Joueur.Vaisseau.PV);
            }
        }

        [Fact]
        public void UnMeteoreTouchSeScinde()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                // A player bullet on the same point as a large meteor splits it in one turn into
                // medium ones; the range accepts either two or three.
                p.Ajoute(new CMeteoreGros(0, 0, 0, 0), 300, 200);
                p.Ajoute(new CBalleStandard(0, 0, 0, 0, 1, Possession.JOUEUR), 300, 200);
                p.Tour(Commande.NO_COMMANDE);
                Assert.Equal(0, p.Compte(TypeObjet.METEORE_GROS));
                Assert.InRange(p.Compte(TypeObjet.METEORE_MOYEN), 2, 3);
            }
        }

        [Fact]
        public void UnVaisseauSuitSaTrajectoireEtPartASaFin()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                CVaisseauEnnemi e = Ennemi(p, 1, new CTrack(new CMouvementDroite(50)), 100, 100);
                CTrack t = new CTrack(new CMouvementStop(100));
                t.Add(new CMouvementBoucle(0, 1));
                CVaisseauEnnemi arret = Ennemi(p, 1, t, 300, 100);
                double x = e.X;
                p.Tours(10);
                // Ten turns of CMouvementDroite(50) move e exactly 50 to the right.
                Assert.Equal(x + 50, e.X, 6);
                Assert.False(arret.IsRemove);
                // Both ships are still present after ten turns and both are removed on the
                // eleventh, with no explosion and no score, so reaching the end of a track is not
                // a kill.
                p.Tour(Commande.NO_COMMANDE);
                Assert.True(e.IsRemove);
                Assert.True(arret.IsRemove);
                Assert.Equal(0, p.Compte(TypeObjet.EXPLOSION));
                Assert.Equal(0, p.Jeu.Joueur.Score);
            }
        }

        [Fact]
        public void UnKamikazeMontepuisFondSurLeJoueur()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                // The ship first rises 20 over four turns, then the kamikaze move takes it onto
                // the player; it must be gone within 200 turns and have cost the player PV.
                CTrack t = new CTrack(new CMouvementHaut(20));
                t.Add(new CMouvementKamikaze());
                CVaisseauEnnemi e = Ennemi(p, 1, t, 100, 300);
                double y = e.Y;
                p.Tours(4);
                Assert.Equal(y - 20, e.Y, 6);
                double pv = p.Jeu.Joueur.Vaisseau.PV;
                Assert.True(p.ToursJusqua(() => e.IsRemove, 200));
                Assert.True(p.Jeu.Joueur.Vaisseau.PV < pv);
            }
        }

        [Fact]
        public void LeRayonBlesseSaCibleEtRetourneLesBallesVisees()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                CVaisseauEnnemi e = Ennemi(p, 50, new CTrack(new CMouvementStop()), 300, 200);
                CBalle b = new CBalleStandardAvecViseur(0, 0, 1, Possession.ENNEMI);
                p.Ajoute(b, 300, 400);
                // ULTIMATE sets Ultimate_1 and empties the ship's energy at once; three more turns
                // must hurt the 50-PV enemy and turn the aimed enemy bullet into a player bullet
                // with DepY below zero.
                p.Tour(Commande.ULTIMATE);
                Assert.True(p.Jeu.Ultimate_1);
                Assert.Equal(0, p.Jeu.Joueur.Vaisseau.Energie);
                p.Tours(3);
                Assert.True(e.PV < 50);
                Assert.Equal(Possession.JOUEUR, b.PossessionObj);
                Assert.True(b.DepY < 0);
            }
        }

        /// <summary>
        /// A shallow beam through a box taller than the band, and a steep one through a box wider
        /// than it: ship centre, target centre, then the box.
        /// </summary>
        [Fact]
        public void LeRayonToucheUnObjetQuiLeTraverse()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                CVaisseauEnnemi e = Ennemi(p, 50, new CTrack(new CMouvementStop()), 0, 0);
                // First case: the line from (500, 500) to (100, 300) drops 1 in y per 2 in x, so
                // at x = 300 it is at y = 400, inside the box's 350 to 550 span. Second case: the
                // line from (500, 500) to (400, 100) is at x = 450 when y = 300, inside the wide
                // box's 350 to 550 span.
                int[][] cas = {
                    new[] { 500, 500, 100, 300, 300, 350, 10, 200 },
                    new[] { 500, 500, 400, 100, 350, 300, 200, 10 } };
                foreach (int[] c in cas)
                {
                    p.Jeu.Joueur.Vaisseau.SetCenter(c[0], c[1]);
                    e.SetCenter(c[2], c[3]);
                    // Called after both centres are moved and before Collision is asked, so each
                    // case is checked against its own positions.
                    CRayon.ActualiseFonction();
                    Assert.True(CRayon.Collision(c[4], c[5], c[6], c[7]));
                }
            }
        }

        [Fact]
        public void UnObjetDetruitNeLaisseSesRestesQuUneFois()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                CVaisseauEnnemi e = Ennemi(p, 1, new CTrack(new CMouvementStop()), 300, 200);
                // Deleting twice must leave only one explosion and one container, and AddPV on the
                // deleted ship returns 0.
                e.Delete();
                e.Delete();
                Assert.Equal(0, e.AddPV(-10));
                Assert.Equal(1, p.Compte(TypeObjet.EXPLOSION));
                Assert.Equal(1, p.Compte(TypeObjet.CONTENEUR));
            }
        }

        [Fact]
        public void UneBalleRepousseUnCreditSansLeDetruire()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                CCredit c = new CCredit(Texture.CREDIT_DE, 100);
                p.Ajoute(c, 300, 300);
                p.Ajoute(new CBalleStandard(0, 0, 0, 0, 1, Possession.JOUEUR), 300, 300);
                double y = c.Y;
                p.Tour(Commande.NO_COMMANDE);
                // One turn of a player bullet on the credit lowers its Y by 7.5 (y - 2.5 - 5)
                // instead of removing it.
                Assert.Equal(y - 2.5 - 5, c.Y, 6);
                Assert.False(c.IsRemove);
            }
        }

        [Fact]
        public void UnGenerateurDEnnemisDonneToujoursUnVaisseau()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                // Twenty calls with the same arguments must each return a ship, never null.
                for (int i = 0; i < 20; i++)
                    Assert.NotNull(CVaisseauEnnemi.GetVaisseauEnnemi(1, 1, new CTrack()));
            }
        }
    }
}
