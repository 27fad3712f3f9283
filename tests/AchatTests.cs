/*
 * Drives the shop of the Test level through CPartie: each test builds a game, runs one pass so the
 * shop opens, and then either clicks screen points or sets CFrame's main frame directly. Clic
 * sends a click to CFrame.MainFrame and runs one pass with no keys held, so the asserts after it
 * see the state that pass left. ClicObjet finds the inventory tile of a given type among the
 * frame's components and clicks just inside it. The tests share static state, such as CFrame's
 * main frame and CAffiche's form, which is why CPartie turns off parallel test runs. Private
 * fields read by reflection let tests watch labels or trim a level's actions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Jeu.Affiche.MenuJoueur;
using Jeu.Affiche.ModeAchat;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Arme.PetitCalibre;
using Jeu.Deroulement;
using Jeu.Deroulement.Action;
using Jeu.Deroulement.Niveau;
using Jeu.Enum;
using Jeu.Inventaire;
using Jeu.Inventaire.Objet;
using Jeu.Inventaire.Objet.Ressource;
using Xunit;

namespace Jeu.Tests
{
    /// <summary>
    /// The shop of the test level, opened on its first pass, clicked as CAffiche clicks it.
    /// </summary>
    public class AchatTests
    {
        /// <summary>
        /// The click goes straight to the current main frame with screen coordinates. The pass that
        /// follows uses 33 as its time step, through CPartie.Tour.
        /// </summary>
        private static void Clic(CPartie p, int X, int Y)
        {
            CFrame.MainFrame.Click(new Point(X, Y));
            p.Tour(Commande.NO_COMMANDE);
        }

        private static void ClicObjet(CPartie p, TypeObjetInventaire Type)
        {
            // First throws InvalidOperationException when no shown tile holds an object of that
            // type. So a frame set with SetMainFrame needs a pass before this call, or its tiles
            // may not be listed yet.
            Rectangle r = CFrame.MainFrame.ListeComposant.OfType<CCmpObjInv>().First(c => c.ObjetInventaire.TypeObjetInventaire == Type).GetRectangleComposant();
            // Two pixels in from the top left corner keeps the click inside the rectangle rather
            // than on its edge.
            Clic(p, r.X + 2, r.Y + 2);
        }

        /// <summary>
        /// Each of the eight buttons on the ship plan must open its panel, and (30, 40) must lead
        /// back to the plan each time.
        /// </summary>
        [Fact]
        public void LePlanMeneAChaquePanneauEtRetour()
        {
            using (CPartie p = new CPartie("Test"))
            {
                // The Test level opens the shop on its first pass, which every test here relies
                // on.
                p.Tour(Commande.NO_COMMANDE);
                Assert.True(p.Jeu.IsModeAchat);
                Dictionary<Point, FrameMenuAchat> boutons = new Dictionary<Point, FrameMenuAchat>
                {
                    { new Point(445, 170), FrameMenuAchat.ARME_PRINCIPALE_SELECTION },
                    { new Point(70, 190), FrameMenuAchat.RESSOURCE },
                    { new Point(70, 240), FrameMenuAchat.CHANTIER },
                    { new Point(30, 310), FrameMenuAchat.ARME_SECONDAIRE_GAUCHE_SELECTION },
                    { new Point(380, 280), FrameMenuAchat.ARME_SECONDAIRE_DROITE_SELECTION },
                    { new Point(500, 380), FrameMenuAchat.BLINDAGE },
                    { new Point(30, 430), FrameMenuAchat.ENERGIE },
                    { new Point(500, 530), FrameMenuAchat.REACTEUR }
                };
                // Every round returns to PLAN_VAISSEAU, so the order in which the dictionary is
                // walked does not change the outcome.
                foreach (KeyValuePair<Point, FrameMenuAchat> b in boutons)
                {
                    Clic(p, b.Key.X, b.Key.Y);
                    Assert.Equal(b.Value, CFrame.GetMainFrame());
                    Clic(p, 30, 40);
                    Assert.Equal(FrameMenuAchat.PLAN_VAISSEAU, CFrame.GetMainFrame());
                }
                // (300, 220) on the selected main weapon panel must switch it to its non-selected
                // form.
                Clic(p, 445, 170);
                Clic(p, 300, 220);
                Assert.Equal(FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION, CFrame.GetMainFrame());
            }
        }

        /// <summary>
        /// Selecting a container in the resource panel and clicking (500, 385) must destroy exactly
        /// one container and leave no RANDOM entry behind.
        /// </summary>
        [Fact]
        public void DetruireUnConteneurRemplitLeStock()
        {
            using (CPartie p = new CPartie("Test"))
            {
                p.Tour(Commande.NO_COMMANDE);
                // Each SetMainFrame is followed by a pass before clicking, so the new frame's
                // components exist for ClicObjet.
                CFrame.SetMainFrame(FrameMenuAchat.RESSOURCE);
                p.Tour(Commande.NO_COMMANDE);
                ClicObjet(p, TypeObjetInventaire.CONTENEUR);
                Assert.Equal(SelectionMenuAchat.CONTENEUR, CFrame.MainFrame.GetSelection);
                CFrame.SetMainFrame(FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION);
                p.Tour(Commande.NO_COMMANDE);
                ClicObjet(p, TypeObjetInventaire.ARME_STANDARD);
                CFrame.SetMainFrame(FrameMenuAchat.RESSOURCE);
                p.Tour(Commande.NO_COMMANDE);
                Clic(p, 500, 385);
                Assert.Equal(ActionMenuAchat.DESTRUCTION, CFrame.MainFrame.GetAction);
                CInventaire inv = p.Jeu.Joueur.Inventaire;
                // The two checks together pin the container count at exactly 99: enough for 99 but
                // not for 100.
                Assert.True(inv.ContientAssezObjet(new CObjetInventaireConteneur(99)));
                Assert.False(inv.ContientAssezObjet(new CObjetInventaireConteneur(100)));
                Assert.DoesNotContain(inv.GetListeObjetInventaireRessource(), o => o.TypeObjetInventaire == TypeObjetInventaire.RANDOM);
            }
        }

        /// <summary>
        /// Builds a standard weapon in the workshop from added resources, equips it and then a
        /// nuclear one, and leaves the shop to check that the nuclear weapon fires in the mission.
        /// </summary>
        [Fact]
        public void ConstruireEtEquiperUneArmeQuiTireApresLaBoutique()
        {
            using (CPartie p = new CPartie("Test"))
            {
                p.Tour(Commande.NO_COMMANDE);
                CInventaire inv = p.Jeu.Joueur.Inventaire;
                // These are added to what the level already gives; metal is the resource the later
                // assert expects to run out.
                inv.AddListeObjet(new List<CObjetInventaire> { new CObjetInventaireDiament(2), new CObjetInventaireMetal(8), new CObjetInventaireDeuterium(4),
                    new CObjetInventaireBatterie(1), new CObjetInventairePanneauSolaire(1), new CObjetInventaireSystemeRefroidissement(1),
                    new CObjetInventaireCatalyseurEnergie(1), new CObjetInventaireCapteurMouvement(1), new CObjetInventaireMaxium(1) });
                CFrame.SetMainFrame(FrameMenuAchat.CHANTIER);
                p.Tour(Commande.NO_COMMANDE);
                Clic(p, 280, 330);
                Clic(p, 545, 330);
                ClicObjet(p, TypeObjetInventaire.ARME_STANDARD);
                Assert.Equal(SelectionMenuAchat.ARME_STANDARD, CFrame.MainFrame.GetSelection);
                Clic(p, 500, 385);
                Assert.Equal(ActionMenuAchat.CONSTRUCTION, CFrame.MainFrame.GetAction);
                // After the build, four weapons are listed, and the next assert shows that no
                // metal remains.
                Assert.Equal(4, inv.GetListeObjetInventaireArme().Count);
                Assert.False(inv.ContientAssezObjet(new CObjetInventaireMetal(1)));
                // A second build click must leave the count at 4 now that the metal is used up.
                Clic(p, 500, 385);
                Assert.Equal(4, inv.GetListeObjetInventaireArme().Count);

                CFrame.SetMainFrame(FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION);
                p.Tour(Commande.NO_COMMANDE);
                ClicObjet(p, TypeObjetInventaire.ARME_STANDARD);
                // Equipping from the non-selected panel must switch it to the selected panel and
                // take the weapon out of the list, so 4 becomes 3.
                Assert.Equal(FrameMenuAchat.ARME_PRINCIPALE_SELECTION, CFrame.GetMainFrame());
                Assert.Equal(TypeArme.STANDARD, p.Jeu.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.Type);
                Assert.Equal(3, inv.GetListeObjetInventaireArme().Count);

                CFrame.SetMainFrame(FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION);
                p.Tour(Commande.NO_COMMANDE);
                ClicObjet(p, TypeObjetInventaire.ARME_NUCLEAIRE);
                Assert.Equal(TypeArme.NUCLEAIRE, p.Jeu.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.Type);
                // Swapping the standard weapon for the nuclear one must keep the list at 3
                // weapons.
                Assert.Equal(3, inv.GetListeObjetInventaireArme().Count);

                // Escape in the shop of the Test level must close it at once: no quit confirmation
                // is pending after the next pass.
                p.Tour(Commande.QUIT);
                p.Tour(Commande.NO_COMMANDE);
                Assert.False(p.Jeu.IsModeAchat);
                Assert.False(p.Jeu.IsInAttenteConfirmationQuitter);
                Assert.Equal(StatutDeroulementJeu.FENETRE_MISSION, p.Jeu.StatutJeu);
                // Fire is held for up to 90 passes until at least one nuclear bullet is in the
                // object table.
                Assert.True(p.ToursJusqua(() => p.Compte(TypeObjet.BALLE_NUCLEAIRE) > 0, 90, Commande.SHOOT));
            }
        }

        /// <summary>
        /// Upgrades energy, reactor and armour, repairs and raises fire rate with a small stock,
        /// and checks that a second click changes nothing where the asserts say so.
        /// </summary>
        [Fact]
        public void AcheterDesNiveauxQuandLeStockPaieEtPasSinon()
        {
            using (CPartie p = new CPartie("Test"))
            {
                p.Tour(Commande.NO_COMMANDE);
                Objet.Vaisseau.Joueur.CVaisseauJoueur v = p.Jeu.Joueur.Vaisseau;
                // A level 1 standard weapon and 5 lost points of hull give the fire-rate and
                // repair buttons something to do.
                v.ConteneurArmePrincipal.Arme = new CArmeStandard(Possession.JOUEUR, 1);
                v.AddPV(-5);
                p.Jeu.Joueur.Inventaire.AddListeObjet(new List<CObjetInventaire> {
                    new CObjetInventaireBatterie(2), new CObjetInventaireMetal(7), new CObjetInventaireDeuterium(4) });
                double vitesse = v.Vitesse;

                foreach (FrameMenuAchat f in new[] { FrameMenuAchat.ENERGIE, FrameMenuAchat.REACTEUR, FrameMenuAchat.BLINDAGE })
                {
                    CFrame.SetMainFrame(f);
                    p.Tour(Commande.NO_COMMANDE);
                    // Each panel gets two clicks at (480, 280), yet every level must end at 2.
                    Clic(p, 480, 280);
                    Clic(p, 480, 280);
                }
                Assert.Equal(2, v.NivEnergie);
                Assert.Equal(2, v.NivVitesse);
                Assert.Equal(2, v.NivPV);
                // Raising the reactor level must raise the ship's speed above the value read
                // before.
                Assert.True(v.Vitesse > vitesse);

                double pv = v.PV;
                // A repair at (480, 428) must add exactly 10 points, and a second repair click
                // must add nothing.
                Clic(p, 480, 428);
                Assert.Equal(pv + 10, v.PV);
                Clic(p, 480, 428);
                Assert.Equal(pv + 10, v.PV);

                CFrame.SetMainFrame(FrameMenuAchat.ARME_PRINCIPALE_SELECTION);
                p.Tour(Commande.NO_COMMANDE);
                Clic(p, 450, 410);
                Assert.Equal(2, v.ConteneurArmePrincipal.Arme.NivVitesseTir);
                Clic(p, 450, 410);
                // The second fire-rate click must leave the level at 2.
                Assert.Equal(2, v.ConteneurArmePrincipal.Arme.NivVitesseTir);

                // A weapon with a sight at level 10 must still go up: 10 becomes 11.
                v.ConteneurArmePrincipal.Arme = new CArmeStandardAvecViseur(Possession.JOUEUR, 10);
                p.Tour(Commande.NO_COMMANDE);
                Clic(p, 450, 410);
                Assert.Equal(11, v.ConteneurArmePrincipal.Arme.NivVitesseTir);
            }
        }

        /// <summary>
        /// For each of the three weapon panels, the fire-rate label must show the level of the
        /// weapon now held, not the one shown before.
        /// </summary>
        [Fact]
        public void ChangerDArmeMontreLeNiveauDeLaNouvelle()
        {
            using (CPartie p = new CPartie("Test"))
            {
                p.Tour(Commande.NO_COMMANDE);
                Objet.Vaisseau.Joueur.CVaisseauJoueur v = p.Jeu.Joueur.Vaisseau;
                Dictionary<FrameMenuAchat, Objet.ConteneurArme.CConteneurArme> panneaux = new Dictionary<FrameMenuAchat, Objet.ConteneurArme.CConteneurArme>
                {
                    { FrameMenuAchat.ARME_PRINCIPALE_SELECTION, v.ConteneurArmePrincipal },
                    { FrameMenuAchat.ARME_SECONDAIRE_GAUCHE_SELECTION, v.ConteneurArmeSecondaireGauche },
                    { FrameMenuAchat.ARME_SECONDAIRE_DROITE_SELECTION, v.ConteneurArmeSecondaireDroite }
                };
                foreach (KeyValuePair<FrameMenuAchat, Objet.ConteneurArme.CConteneurArme> c in panneaux)
                {
                    CFrame.SetMainFrame(c.Key);
                    // The label is read once before both swaps, so the test expects the same label
                    // object to be rewritten in place. GetField gives null if the field is
                    // renamed, and the test then fails with NullReferenceException.
                    CLabel niveau = (CLabel)CFrame.MainFrame.GetType().GetField("_LabelNivVitesseTir", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CFrame.MainFrame);
                    c.Value.Arme = new CArmeStandard(Possession.JOUEUR, 10);
                    p.Tour(Commande.NO_COMMANDE);
                    // A standard weapon at level 10 must show MAX.
                    Assert.Equal("MAX", niveau.getTexte());
                    c.Value.Arme = new CArmeStandardAvecViseur(Possession.JOUEUR, 10);
                    p.Tour(Commande.NO_COMMANDE);
                    // A weapon with a sight at the same level 10 must show the number instead.
                    Assert.Equal("10", niveau.getTexte());
                }
            }
        }

        /// <summary>
        /// In the prelude's shop tutorial Escape asks to confirm over the open shop and NON closes
        /// the box; once the tutorial has ended Escape closes the shop and level 01 starts.
        /// </summary>
        [Fact]
        public void EchapDansLeTutorielDuPreludeDemandeConfirmationPuisFermeLaBoutique()
        {
            using (CPartie p = new CPartie("Debut"))
            {
                // The level is read from a private field of the game's progress object.
                CNiveau niveau = (CNiveau)typeof(CDeroulementJeu).GetField("_Niveau", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p.Jeu.DeroulementJeu);
                // Keeps only the last action: with 5 actions, RemoveRange(0, 4) removes the first
                // four. The level must have at least one action, or the count becomes -1 and the
                // call throws.
                niveau.ListeAction.RemoveRange(0, niveau.ListeAction.Count - 1);
                p.Tour(Commande.NO_COMMANDE);
                Assert.True(p.Jeu.IsModeAchat);
                // Waits for the single text bubble of the shop tutorial before pressing Escape.
                Assert.True(p.ToursJusqua(() => p.Jeu.TabBulleTexte.NbBulleTexte == 1));
                p.Tour(Commande.QUIT);
                Assert.True(p.Jeu.IsInAttenteConfirmationQuitter);
                // The point works out to (504, 355). Unlike Clic, it goes through the form's own
                // click handler rather than CFrame.
                CPartie.Clique(178 + 300 - 227 + 243 + 10, 300 - 100 + 145 + 10);
                Assert.False(p.Jeu.IsInAttenteConfirmationQuitter);
                p.Tour(Commande.NO_COMMANDE);
                Assert.True(p.Jeu.IsModeAchat);

                // The first remaining action is taken to be a CActionMultiple whose first child is
                // a CActionSuccessive; emptying that child's list ends the tutorial. The casts
                // throw if the level is built differently.
                List<CAction> enfants = (List<CAction>)typeof(CActionMultiple).GetField("_ListeAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(niveau.ListeAction[0]);
                ((CActionSuccessive)enfants[0]).ListeAction.Clear();
                p.Tour(Commande.NO_COMMANDE);
                // A pass runs before Escape so the ended tutorial is taken into account. Escape
                // then closes the shop without asking for confirmation.
                p.Tour(Commande.QUIT);
                p.Tour(Commande.NO_COMMANDE);
                Assert.False(p.Jeu.IsModeAchat);
                Assert.False(p.Jeu.IsInAttenteConfirmationQuitter);
                Assert.Equal(StatutDeroulementJeu.FENETRE_MISSION, p.Jeu.StatutJeu);
                Assert.Equal("C’est la guerre !", p.Jeu.DeroulementJeu.TitreMission);
            }
        }

        /// <summary>
        /// Covers stacking, all-or-nothing use of a list, random container contents, and how the
        /// selection follows a destroyed item.
        /// </summary>
        [Fact]
        public void LInventaireEmpileConsommeEtTireLeContenuDesConteneurs()
        {
            using (CPartie p = new CPartie("Test"))
            {
                CInventaire inv = new CInventaire();
                // Two metal entries must merge into one stack of 2 + 3 = 5.
                inv.AddObjet(new CObjetInventaireMetal(2));
                inv.AddObjet(new CObjetInventaireMetal(3));
                Assert.Equal(5, inv.GetListeObjetInventaireRessource().Single().NbElement);
                // 4 metal would be enough, but the missing diamond must make the whole list fail.
                Assert.False(inv.EssayeConsommerListeObjet(new List<CObjetInventaire> { new CObjetInventaireMetal(4), new CObjetInventaireDiament(1) }));
                // Taking all 5 metal afterwards proves the failed list took nothing.
                Assert.True(inv.EssayeConsommerObjet(new CObjetInventaireMetal(5)));
                Assert.Empty(inv.GetListeObjetInventaireRessource());

                inv.AddObjet(new CObjetInventaireConteneur(200));
                // Each destruction is looked up anew, since the container stack's index can change
                // as contents are added. After 200 rounds none may remain.
                for (int i = 0; i < 200; i++)
                    inv.DetruireAt(inv.GetIndexObjet(inv.GetListeObjetInventaireRessource().First(o => o.TypeObjetInventaire == TypeObjetInventaire.CONTENEUR)));
                List<CObjetInventaireRessource> stock = inv.GetListeObjetInventaireRessource();
                Assert.DoesNotContain(stock, o => o.TypeObjetInventaire == TypeObjetInventaire.CONTENEUR || o.TypeObjetInventaire == TypeObjetInventaire.RANDOM);
                // The contents are random, so the test only bounds them: 70 to 130 metal and 150
                // to 250 items in all.
                Assert.InRange(stock.Single(o => o.TypeObjetInventaire == TypeObjetInventaire.METAL).NbElement, 70, 130);
                Assert.InRange(stock.Sum(o => o.NbElement), 150, 250);

                inv = new CInventaire();
                inv.AddObjet(new CObjetInventaireConteneur(1));
                inv.AddObjet(new CObjetInventaireMetal(2));
                // With the metal selected at index 1, destroying the container before it must
                // leave the selection on the metal.
                inv.SetSelection(1);
                inv.DetruireAt(0);
                Assert.Equal(TypeObjetInventaire.METAL, inv.GetObjetSelection().TypeObjetInventaire);
                inv = new CInventaire();
                inv.AddObjet(new CObjetInventaireConteneur(1));
                inv.AddObjet(new CObjetInventaireMetal(2));
                inv.SetSelection(0);
                // Destroying the selected item must clear the selection.
                inv.DetruireSelection();
                Assert.Null(inv.GetObjetSelection());
            }
        }

        /// <summary>
        /// The change checkers of the side menu must report true once, false while nothing changes,
        /// and true after each change.
        /// </summary>
        [Fact]
        public void LeMenuLateralSuitChaqueChangement()
        {
            using (CPartie p = new CPartie("Test"))
            {
                CCheckModificationMenu check = new CCheckModificationMenu();
                // A new checker reports a change on its first call, and the second call gives
                // false.
                Assert.True(check.CheckModificationScore());
                Assert.True(check.CheckModificationArmePrincipale());
                Assert.False(check.CheckModificationScore());
                Assert.False(check.CheckModificationArmePrincipale());
                p.Jeu.Joueur.AddScore(5);
                p.Jeu.Joueur.Vaisseau.ConteneurArmePrincipal.Arme = new CArmeStandard(Possession.JOUEUR, 1);
                Assert.True(check.CheckModificationScore());
                Assert.True(check.CheckModificationArmePrincipale());
                // Raising the fire rate of the same weapon object must count as a change too, not
                // only replacing the weapon.
                p.Jeu.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.NivVitesseTirSuivant();
                Assert.True(check.CheckModificationArmePrincipale());

                // The menu is built on a new stub device. Its refresh must report true first,
                // false when unchanged, and true after one metal is added.
                CAfficheInventaireMenuJoueur menu = new CAfficheInventaireMenuJoueur(new Microsoft.DirectX.DirectDraw.Device());
                Assert.True(menu.RefreshInventaireMenuJoueur());
                Assert.False(menu.RefreshInventaireMenuJoueur());
                p.Jeu.Joueur.Inventaire.AddObjet(new CObjetInventaireMetal(1));
                Assert.True(menu.RefreshInventaireMenuJoueur());
            }
        }
    }
}
