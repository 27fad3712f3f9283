/*
 * Removes, from the game's indicator list, the indicator held by the given add action, and
 * finishes in the same tick. The indicator is read when this runs, not when it is built, and
 * List.Remove changes nothing if that indicator is absent.
 */
namespace Jeu.Deroulement.Action
{
    /// <summary>
    /// Removes the indicator that the given action added, in one step.
    /// </summary>
    class CActionDeleteIndicateurPosition : CAction
    {
        private CActionAddIndicateurPosition _ActionAdd;

        public CActionDeleteIndicateurPosition(CActionAddIndicateurPosition ActionAdd)
            : base(Enum.StatutDeroulementJeu.ACTION_DELETE_INDICATEUR_POSITION, Enum.TypeAction.DELETE_INDICATEUR_POSITION)
        {
            _ActionAdd = ActionAdd;
        }

        public override Enum.StatutDeroulementAction Deroulement()
        {
            CJeu.JeuEnCour.ListeIndicateurPosition.Remove(_ActionAdd.IndicateurPosition);
            return Enum.StatutDeroulementAction.ACTION_TERMINE;
        }
    }
}
