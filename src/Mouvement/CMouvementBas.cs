/*
 * Movement at angle π/2 of type BAS, with distance 60 when none is given.
 */
using System;
using Jeu.Enum;

namespace Jeu.Mouvement
{
	class CMouvementBas : CMouvement
	{
		public const int DistanceFixe = 60;
		public CMouvementBas(double Distance)
			 : base(Math.PI / 2, Distance)
		{
			_Type = TypeMouvement.BAS;
		}

		public CMouvementBas()
			: this(DistanceFixe)
		{
		}
	}
}
