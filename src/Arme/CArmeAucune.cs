/*
 * Stands for an empty weapon slot: it has no type, calibre or owner, its numeric stats are zero,
 * and its name and description are fixed.
 */
using System;
using Jeu.Enum;

namespace Jeu.Arme
{
	class CArmeAucune 	: CArme
	{
		public const string NomArmeAucune = "Aucune";
		public const string InformationArmeAucune = "Aucune arme équipée...";

		public CArmeAucune()
			:base(TypeArme.NO_ARME, TypeCalibre.NO_TYPE, Enum.Possession.NOBODY, 0, 0, 0, NomArmeAucune, InformationArmeAucune)
		{
		}
	}
}
