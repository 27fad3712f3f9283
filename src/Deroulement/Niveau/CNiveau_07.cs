/*
 * Level seven, built as a fixed list of actions: the mission window, a 3000 wait, one CBoss_01
 * inserted, a death-wait action given this level, then a final 3000 wait.
 */
using Jeu.Deroulement.Action;
using Jeu.Objet.Vaisseau.Boss;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_07 : CNiveau
    {
        private const string Titre = "Le dernier acte";
        private const string Texte = "Les petits pains spatio-temporels détruits, {J1} pense que tout est fini.\nCependant le chef des extraterrestres arrive...\n\nMISSION : Tuer le chef!";

        public CNiveau_07()
            : base(CNiveau_07.Titre, CNiveau_07.Texte)
        {
            Add(new CActionFenetreMission());
            Add(new CActionAttente(3000));
            
            Add(new CActionInsertionObjet(new CBoss_01()));
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(3000));
        }
    }
}
