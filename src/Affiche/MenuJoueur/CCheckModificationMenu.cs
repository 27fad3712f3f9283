/*
 * Each check reads one or two current values of the running game's player or ship, compares them
 * with the copy kept in a field, stores the new value and returns whether it differed. The fields
 * start at NaN, and NaN equals nothing, so the first call of each check returns true. A check both
 * tests and updates its copy, so a second caller sharing one instance would see a change only if
 * it happened after the first caller's last check.
 */
using Jeu.Arme;

namespace Jeu.Affiche.MenuJoueur
{
    /// <summary>
    /// Tells the side menu which of its values changed since it last asked; every value counts as
    /// changed the first time.
    /// </summary>
    class CCheckModificationMenu
    {
        private double _Score = double.NaN;
        private double _PV = double.NaN;
        private double _PVMax = double.NaN;
        private double _Energie = double.NaN;
        private double _EnergieMax = double.NaN;
        private double _NivPV = double.NaN;
        private double _NivEnergie = double.NaN;
        private double _NivVitesse = double.NaN;
        /// <summary>
        /// Weapon references start null, but the paired level starts at NaN, so the first weapon
        /// check still returns true even with no weapon mounted.
        /// </summary>
        private CArme _ArmePrincipale;
        private double _NivArmePrincipale = double.NaN;
        private CArme _ArmeSecondaireGauche;
        private double _NivArmeSecondaireGauche = double.NaN;
        private CArme _ArmeSecondaireDroite;
        private double _NivArmeSecondaireDroite = double.NaN;

        private static bool Change(ref double Ancienne, double Nouvelle)
        {
            // The comparison is exact: hit points going from 99.5 to 99.4 count as a change.
            if (Ancienne == Nouvelle)
                return false;
            Ancienne = Nouvelle;
            return true;
        }

        /// <summary>
        /// A weapon changes with its instance or its fire-rate level.
        /// </summary>
        private static bool Change(ref CArme Ancienne, ref double AncienNiv, CArme Nouvelle)
        {
            // The level is compared and stored even when the instance changed. Change on the level
            // is called before the || with the instance result, so both copies stay current on
            // every call.
            bool change = Ancienne != Nouvelle;
            Ancienne = Nouvelle;
            // A missing weapon counts as level 0, so swapping between no weapon and a level-0
            // weapon is caught only by the instance test above.
            return Change(ref AncienNiv, Nouvelle == null ? 0 : Nouvelle.NivVitesseTir) || change;
        }

        public bool CheckModificationScore()
        {
            return Change(ref _Score, CJeu.JeuEnCour.Joueur.Score);
        }

        public bool CheckModificationPV()
        {
            // Single | evaluates both sides, so PV and PVMax are both stored on each call. With ||
            // a PV change would leave PVMax stale and report it again on the next call.
            return Change(ref _PV, CJeu.JeuEnCour.Joueur.Vaisseau.PV) | Change(ref _PVMax, CJeu.JeuEnCour.Joueur.Vaisseau.PVMax);
        }

        public bool CheckModificationEnergie()
        {
            // Same single | as for hit points, so energy and its maximum are both stored on each
            // call.
            return Change(ref _Energie, CJeu.JeuEnCour.Joueur.Vaisseau.Energie) | Change(ref _EnergieMax, CJeu.JeuEnCour.Joueur.Vaisseau.EnergieMax);
        }

        public bool CheckModificationNivPV()
        {
            return Change(ref _NivPV, CJeu.JeuEnCour.Joueur.Vaisseau.NivPV);
        }

        public bool CheckModificationNivEnergie()
        {
            return Change(ref _NivEnergie, CJeu.JeuEnCour.Joueur.Vaisseau.NivEnergie);
        }

        public bool CheckModificationNivVitesse()
        {
            return Change(ref _NivVitesse, CJeu.JeuEnCour.Joueur.Vaisseau.NivVitesse);
        }

        public bool CheckModificationArmePrincipale()
        {
            return Change(ref _ArmePrincipale, ref _NivArmePrincipale, CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme);
        }

        public bool CheckModificationArmeSecondaireGauche()
        {
            return Change(ref _ArmeSecondaireGauche, ref _NivArmeSecondaireGauche, CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme);
        }

        public bool CheckModificationArmeSecondaireDroite()
        {
            return Change(ref _ArmeSecondaireDroite, ref _NivArmeSecondaireDroite, CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme);
        }
    }
}
