/*
 * A small-calibre weapon that creates one aiming bullet per Tir call and adds it to the current
 * game's object table.
 */
using System;
using Jeu.Enum;
using Jeu.Objet.Balle;

namespace Jeu.Arme.PetitCalibre
{
	class CArmeStandardAvecViseur  : CArmePetitCalibre
	{
		public const string NomArmeStandardAvecViseur = "Arme avec viseur";
		public const string InformationArmeStandardAvecViseur = "Cette arme, de type petit calibre, vise l'ennemi le plus proche et tir des balles de plasma.";

		public CArmeStandardAvecViseur(Enum.Possession PossessionArme, int NivVitesseTir)
			: base(TypeArme.STANDARD_VISEE, PossessionArme, NivVitesseTir, 20, 24, NomArmeStandardAvecViseur, InformationArmeStandardAvecViseur)
		{
		}

		protected override void Tir(double X, double Y, double Angle)
		{
			// The bullet is built at the origin with damage 1, then moved out from the muzzle
			// point along Angle by its own centre coordinates. SetViseur runs again because the
			// constructor aimed from the origin.
			CBalleStandardAvecViseur balle = new CBalleStandardAvecViseur(0, 0, 1, base.PossessionArme);
			double X1 = X + (Math.Cos(Angle))*balle.CenterX;
			double Y1 = Y + (Math.Sin(Angle))*balle.CenterY;
			balle.SetCenter(X1, Y1);
			balle.SetViseur();
			CJeu.JeuEnCour.TabObj.AddObj(balle);
		}
	}
}
