/*
 * Wraps a position indicator, built once from the given rectangle, as a game-flow action that
 * finishes in the same step it runs.
 */
using System;
using System.Drawing;
using Jeu.Affiche.IndicateurPosition;

namespace Jeu.Deroulement.Action
{
    class CActionAddIndicateurPosition : CAction
    {
        private CAfficheIndicateurPosition _IndicateurPosition;

        public CActionAddIndicateurPosition(Rectangle Rectangle)
            : base(Enum.StatutDeroulementJeu.ACTION_ADD_INDICATEUR_POSITION,Enum.TypeAction.ADD_INDICATEUR_POSITION)
        {
            _IndicateurPosition = new CAfficheIndicateurPosition(Rectangle);
        }

        public CAfficheIndicateurPosition IndicateurPosition
        {
            get { return _IndicateurPosition; }
        }

        public override Enum.StatutDeroulementAction Deroulement()
        {
            // Each run adds the same indicator object, so running the action twice would put it in
            // the list twice.
            CJeu.JeuEnCour.ListeIndicateurPosition.Add(_IndicateurPosition);

            return Enum.StatutDeroulementAction.ACTION_TERMINE;
        }
    }
}
