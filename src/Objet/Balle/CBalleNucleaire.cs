/*
 * Heavy bullet that sheds debris while moving. When removed, it bursts into eight standard bullets
 * that each carry half its damage.
 */
using System;
using Jeu.Enum;

namespace Jeu.Objet.Balle
{
	class CBalleNucleaire : CBalle
	{
		public CBalleNucleaire(double X, double Y, double DepX, double DepY, double Degats, Enum.Possession PossessionObj)
			: base(X, Y, DepX, DepY, Degats, PossessionObj, GestionTexture.CAllTexture.GetSprite(GetTextureFromPossession(PossessionObj)))
		{
			_ListeTypeObj.Add(TypeObjet.BALLE_NUCLEAIRE);
		}
	
		private static Texture GetTextureFromPossession(Possession Possession)
		{
			return Possession == Enum.Possession.ENNEMI ? Texture.BALLE_GROSSE_ROUGE_01 :
				CJeu.JeuEnCour.Joueur.Skin == Couleur.BLEU ? Texture.BALLE_GROSSE_BLEUE_02 : Texture.BALLE_GROSSE_VERTE_02;
		}

		public override void CollisionRayon()
		{
			// Only enemy rounds are turned: they become the player's, reverse their vertical speed
			// and take the player-coloured sprite.
			if(_PossessionObj != Enum.Possession.ENNEMI) return;
			_PossessionObj = Enum.Possession.JOUEUR;
			_DepY = -_DepY;
			_Sprite = GestionTexture.CAllTexture.GetSprite(GetTextureFromPossession(_PossessionObj));
		}

		public override void ActionObj()
		{
			base.ActionObj ();

			// Random.Next excludes its upper bound, so this is always 1.
			int NbrDebris = CJeu.rnd.Next(1, 2);

			// Example: DepX 0 and DepY 10 give speed 10 and angle pi/2, so the debris moves the
			// same way at speed 5.
			double Norme = Math.Sqrt(DepX*DepX + DepY*DepY);
			// The debris follows the round's own direction.
			double AngleDebris = Math.Atan2(DepY, DepX);

			for(int i = 0; i < NbrDebris; i++)
				MakeDebris(1, 1, AngleDebris, Norme/2);
		}

		public override void Remove()
		{
			MakeDebris(2, 100);
			double DegatsSousBalle = _Degats / 2;
			// This gives four axis directions at speed 10 and four diagonals at (7, 7), about 9.9.
			// With _Degats 40, each sub-bullet deals 20 and keeps this bullet's owner and centre.
			double[] tabDepX = {0,   10, -10, 0, 7,  -7, 7,  -7};
			double[] tabDepY = {10,  0,   0,  -10, 7, 7, -7, -7};

			for(int i = 0; i < tabDepX.Length; i++)
			{
				CBalle Balle = new CBalleStandard(0, 0, tabDepX[i], tabDepY[i], DegatsSousBalle, _PossessionObj);
				Balle.SetCenter(CenterX, CenterY);
				CJeu.JeuEnCour.TabObj.AddObj(Balle);
			}
		}
	}
}
