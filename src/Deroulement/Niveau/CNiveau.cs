using Jeu.Deroulement.Action;

namespace Jeu.Deroulement.Niveau
{
    /// <summary>
    /// A level: its title and text for the mission window, and its actions, played in the order
    /// they are added.
    /// </summary>
    class CNiveau : CActionSuccessive
    {
        private string _Titre;
        private string _Texte;

        public CNiveau(string Titre, string Texte)
        {
            _Titre = Titre;
            _Texte = Texte;
        }

        public string TitreNiveau
        {
            get { return _Titre; }
        }

        public string TexteNiveau
        {
            get { return _Texte; }
        }
    }
}
