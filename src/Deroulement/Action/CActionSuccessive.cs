using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    /// <summary>
    /// Runs its first action until it ends, then the next one; ends once none is left. Its status
    /// and commands are those of the action that runs.
    /// </summary>
    class CActionSuccessive : CAction
    {
        private List<CAction> _ListeAction;

        public CActionSuccessive()
            : base(StatutDeroulementJeu.ACTION_SUCCESSIVE, TypeAction.SUCCESSIVE)
        {
            _ListeAction = new List<CAction>();
        }

        public List<CAction> ListeAction
        {
            get { return _ListeAction; }
        }

        public void Add(CAction Action)
        {
            _ListeAction.Add(Action);
        }

        public override StatutDeroulementAction Deroulement()
        {
            if (_ListeAction.Count > 0 && _ListeAction[0].Deroulement() == StatutDeroulementAction.ACTION_TERMINE)
                _ListeAction.RemoveAt(0);
            if (_ListeAction.Count == 0)
                return StatutDeroulementAction.ACTION_TERMINE;
            _StatutJeu = _ListeAction[0].StatutJeu;
            return StatutDeroulementAction.ACTION_EN_COUR;
        }

        public override void Cmd(Commande cmd)
        {
            if (_ListeAction.Count > 0)
                _ListeAction[0].Cmd(cmd);
        }
    }
}
