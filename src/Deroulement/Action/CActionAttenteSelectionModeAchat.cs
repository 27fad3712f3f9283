/*
 * Action that keeps reporting in progress until the main frame's current selection equals the
 * shop-menu selection given at construction, then reports finished.
 */
using System;

using Jeu.Affiche.ModeAchat;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    class CActionAttenteSelectionModeAchat : CAction
    {
        private SelectionMenuAchat _SelectionMenuAchat;

        public CActionAttenteSelectionModeAchat(SelectionMenuAchat Selection)
            : base(StatutDeroulementJeu.ACTION_ATTENTE_SELECTION_MENU_ACHAT, TypeAction.ATTENTE_SELECTION_MENU_ACHAT)
        {
            _SelectionMenuAchat = Selection;
        }

        public override StatutDeroulementAction Deroulement()
        {
            // The selection is re-read on every call and the action keeps no state of its own.
            return CFrame.MainFrame.GetSelection == _SelectionMenuAchat ? StatutDeroulementAction.ACTION_TERMINE : StatutDeroulementAction.ACTION_EN_COUR;
        }
    }
}
