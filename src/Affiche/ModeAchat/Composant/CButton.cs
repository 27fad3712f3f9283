/*
 * A text button drawn on a shared DirectDraw surface. It shows green text when enabled and grey
 * text when disabled. The button redraws only when marked as changed: setTexte and the Desactive
 * setter raise _IsChanged, and Refresh clears the flag and redraws. Restore redraws without
 * checking the flag, unless the text is empty.
 */
using Jeu.Enum;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.DirectX.DirectDraw;
using Jeu.Util;

namespace Jeu.Affiche.ModeAchat.Composant
{
	/// <summary>
	/// Description of Button.
	/// </summary>
	class CButton:CComposant
	{
		protected Font _Font;
		protected String _Texte;
		protected bool _Desactive;
		protected bool _IsChanged;
		protected Color _CanClick;
		protected Color _CantClick;
		
		public CButton(Surface surface, Rectangle rectangle, String Texte, Font font):base(surface,rectangle,TypeComposant.BUTTON)
		{
			_Texte=Texte;
			_Font = font;
			_Desactive=false;
			// A button built with empty text starts out unchanged, so Refresh draws nothing until
			// setTexte is called.
			_IsChanged = !Texte.Equals("");
			_CanClick = Color.FromArgb(0,255,0);
			_CantClick = Color.FromArgb(100,100,100);
		}
		
		public CButton(Surface surface, Rectangle rectangle, String Texte):this(surface, rectangle, Texte, new Font("Arial", CUtilAffiche.GetTailleFont(12f))){}
		
		/// <summary>
		/// A disabled button is drawn in grey.
		/// </summary>
		private void SetForeColor()
		{
			if(_Desactive)
				_Surface.ForeColor = _CantClick;
			else
				_Surface.ForeColor = _CanClick;
		}
		
		protected override void Clicked()
		{
			// A disabled button ignores clicks, so no click event is raised.
			if(_Desactive)return;
			TryOnComposantClicked();
		}
		
		//retourne true si une marj a été faite
		public override bool Refresh()
		{
			// Returns true only when a redraw happened. The flag is cleared before drawing, so a
			// later call does nothing until something changes again.
			if(!_IsChanged)return false;
			_IsChanged = false;
			DrawButton();
			return true;
		}

		public override void Restore()
		{
			// Restore ignores _IsChanged and repaints at once. An empty label is skipped.
			if(_Texte.Equals(""))return;
			DrawButton();
		}
		
		private void DrawButton()
		{
			Rectangle r = GetRectangleComposant();
			
			try{
			// The font and colour are set before the fill and the text. The area is cleared to
			// black first, then the text is drawn over it.
			_Surface.FontHandle = CUtilAffiche.GetHandleFont(_Font);
			SetForeColor();
			_Surface.ColorFill(r, Color.Black);
			
			
			CUtilAffiche.DrawTexte(_Surface, _Texte, _Font, r);
			}
			catch(Exception e)
			{
				// Logs the message and stack trace, then rethrows so the caller still sees the
				// failure.
				Console.Out.WriteLine(e.Message);
				Console.Out.WriteLine(e.StackTrace);
				throw e;
			}
		}
		
		public void setTexte(String texte){_IsChanged=true; _Texte=texte;}
		
		//true si le composant est en pause ou désactivé
		public bool Desactive
		{
			// Setting the same value again does not trigger a redraw.
			set{if(_Desactive ==value)return; _IsChanged=true; _Desactive = value;}
			get{return _Desactive;}
		}
	}
}
