/*
 * Small bullet that aims itself at a target. Player bullets pick the nearest enemy ship and enemy
 * bullets pick the player's ship; a ray can turn enemy bullets to the player's side.
 */
using System;
using Jeu.Enum;
using Jeu.Arme;
using Jeu.GestionTexture;

namespace Jeu.Objet.Balle
{
	class CBalleStandardAvecViseur : CBalle
	{
		public CBalleStandardAvecViseur(double X, double Y, double Degats, Enum.Possession PossessionObj)
			: base(X, Y, 0, -10, Degats, PossessionObj, CAllTexture.GetSprite(CBalleStandardAvecViseur.GetTextureFromPossession(PossessionObj)))
		{
			_ListeTypeObj.Add(TypeObjet.BALLE_STANDARD_AVEC_VISEUR);
			this.SetViseur();
		}
	
		//*******************************************************************************************************
		private static Texture GetTextureFromPossession(Possession Possession)
		{
			return (Possession == Enum.Possession.ENNEMI?Texture.BALLE_PETITE_ROUGE_01: 
				CJeu.JeuEnCour.Joueur.Skin == Couleur.BLEU ? Texture.BALLE_PETITE_BLEUE_01 : Texture.BALLE_PETITE_VERTE_01);
		}

		public void SetViseur()
		{
			Vaisseau.CVaisseau vaisseau = null;
			if(_PossessionObj == Enum.Possession.JOUEUR)
				vaisseau = this.GetVaisseauEnnemiLePlusProche();
			else
				vaisseau = CJeu.JeuEnCour.Joueur.Vaisseau;

			// If no target is found, the current velocity is kept, which is (0, -10) right after
			// construction.
			if(vaisseau == null)
				return;

			double X2 = vaisseau.CenterX;
			double Y2 = vaisseau.CenterY;

			double X1 = this.CenterX;
			double Y1 = this.CenterY;

			// Example: bullet at (100, 100) and target at (100, 0) give Atan2(-100, 0) = -pi/2, so
			// DepX is 0 and DepY is -_Vitesse.
			double Angle = Math.Atan2(Y2-Y1, X2-X1);

			_DepX = _Vitesse * Math.Cos(Angle);
			_DepY = _Vitesse * Math.Sin(Angle);
		}

		public override void CollisionRayon()
		{
			if(_PossessionObj != Enum.Possession.ENNEMI) return;
			_PossessionObj = Enum.Possession.JOUEUR;
			// Only the vertical component flips, so a deflected diagonal shot keeps its horizontal
			// speed.
			_DepY = - _DepY;
			_Sprite = CAllTexture.GetSprite(CBalleStandardAvecViseur.GetTextureFromPossession(this.PossessionObj));
		}
	}
}
