/*
 * Branching action: on the first Deroulement call it evaluates the condition once and caches the
 * chosen action. From then on it hands every step and command to that action.
 */
using System;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
	class CActionChoix : CAction
	{
		public delegate bool Condition();

		private CAction _ActionCourante;
		private CAction _ActionQuandTrue;
		private CAction _ActionQuandFalse;
		private Condition _Condition;

		public CActionChoix(Condition Condition, CAction ActionQuandTrue, CAction ActionQuandFalse)
			:base(StatutDeroulementJeu.ACTION_CHOIX, Enum.TypeAction.CHOIX)
		{
			_Condition = Condition;
			_ActionQuandFalse = ActionQuandFalse;
			_ActionQuandTrue = ActionQuandTrue;
			_ActionCourante = null;
		}

		public override StatutDeroulementAction Deroulement()
		{
			if(_ActionCourante == null)
				_ActionCourante = _Condition()?_ActionQuandTrue:_ActionQuandFalse;

			// A null branch ends the choice at once with ACTION_TERMINE.
			if(_ActionCourante == null)
				return StatutDeroulementAction.ACTION_TERMINE;
			else
				return _ActionCourante.Deroulement();
		}

		public override void Cmd(Jeu.Enum.Commande cmd)
		{
			base.Cmd (cmd);
			// Commands received before the first step reach only the base class.
			if(_ActionCourante == null) return;
			_ActionCourante.Cmd(cmd);
		}
	}
}
