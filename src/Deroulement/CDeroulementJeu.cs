/*
 * Holds the current level's name and object. Each Deroulement call steps the level once; when it
 * ends, the next name is looked up and that level is built, or the game is ended through CJeu if
 * none follows. A null name marks the end: the status becomes JEU_TERMINE and commands are
 * ignored. While the player's ship is removed, the level is not stepped and the status reports the
 * death. The mission and death texts replace the {J1} marker with the player's name.
 */
using System;
using Jeu.Enum;
using Jeu.Deroulement.Niveau;

namespace Jeu.Deroulement
{
    /// <summary>
    /// Plays the levels one after the other, each built when it starts, and ends the game after
    /// the last one. The player's death stops the level until he quits.
    /// </summary>
    class CDeroulementJeu
    {
        /// <summary>
        /// "00" and "Test" are not in this order, so GetNiveauSuivant handles "00" apart, and
        /// "Test" is followed by the end.
        /// </summary>
        private static readonly string[] _OrdreNiveaux = { "Debut", "01", "03", "04", "05", "06", "07", "Credit" };
        /// <summary>
        /// Static, so a value set before the game is built decides where the constructor starts. An
        /// unknown name makes CreerNiveau throw.
        /// </summary>
        private static string _NiveauDepart = "Debut";
        private const string _TitreJoueurMort = "Game over";
        private const string _TexteJoueurMort = "Le vaisseau de {J1} a été détruit...\n\nAppuyez sur Echap pour quitter.";

        private string _NomNiveau;
        private CNiveau _Niveau;

        public CDeroulementJeu()
        {
            _NomNiveau = _NiveauDepart;
            _Niveau = CreerNiveau(_NomNiveau);
        }

        /// <summary>
        /// The level the game starts from (Debut, 00, 01, 03 to 07, Credit or Test).
        /// </summary>
        public static string NiveauDepart
        {
            get { return _NiveauDepart; }
            set { _NiveauDepart = value; }
        }

        private static CNiveau CreerNiveau(string Nom)
        {
            switch (Nom)
            {
                case "Debut": return new CNiveau_Debut();
                case "00": return new CNiveau_00();
                case "01": return new CNiveau_01();
                case "03": return new CNiveau_03();
                case "04": return new CNiveau_04();
                case "05": return new CNiveau_05();
                case "06": return new CNiveau_06();
                case "07": return new CNiveau_07();
                case "Credit": return new CNiveau_Credit();
                case "Test": return new CNiveau_Test();
            }
            // Names match case-sensitively, so "debut" lands here.
            throw new ArgumentException("Niveau inconnu : " + Nom);
        }

        /// <summary>
        /// The short prelude leads to level 01; the test level and the last one to the end.
        /// </summary>
        private static string GetNiveauSuivant(string Nom)
        {
            if (Nom == "00")
                return "01";
            int i = Array.IndexOf(_OrdreNiveaux, Nom);
            // "07" at index 6 gives "Credit". "Credit" is last, and "Test" gives −1; both return
            // null.
            return i < 0 || i + 1 == _OrdreNiveaux.Length ? null : _OrdreNiveaux[i + 1];
        }

        public bool JoueurMort
        {
            get { return CJeu.JeuEnCour.Joueur.Vaisseau.IsRemove; }
        }

        public StatutDeroulementJeu Statut
        {
            get
            {
                if (_NomNiveau == null)
                    return StatutDeroulementJeu.JEU_TERMINE;
                // Death is tested before the level's own status, so it wins over whatever the
                // level reports.
                if (JoueurMort)
                    return StatutDeroulementJeu.UN_JOUEUR_MORT;
                return _Niveau.StatutJeu;
            }
        }

        public string TitreMission
        {
            // After the game ends, _Niveau still holds the last level, so these texts stay
            // readable.
            get { return _Niveau.TitreNiveau.Replace("{J1}", CJeu.JeuEnCour.Joueur.NomJoueur); }
        }

        public string TexteMission
        {
            get { return _Niveau.TexteNiveau.Replace("{J1}", CJeu.JeuEnCour.Joueur.NomJoueur); }
        }

        public string TitreJoueurMort
        {
            get { return _TitreJoueurMort; }
        }

        public string TexteJoueurMort
        {
            get { return _TexteJoueurMort.Replace("{J1}", CJeu.JeuEnCour.Joueur.NomJoueur); }
        }

        public void Cmd(Commande cmd)
        {
            if (_NomNiveau != null)
                _Niveau.Cmd(cmd);
        }

        public void Deroulement()
        {
            if (_NomNiveau == null || JoueurMort)
                return;
            if (_Niveau.Deroulement() != StatutDeroulementAction.ACTION_TERMINE)
                return;
            // The finished level stays in _Niveau when the name becomes null. QuitGame only sets
            // the flag that RafraichissementJeu2 returns.
            _NomNiveau = GetNiveauSuivant(_NomNiveau);
            if (_NomNiveau == null)
                CJeu.JeuEnCour.QuitGame();
            else
                _Niveau = CreerNiveau(_NomNiveau);
        }
    }
}
