/*
 * A script action that finishes in the tick where the shop's main frame equals the chosen one, and
 * keeps running otherwise. It never opens the frame itself, so something else has to show it.
 */
using Jeu.Enum;
using Jeu.Affiche.ModeAchat;

namespace Jeu.Deroulement.Action
{
    /// <summary>
    /// Blocks the script until the shop shows the chosen frame.
    /// </summary>
    class CActionAttenteFrameMenuAchat : CAction
    {
        private FrameMenuAchat _FrameMenuAchat;

        public CActionAttenteFrameMenuAchat(FrameMenuAchat Frame)
            : base(StatutDeroulementJeu.ACTION_ATTENTE_FRAME_MENU_ACHAT, TypeAction.ATTENTE_FRAME_MENU_ACHAT)
        {
            _FrameMenuAchat = Frame;
        }

        public override StatutDeroulementAction Deroulement()
        {
            return CFrame.GetMainFrame() == _FrameMenuAchat ? StatutDeroulementAction.ACTION_TERMINE : StatutDeroulementAction.ACTION_EN_COUR;
        }
    }
}
