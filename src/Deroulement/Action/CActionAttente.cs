/*
 * Waits a fixed number of milliseconds by counting Deroulement calls, then reports the action
 * finished.
 */
using System;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    class CActionAttente: CAction
    {
        int _TpsAttente;
        int _TpsEcoule;

        public CActionAttente (int TpsAttente):base(StatutDeroulementJeu.SLEEP, TypeAction.SLEEP)
        {
            _TpsAttente = TpsAttente;
            _TpsEcoule = 0;
        }

        public override StatutDeroulementAction Deroulement()
        {
            // Each call counts as one refresh period; at 25 refreshes per second this adds 40 ms,
            // so a 1000 ms wait ends on the 25th call.
            _TpsEcoule += 1000/CJeu.CstRafraichissement;
            if (_TpsEcoule >= _TpsAttente)
                return StatutDeroulementAction.ACTION_TERMINE;
            return StatutDeroulementAction.ACTION_EN_COUR;
        }
    }
}
