/*
 * Text label component that redraws only when needed. setTexte marks it changed, Refresh draws
 * once and clears the mark, and Restore draws unconditionally. Drawing fills the label rectangle
 * black, then writes the text in the label's font and colour.
 */
using System;

using System.Drawing;
using Microsoft.DirectX.DirectDraw;

namespace Jeu.Affiche.ModeAchat.Composant
{
    class CLabel : CComposant
    {
        protected Font _Font;
        protected string _Texte;
        protected bool _IsChanged;
        protected Color _ForeColor;

        public CLabel(Microsoft.DirectX.DirectDraw.Surface surface, Rectangle rectangle, string Texte, Font font, Color ForeColor)
            : base(surface, rectangle, Jeu.Enum.TypeComposant.LABEL)
        {
            _Texte = Texte;
            _Font = font;
            // Starts marked as changed so the first Refresh draws the label.
            _IsChanged = true;
            _ForeColor = ForeColor;
        }

        public override bool Refresh()
        {
            if (!_IsChanged)
                return false;
            // The flag is cleared before drawing, so if drawing throws, later Refresh calls skip
            // the label until the text changes again.
            _IsChanged = false;
            DrawLabel();

            return true;
        }
        public override void Restore()
        {
            DrawLabel();
        }
        private void DrawLabel()
        {
            Rectangle rect = GetRectangleComposant();
            try
            {
                _Surface.FontHandle = CUtilAffiche.GetHandleFont(_Font);
                _Surface.ForeColor = _ForeColor;
                // Clearing the rectangle first keeps the previous text from showing under the new
                // one.
                _Surface.ColorFill(rect, Color.Black);

                CUtilAffiche.DrawTexte(_Surface, _Texte, _Font, rect);
            }
            catch (Exception exp)
            {
                Console.Out.WriteLine(exp.Message);
                Console.Out.WriteLine(exp.StackTrace);

                throw exp;
            }
        }


        public string getTexte()
        {
            return _Texte; 
        }
        public void setTexte(string texte)
        {
            // The same text leaves the flag untouched, so no redraw happens; a null texte throws
            // here.
            if (texte.Equals(_Texte))
                return;
            _IsChanged = true;
            _Texte = texte;
        }
    }
}
