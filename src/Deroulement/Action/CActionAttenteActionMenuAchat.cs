/*
 * Scripted game step that waits on the purchase menu. Each Deroulement call reports ACTION_EN_COUR
 * until the current main frame's GetAction equals the action given to the constructor, then
 * reports ACTION_TERMINE.
 */
using Jeu.Enum;
using Jeu.Affiche.ModeAchat;

namespace Jeu.Deroulement.Action
{
    class CActionAttenteActionMenuAchat : CAction
    {
        private ActionMenuAchat _ActionMenuAchat;

        public CActionAttenteActionMenuAchat(ActionMenuAchat Action)
            : base(StatutDeroulementJeu.ACTION_ATTENTE_ACTION_MENU_ACHAT, TypeAction.ATTENTE_ACTION_MENU_ACHAT)
        {
            _ActionMenuAchat = Action;
        }

        #region Fonction

        public override StatutDeroulementAction Deroulement()
        {
            if (CFrame.MainFrame.GetAction == _ActionMenuAchat) return StatutDeroulementAction.ACTION_TERMINE;
            else return StatutDeroulementAction.ACTION_EN_COUR;
        }

        #endregion
    }
}
