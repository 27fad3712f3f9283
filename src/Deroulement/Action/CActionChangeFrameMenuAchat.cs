/*
 * Scripted action that switches the purchase menu to the stored frame. It reports ACTION_TERMINE
 * on its first Deroulement call, so it never spans more than one step.
 */
using System;
using Jeu.Enum;
using Jeu.Affiche.ModeAchat;

namespace Jeu.Deroulement.Action
{
	/// <summary>
	/// Description résumée de CActionChangeFrameMenuAchat.
	/// </summary>
	class CActionChangeFrameMenuAchat : CAction
	{
		private Jeu.Enum.FrameMenuAchat _FrameMenuAchat;
		public CActionChangeFrameMenuAchat(Jeu.Enum.FrameMenuAchat Frame)
			: base(StatutDeroulementJeu.ACTION_CHANGE_MENU_ACHAT, Enum.TypeAction.CHANGE_MENU_ACHAT)
		{
			_FrameMenuAchat = Frame;
		}

		public override StatutDeroulementAction Deroulement()
		{
			Jeu.Affiche.ModeAchat.CFrame.SetMainFrame(_FrameMenuAchat);
			return StatutDeroulementAction.ACTION_TERMINE;
		}
	}
}
