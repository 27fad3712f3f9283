/*
 * A script action that keeps the mission-window status until a VALIDATION command arrives, then
 * finishes on the next Deroulement call. Every command also reaches the base handler first.
 */
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    /// <summary>
    /// Shows the mission window until validation.
    /// </summary>
    class CActionFenetreMission : CAction
    {
        private bool _IsQuit;

        public CActionFenetreMission()
            : base(StatutDeroulementJeu.FENETRE_MISSION, TypeAction.FENETRE_MISSION)
        {
            _IsQuit = false;
        }

        public override StatutDeroulementAction Deroulement()
        {
            return _IsQuit ? StatutDeroulementAction.ACTION_TERMINE : StatutDeroulementAction.ACTION_EN_COUR;
        }

        public override void Cmd(Commande cmd)
        {
            base.Cmd(cmd);
            if (cmd == Commande.VALIDATION)
                _IsQuit = true;
        }
    }
}
