/*
 * Heavy weapon that fires one nuclear bullet per shot. Tir turns the aim angle into a velocity of
 * length 10, builds the bullet at the origin, then moves it out from the firing point along the
 * aim before adding it to the running game's object table.
 */
using System;
using Jeu.GestionTexture;
using Jeu.Objet.Vaisseau.Joueur;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Deroulement;
using Jeu.Objet;
using Jeu.Objet.Balle;
using Jeu.Enum;

namespace Jeu.Arme.GrosCalibre
{
	class CArmeNucleaire : CArmeGrosCalibre
	{
		public const String NomArmeNucleaire= "Arme nucléaire";
		public const String InformationArmeNucleaire = "Cette arme, de type gros calibre, tir " +
		                                               "de gigantesque balles nucléaire qui se scinde en balle " +
		                                               "de plasma lors de l'impacte.";
		
		public CArmeNucleaire(Possession PossessionArme, int NivVitesseTir)
			: base(TypeArme.NUCLEAIRE, PossessionArme, NivVitesseTir, 10, 5, NomArmeNucleaire, InformationArmeNucleaire)
		{
		}

		protected override void Tir(double X, double Y, double Angle)
		{
			double PorteeBalle = 10;
			
			// Angle is in radians, so Angle 0 gives a velocity of (10, 0).
			double VX = Math.Cos(Angle) * PorteeBalle;
			double VY = Math.Sin(Angle) * PorteeBalle;
			
			CBalle Balle = new CBalleNucleaire(0, 0, VX, VY, 4, PossessionArme);
			// The bullet is first built at (0, 0) so its own CenterX/CenterY can push the spawn
			// point forward along the aim; with Angle 0, BalleX = X + CenterX and BalleY = Y.
			double BalleX = X + Math.Cos(Angle) * Balle.CenterX;
			double BalleY = Y + Math.Sin(Angle) * Balle.CenterY;
			// The position must be set before the bullet is added to the table.
			Balle.SetCenter(BalleX,BalleY);
			
			CJeu.JeuEnCour.TabObj.AddObj(Balle);
		}
	}
}
