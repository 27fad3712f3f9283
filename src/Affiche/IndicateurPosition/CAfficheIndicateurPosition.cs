/*
 * Draws a position marker made of eight arrow textures around a target rectangle: one at each
 * corner and one at the middle of each side. The arrow textures are static, so they are fetched
 * from CAllTexture once and shared by every instance. The public DrawIndicateurPosition works out
 * each arrow's rectangle relative to _RectangleDest. The private overload then shifts that
 * rectangle by an origin point and blits it onto the given surface. The side arrows use the
 * top-left corner arrow's size, so they line up with the corner arrows even when their own size
 * differs.
 */
using Microsoft.DirectX.DirectDraw;
using Jeu.GestionTexture;
using Jeu.Enum;
using System.Drawing;

namespace Jeu.Affiche.IndicateurPosition
{
	/// <summary>
	/// Description of CAfficheIndicateurPosition.
	/// </summary>
	class CAfficheIndicateurPosition
	{

		private Rectangle _RectangleDest;
		/// <summary>
		/// Static, so each texture is looked up once when the class is first used, not once per
		/// instance.
		/// </summary>
		private static CTexture _FLECHE_BAS = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_BAS);
		private static CTexture _FLECHE_BAS_DROITE = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_BAS_DROITE);
		private static CTexture _FLECHE_BAS_GAUCHE = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_BAS_GAUCHE);
		private static CTexture _FLECHE_DROITE = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_DROITE);
		private static CTexture _FLECHE_GAUCHE = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_GAUCHE);
		private static CTexture _FLECHE_HAUT = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_HAUT);
		private static CTexture _FLECHE_HAUT_DROITE = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_HAUT_DROITE);
		private static CTexture _FLECHE_HAUT_GAUCHE = CAllTexture.GetTexture(Texture.FLECHE_INDICATRICE_HAUT_GAUCHE);

		public CAfficheIndicateurPosition(Rectangle Rectangle)
		{
			_RectangleDest=Rectangle;
		}
		
		
		public Rectangle Rectangle
		{
			get{return _RectangleDest;}
			set{_RectangleDest = value;}
		}

		public void DrawIndicateurPosition(Surface surface, Point Origine)
		{
			CTexture CT = _FLECHE_HAUT_GAUCHE;
			// The corner arrow sits fully outside the rectangle, touching its top-left corner.
			// Example: for X=100, Y=50 and a 16x16 arrow, the arrow is drawn at (84,34).
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.X-CT.Width, _RectangleDest.Y-CT.Height, CT.Width, CT.Height), Origine);
			CT = _FLECHE_HAUT;
			// Centred horizontally. Its Y uses the top-left arrow's height, so it shares that
			// arrow's row. Example: width 40 and an 8-wide arrow give X = 100+(40-8)/2 = 116.
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.X+(_RectangleDest.Width-CT.Width)/2, _RectangleDest.Y-_FLECHE_HAUT_GAUCHE.Height, CT.Width, CT.Height), Origine);
			CT = _FLECHE_HAUT_DROITE;
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.Right, _RectangleDest.Y-CT.Height, CT.Width, CT.Height), Origine);
			CT = _FLECHE_GAUCHE;
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.X-_FLECHE_HAUT_GAUCHE.Width, _RectangleDest.Y+(_RectangleDest.Height-CT.Height)/2, CT.Width, CT.Height), Origine);
			CT = _FLECHE_DROITE;
			// Right-aligned with the corner column: it starts at Right and is pushed by the width
			// difference between the corner arrow and this arrow.
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.Right+(_FLECHE_HAUT_GAUCHE.Width-CT.Width), _RectangleDest.Y+(_RectangleDest.Height-CT.Height)/2, CT.Width, CT.Height), Origine);
			CT = _FLECHE_BAS_GAUCHE;
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.X-CT.Width, _RectangleDest.Bottom, CT.Width, CT.Height), Origine);
			CT = _FLECHE_BAS;
			// Its bottom edge lines up with the bottom corner arrows, because it is offset by the
			// height difference from the corner arrow.
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.X+(_RectangleDest.Width-CT.Width)/2,_RectangleDest.Bottom+(_FLECHE_HAUT_GAUCHE.Height-CT.Height), CT.Width, CT.Height), Origine);
			CT = _FLECHE_BAS_DROITE;
			DrawIndicateurPosition(surface, CT, new Rectangle(_RectangleDest.Right, _RectangleDest.Bottom, CT.Width, CT.Height), Origine);
		}
		
		private void DrawIndicateurPosition(Surface surface, CTexture Skin, Rectangle RectDest, Point Origine)
		{
			Surface s = Skin.Surface;
			// Rectangle is a struct passed by value, so this shift changes only the local copy and
			// not the caller's rectangle.
			RectDest.X += Origine.X;
			RectDest.Y += Origine.Y;
			// KeySource makes the texture's colour-keyed pixels transparent, so only the arrow
			// shape covers the target surface.
			surface.Draw(RectDest, s, DrawFlags.DoNotWait | DrawFlags.KeySource);
		}
	}
}
