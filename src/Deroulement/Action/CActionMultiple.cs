/*
 * Runs several actions side by side. Each Deroulement call advances every child once and drops
 * those that finish. It reports finished once no child remains.
 */
using System;
using System.Collections.Generic;

using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    class CActionMultiple : CAction
    {
        private List<CAction> _ListeAction;

        public CActionMultiple(List<CAction> ListeAction)
            : base(StatutDeroulementJeu.ACTION_MULTIPLE, TypeAction.MULTIPLE)
        {
            // The list is held by reference, so removing finished children also empties the
            // caller's list.
            _ListeAction = ListeAction;   
        }
        public CActionMultiple()
            : this(new List<CAction>())
        {
        }
        public CActionMultiple(CAction Action)
            : this()
        {
            Add(Action);
        }

        public void Add(CAction Action)
        {
            _ListeAction.Add(Action);
        }

        public override StatutDeroulementAction Deroulement()
        {
            // The index moves on only when a child is kept, because RemoveAt shifts the next child
            // into slot i. With [A done, B running], A is removed, B is then checked at index 0,
            // and i becomes 1.
            int i = 0;
            while (i < _ListeAction.Count)
            {
                if (_ListeAction[i].Deroulement() == StatutDeroulementAction.ACTION_TERMINE)
                    _ListeAction.RemoveAt(i);
                else
                    i++;
            }

            // An empty list finishes on its first call.
            return _ListeAction.Count == 0 ? StatutDeroulementAction.ACTION_TERMINE : StatutDeroulementAction.ACTION_EN_COUR;
        }

        public override void Cmd(Commande cmd)
        {
            // Quit goes to a shop window left alone among the children, which it closes, else to
            // the base only.
            if (cmd == Commande.QUIT)
            {
                if (_ListeAction.Count == 1 && _ListeAction[0].Type == TypeAction.FENETRE_MODE_ACHAT)
                    _ListeAction[0].Cmd(cmd);
                else
                    base.Cmd(cmd);
                return;
            }

            // Commands other than QUIT go to each child and not to the base.
            foreach (CAction a in _ListeAction)
                a.Cmd(cmd);
        }
    }
}
