using System;
using Jeu.Enum;

namespace Jeu.Mouvement
{
	class CMouvementHaut : CMouvement
	{
		/// <summary>
		/// Angle -PI/2 points up the screen because Y grows downward.
		/// </summary>
		public CMouvementHaut(double Distance)
			 : base(-Math.PI / 2, Distance)
		{
			_Type = TypeMouvement.HAUT;
		}
	}
}
