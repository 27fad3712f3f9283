/*
 * Shop-mode step in the game's action sequence: the first Deroulement call sets IsModeAchat on the
 * current game, and after Cmd receives QUIT, the next call clears it and reports the action
 * finished.
 */
using System;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
	class CActionFenetreModeAchat : CAction
	{
        private bool _IsQuit;
        private bool _IsFirst;
        
        public CActionFenetreModeAchat(): base(StatutDeroulementJeu.MODE_ACHAT,TypeAction.FENETRE_MODE_ACHAT)
		{
			_IsQuit=false;
            _IsFirst = true;
        }
        #region Action
        public override StatutDeroulementAction Deroulement()
		{
            if (_IsFirst)
            {
                _IsFirst = false;
                CJeu.JeuEnCour.IsModeAchat = true;
            }
            // QUIT takes effect only at the next Deroulement call, which both clears the flag and
            // ends the action.
            if (_IsQuit)
            {
                CJeu.JeuEnCour.IsModeAchat = false;
            }

            // Stays in progress every step until QUIT is received.
            return _IsQuit?StatutDeroulementAction.ACTION_TERMINE:StatutDeroulementAction.ACTION_EN_COUR;
		}

		public override void Cmd(Commande cmd)
		{
			switch(cmd)
			{
				case Commande.QUIT:
					_IsQuit=true;
					break;
			}
		}

		
		#endregion
	}
}
