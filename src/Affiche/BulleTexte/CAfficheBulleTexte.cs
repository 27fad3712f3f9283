/*
 * Builds and draws a text bubble (bold-italic title over a wrapped body) on its own DirectDraw
 * surface. The bubble sits either just above an owning game object or across the screen at a top,
 * centre or bottom position. SetRectangle derives the title and text areas from a 5-pixel margin,
 * the body height is measured, and SetRectDest places the bubble. Setters raise _IsChanged.
 * RefreshBulleTexte repositions on every call but repaints only while that flag is set, and
 * DrawBulleTexteOn copies the result onto another surface.
 */
using System;
using System.Drawing;

using Microsoft.DirectX;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX.DirectDraw;
using Microsoft.DirectX.AudioVideoPlayback;

using RectangleSD = System.Drawing.Rectangle;
using PointSD = System.Drawing.Point;
using FontSD = System.Drawing.Font;
using ColorSD = System.Drawing.Color;

using Jeu.Enum;
using Jeu.Objet;
using Jeu.Objet.Vaisseau;
using Jeu.GestionTexture;

using System.Diagnostics;

namespace Jeu.Affiche.BulleTexte
{
	class CAfficheBulleTexte
	{
		//======================================================
		//Variables statiques
		private static CTexture _FondBulleTexte = CAllTexture.GetTexture(Texture.FOND);
		private static CTexture _FilBulleTexte = CAllTexture.GetTexture(Texture.FIL_BULLE_TEXTE);

		//======================================================
		// Variable membres
		private Surface _BulleTexte;
		private ColorSD _FontColorBulleTexte;
		private FontSD _FontBulleTexte;
		private FontSD _FontTitreBulleTexte;
		private FontSD _FontTexteBulleTexte;
		private string _TitreBulleTexte;
		private string _TexteBulleTexte;
		private RectangleSD _RectangleTitreBulleTexte;
		private RectangleSD _RectangleTexteBulleTexte;
		private RectangleSD _RectangleDestBulleTexte;
		private CObjet _Possesseur;
		/// <summary>
		/// The constructor and the title, text, owner and position setters set this flag;
		/// RefreshBulleTexte clears it and repaints only while it is set.
		/// </summary>
		private bool _IsChanged;
		private PositionBulleTexte _Position;
		private int _Marge = 5; 

		public CAfficheBulleTexte(Microsoft.DirectX.DirectDraw.Device displayDevice, string Titre, string Texte, PositionBulleTexte Position)
			: this(displayDevice, Titre, Texte, (CObjet)null)
		{
			// The chained constructor forces NO_POSITION, so the requested position has to be
			// written afterwards.
			_Position = Position;
		}

		public CAfficheBulleTexte(Microsoft.DirectX.DirectDraw.Device displayDevice, string Titre, string Texte, CObjet Possesseur)
		{
			using (Bitmap Img = new Bitmap(_FondBulleTexte.Path))
				_BulleTexte = new Surface(Img, new SurfaceDescription(), displayDevice);
			_FontColorBulleTexte = ColorSD.Black;
			_FontBulleTexte = new FontSD("Arial", CUtilAffiche.GetTailleFont(8), System.Drawing.FontStyle.Regular);
			_FontTitreBulleTexte = new FontSD("Arial", CUtilAffiche.GetTailleFont(10), System.Drawing.FontStyle.Bold|System.Drawing.FontStyle.Italic);
			_FontTexteBulleTexte = new FontSD("Arial", CUtilAffiche.GetTailleFont(8), System.Drawing.FontStyle.Regular);
			_BulleTexte.FontHandle = CUtilAffiche.GetHandleFont(_FontBulleTexte);
			_BulleTexte.ForeColor = _FontColorBulleTexte;
			_IsChanged = true;

			// An owned bubble is 200 pixels wide; a screen bubble spans ScreenWidth + _Marge, so
			// its text area ends exactly at ScreenWidth.
			int Width = (Possesseur != null?200 : CJeu.ScreenWidth + _Marge);

			SetRectangle(Width);
			
			// Only the returned value is used here: it becomes the text area height, so the bubble
			// grows with the wrapped text.
			_RectangleTexteBulleTexte.Height = CUtilAffiche.DrawTexte(Texte, _FontTexteBulleTexte, _RectangleTexteBulleTexte);
			_RectangleDestBulleTexte = new RectangleSD();

			_TitreBulleTexte = Titre;
			_TexteBulleTexte = Texte;

			_Possesseur = Possesseur;
			_Position = Jeu.Enum.PositionBulleTexte.NO_POSITION;
		}

		private void SetRectangle(int Width)
		{
			// Example with Width 200: the title is (5, 5, 190, 20) ending at x 195 and the text is
			// (10, 25, 185, 0), so the source rectangle is 200 wide and 30 plus the text height
			// tall.
			_RectangleTitreBulleTexte = new RectangleSD(_Marge, _Marge, Width - 2*_Marge, 20);
			_RectangleTexteBulleTexte = new RectangleSD(2*_Marge, 
				_RectangleTitreBulleTexte.Bottom, Width - 3*_Marge, 0);
		}

		//********************************************************
		// Property
		public String TitreBulleTexte
		{
			set
			{
				// Assigning the same string returns early, so no repaint is scheduled.
				if (_TitreBulleTexte.Equals(value))
					return;

				_TitreBulleTexte = value;
				_IsChanged = true;
			}
			get
			{
				return _TitreBulleTexte;
			}
		}

		public String TexteBulleTexte
		{
			set
			{
				if (_TexteBulleTexte.Equals(value))
					return;

				_TexteBulleTexte = value;
				_IsChanged = true;
			}
			get
			{
				return _TexteBulleTexte;
			}
		}

		public CObjet Possesseur
		{
			set
			{
				if(_Possesseur == value)
					return;

				// Only leaving screen mode, with no previous owner, resets the layout to 200
				// pixels; moving from one owner to another keeps the rectangles and does not set
				// _IsChanged.
				if(_Possesseur == null)
				{
					SetRectangle(200);
					_IsChanged = true;
					_Position = Jeu.Enum.PositionBulleTexte.NO_POSITION;
				}

				_Possesseur = value;
			}
			get
			{
				return _Possesseur;
			}
		}

		public PositionBulleTexte Position
		{
			set
			{
				if(_Position == value)
					return;

				_Position = value;
				// Choosing a position detaches any owner and widens the layout to the screen.
				// Without an owner only the value changes, which still takes effect because
				// RefreshBulleTexte recomputes the destination every call.
				if(_Possesseur != null)
				{
					_Possesseur = null;
					_IsChanged = true;
					SetRectangle(CJeu.ScreenWidth + _Marge);
				}
			}
			get
			{
				return _Position;
			}
		}
		
		public Surface GetBulleTexte()
		{
			return _BulleTexte;
		}

		public RectangleSD GetRectangleSourceBulleTexte()
		{
			return new RectangleSD(0, 0, 
				_RectangleTitreBulleTexte.Right + _Marge, 
				_RectangleTexteBulleTexte.Bottom + _Marge);
		}

		public RectangleSD GetRectangleDestinationBulleTexte()
		{
			return _RectangleDestBulleTexte;
		}

		private void PaintFondBulleTexte()
		{
			PaintFondBulleTexte(new RectangleSD(0, 0, 
				_RectangleTexteBulleTexte.Right + _Marge, 
				_RectangleTexteBulleTexte.Bottom + _Marge));
		}

		private void PaintFondBulleTexte(RectangleSD Rect)
		{
			_BulleTexte.ColorFill(Rect, ColorSD.White);
		}
		
		public void WriteTexte()
		{
			CUtilAffiche.DrawTexte(_BulleTexte, _TitreBulleTexte, _FontTitreBulleTexte,  _RectangleTitreBulleTexte);
			CUtilAffiche.DrawTexte(_BulleTexte, _TexteBulleTexte, _FontTexteBulleTexte, _RectangleTexteBulleTexte);
			_BulleTexte.FontHandle = CUtilAffiche.GetHandleFont(_FontBulleTexte);
		}

		private void DrawBulleTexte()
		{
			_RectangleTexteBulleTexte.Height = CUtilAffiche.DrawTexte(_TexteBulleTexte, _FontTexteBulleTexte, _RectangleTexteBulleTexte);
			SetRectDest();
			PaintFondBulleTexte();
			WriteTexte();
			DrawFilBulleTexte();
		}

		private void SetRectDest()
		{
			_RectangleDestBulleTexte.Width = _RectangleTexteBulleTexte.Right + _Marge;
			_RectangleDestBulleTexte.Height = _RectangleTexteBulleTexte.Bottom + _Marge;

			if(_Possesseur != null)
			{
				// Example: owner Right 300, connector width 20 and bubble width 200 give X = 300 -
				// 100 + 20 = 220.
				_RectangleDestBulleTexte.X = (int)_Possesseur.Right - _RectangleDestBulleTexte.Width / 2 + _FilBulleTexte.Width;
				// The bubble height is text Bottom + 5, so its lower edge ends 5 pixels above the
				// owner's top. With Top 400 and text Bottom 65, Y is 325.
				_RectangleDestBulleTexte.Y = (int)_Possesseur.Top - (_RectangleTexteBulleTexte.Bottom + 2 * _Marge);
			}
			else
			{
				_RectangleDestBulleTexte.X = 0;
				int Y = 0;
				switch(_Position)
				{
					case PositionBulleTexte.TOP :
						Y = 0;
						break;

					case PositionBulleTexte.CENTER :
						Y = CJeu.ScreenHeight / 2 - _RectangleDestBulleTexte.Height / 2;
						break;

					case PositionBulleTexte.BOTTOM :
						Y = CJeu.ScreenHeight - _RectangleDestBulleTexte.Height;
						break;
				}
				_RectangleDestBulleTexte.Y = Y;
			}
		}

		private void DrawFilBulleTexte()
		{
			Surface SurfaceFilBulleTexte = _FilBulleTexte.Surface;
			RectangleSD RectSource = new RectangleSD((_RectangleDestBulleTexte.Width - _FilBulleTexte.Width)/ 2, 
				_RectangleTexteBulleTexte.Bottom + _Marge, _FilBulleTexte.Width, _FilBulleTexte.Height);
			_BulleTexte.Draw(RectSource, SurfaceFilBulleTexte, DrawFlags.DoNotWait | DrawFlags.KeySource);
		}

		public void RefreshBulleTexte()
		{
			// on calcul le Rectangle destination
			this.SetRectDest();

			// The destination is updated before this test so an owned bubble follows its owner
			// even when nothing needs repainting.
			if(!_IsChanged)
				return;

			// The flag is cleared before painting; a failure is logged with its stack trace and
			// rethrown.
			_IsChanged = false;
			
			try
			{
				// On dessine la bulleTexte
				this.DrawBulleTexte();
			}
			catch(Exception e)
			{
				Console.WriteLine("RefreshBulleTexte() : \n" + e.StackTrace);
				throw e;
			}
		}

		public void RestoreBulleTexte()
		{
			try
			{
				// On dessine la bulleTexte
				this.DrawBulleTexte();
			}
			catch(Exception e)
			{
				Console.WriteLine("RestoreBulleTexte() : \n" + e.StackTrace);
				throw e;
			}
		}

		public void Dispose()
		{
			// Only this bubble's surface is freed; the static textures stay shared.
			_BulleTexte.Dispose();
		}

		public void DrawBulleTexteOn(Surface surface, PointSD Origine)
		{
			RectangleSD RectDest = this.GetRectangleDestinationBulleTexte();
			RectDest.X += Origine.X;
			RectDest.Y += Origine.Y;

			surface.Draw(RectDest, this.GetBulleTexte(), this.GetRectangleSourceBulleTexte(), DrawFlags.DoNotWait);

			// Screen bubbles stop here. Owned bubbles also get the connector at the owner's
			// top-right corner, 5 pixels up, shifted by the same origin.
			if(_Possesseur == null)
				return;

			Surface SurfaceFilBulleTexte = _FilBulleTexte.Surface;
			RectangleSD RectFilBulleTexte = new RectangleSD(
				(int)_Possesseur.Right, (int)_Possesseur.Top - _Marge, 
				_FilBulleTexte.Width, _FilBulleTexte.Height);

			RectFilBulleTexte.X += Origine.X;
			RectFilBulleTexte.Y += Origine.Y;

			surface.Draw(RectFilBulleTexte, SurfaceFilBulleTexte, DrawFlags.DoNotWait | DrawFlags.KeySource);

		}
	}
}
