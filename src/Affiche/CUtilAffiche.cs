/*
 * Word-wraps text to fit a rectangle's width and either draws the lines on a DirectDraw surface or
 * only returns the height they would take. Both paths split the text on '\n'. For each segment
 * they grow a prefix one whitespace-delimited word at a time until its measured width passes the
 * width of the rectangle, emit the longest prefix that fit, drop the leading whitespace and
 * repeat. Widths come from GDI+ MeasureString on a Graphics made from CAffiche._MaForm. The public
 * DrawTexte wrappers print the exception message and stack trace to the console, then rethrow.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;
using Message = System.Windows.Forms.Message;
using Jeu.Affiche.ModeAchat;

namespace Jeu.Affiche
{
    class CUtilAffiche
    {
        /// <summary>
        /// Keyed by the Font instance, so two equal fonts built separately get separate handles. An
        /// entry stays only while its Font is reachable, and the handle is stored boxed as object.
        /// </summary>
        private static ConditionalWeakTable<Font, object> _HandlesFont = new ConditionalWeakTable<Font, object>();

        /// <summary>
        /// A font's handle is made on its first use and kept with the font, so redraws make none.
        /// </summary>
        public static IntPtr GetHandleFont(Font Police)
        {
            // GetValue runs ToHfont only when the font has no entry yet; later calls unbox the
            // same handle.
            return (IntPtr)_HandlesFont.GetValue(Police, f => f.ToHfont());
        }

        /// <summary>
        /// Returns false when the rectangle is shorter than one line of the font, or when a first
        /// word alone is wider than the rectangle.
        /// </summary>
        public static bool DrawTexte(Surface Surf, String Str, Font Police, Rectangle RectDest)
        {
            try
            {
                return DrawTextePasTryCatch(Surf, Str, Police, RectDest);
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Renvoit la taille en pixel utilisé en hauteur
        /// </summary>
        public static int DrawTexte(String Str, Font Police, Rectangle RectDest)
        {
            try
            {
                return DrawTextePasTryCatch(Str, Police, RectDest);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Renvoit la taille en pixel utilisé en hauteur
        /// </summary>
        public static int DrawTextePasTryCatch(String Str, Font Police, Rectangle RectDest)
        {
            // A blank segment, such as the middle one in "a\n\nb", counts as one line. A '\r'
            // before '\n' is whitespace, so it is never part of a word.
            String[] LstStr = Str.Split('\n');
            int NbLigne = 0;
            for (int i = 0; i < LstStr.Count(); i++)
            {
                String SubStr = LstStr[i];
                if (SubStr.Length == 0) NbLigne++;
                while (SubStr.Length > 0)
                {
                    int IndFinMotOk = -1;
                    int NbMot = 1;

                    // Each pass measures the prefix through word NbMot, so a line of n words costs
                    // n+1 measurements. For example, with Width 100 and prefix widths "ab"=20, "ab
                    // cd"=50 and "ab cd ef"=110, the line is "ab cd" and IndFinMotOk ends at 5.
                    while (true)
                    {
                        int IndexFinMot = GetIndiceFinMot(SubStr, NbMot);

                        if (IndexFinMot == -1)
                        {
                            //Le mot n'a pas pu être trouver
                            break;
                        }

                        if (GetSize(Police, SubStr.Substring(0, IndexFinMot)) > RectDest.Width)
                        {
                            //Le Texte à la taille max
                            break;
                        }

                        IndFinMotOk = IndexFinMot;
                        NbMot++;
                    }

                    // It stays -1 only when the first word alone is wider than the rectangle.
                    // Counting stops there, so the returned height leaves out that word and all
                    // the text after it.
                    if (IndFinMotOk <= 0)
                    {
                        return NbLigne * Police.Height;
                    }

                    String NewSubStr = SubStr.Substring(0, IndFinMotOk);
                    NbLigne++;

                    while (IndFinMotOk < SubStr.Length && char.IsWhiteSpace(SubStr[IndFinMotOk])) IndFinMotOk++;
                    // The whitespace that was skipped is dropped, so the next line starts on a
                    // word.
                    SubStr = SubStr.Substring(IndFinMotOk);
                }
            }
            // For example, 3 wrapped lines with a Police.Height of 15 return 45.
            return NbLigne * Police.Height;
        }

        public static bool DrawTextePasTryCatch(Surface Surf, String Str, Font Police, Rectangle RectDest)
        {
            // For example, a rectangle 50 high with a font 15 high allows 3 lines. Text past the
            // last line is not drawn, and the method still returns true.
            int NbLigneMax = RectDest.Height / Police.Height;
            if (NbLigneMax < 1) return false;
            // The surface draws with its current font handle, so the handle must be set before any
            // DrawText call.
            Surf.FontHandle = GetHandleFont(Police);
            String[] LstStr = Str.Split('\n');
            int NbLigne = 0;
            for (int i = 0; i < LstStr.Count() && NbLigne < NbLigneMax; i++)
            {
                String SubStr = LstStr[i];
                if (SubStr.Length == 0) NbLigne++;
                while (SubStr.Length > 0 && NbLigne < NbLigneMax)
                {
                    int IndFinMotOk = -1;
                    int NbMot = 1;
                    
                    while (true)
                    {
                        int IndexFinMot = GetIndiceFinMot(SubStr, NbMot);

                        if (IndexFinMot == -1)
                        {
                            //Le mot n'a pas pu être trouver
                            break;
                        }

                        if (GetSize(Police, SubStr.Substring(0, IndexFinMot)) > RectDest.Width)
                        {
                            //Le Texte à la taille max
                            break;
                        }
                        
                        IndFinMotOk = IndexFinMot;
                        NbMot++;
                    }

                    // Returning false here leaves any lines already drawn on the surface.
                    if (IndFinMotOk <= 0)
                    {
                        return false;
                    }

                    String NewSubStr = SubStr.Substring(0, IndFinMotOk);

                    // Line k is drawn at RectDest.Y + k·Police.Height, and the post-increment
                    // moves on to the next row.
                    Surf.DrawText(RectDest.X, RectDest.Y+Police.Height*(NbLigne++), NewSubStr, false);

                    while (IndFinMotOk < SubStr.Length && char.IsWhiteSpace(SubStr[IndFinMotOk])) IndFinMotOk++;
                    SubStr = SubStr.Substring(IndFinMotOk);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the index just past the end of word NumMot, or -1 when NumMot ≤ 0 or the string
        /// holds fewer words. For "  ab cd", NumMot 1 gives 4, 2 gives 7 and 3 gives -1. Trailing
        /// whitespace counts as one more word that ends at the string's end, so "ab  " with NumMot
        /// 2 gives 4.
        /// </summary>
        private static int GetIndiceFinMot(String Str, int NumMot)
        {
            if (NumMot <= 0) return -1;

            int IndPtr = 0;
            int NumMotCour = 0;
            for (; IndPtr < Str.Length && NumMotCour < NumMot; NumMotCour++)
            {
                while (IndPtr < Str.Length && char.IsWhiteSpace(Str[IndPtr])) IndPtr++;//On vas jusqu'au debut du mot

                while (IndPtr < Str.Length && !char.IsWhiteSpace(Str[IndPtr])) IndPtr++;//On vas jusqu'a la fin du mot
            }

            if (NumMotCour < NumMot) return -1;

            return IndPtr;
        }


        /// <summary>
        /// Both fields are built when the class is first touched, so CAffiche._MaForm must already
        /// exist by then.
        /// </summary>
        private static System.Drawing.Graphics _Graphics = CAffiche._MaForm.CreateGraphics();
        private static System.Windows.Forms.Label _Label = new System.Windows.Forms.Label();

        /// <summary>
        /// The width comes from MeasureString on the form's Graphics, truncated toward zero.
        /// </summary>
        public static int GetSize(Font Police, String Str)
        {
            _Label.Text = Str;
            _Label.Font = Police;
            _Label.Padding = new System.Windows.Forms.Padding(0);
            _Label.Margin = new System.Windows.Forms.Padding(0);
            _Label.AutoSize = true;
            System.Windows.Forms.Panel p = new System.Windows.Forms.Panel();
            p.Controls.Add(_Label);

            return (int)_Graphics.MeasureString(Str, Police).Width;
        }

        /// <summary>
        /// Scaling by 96/DpiY makes a point-sized font built from the result em·4/3 pixels high on
        /// any display. At 96 dpi it returns em unchanged, and at 120 dpi 14 becomes 11.2.
        /// </summary>
        public static float GetTailleFont(float em)
        {
            return (em * 96) / _Graphics.DpiY;
        }
    }
}
