/*
 * Draws one inventory entry as a row on a DirectDraw surface: an arrow, then for non-weapons the
 * object's skin with a resource count beside it, then the name, with the fire-rate level added for
 * weapons other than ARME_AUCUNE. The constructor fixes the row's size once, so an object set
 * later through the property is drawn into the size computed for the first one. Refresh redraws
 * only when the change flag is set, while Restore always redraws.
 */
using System;
using Jeu.Inventaire.Objet.Arme;
using Jeu.Enum;
using System.Drawing;
using Jeu.GestionTexture;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectDraw;
using Jeu.Inventaire;
using Jeu.Inventaire.Objet;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Affiche.ModeAchat.Composant
{
   internal class CCmpObjInv : CComposant
   {
      protected CObjetInventaire _ObjInventaire;
      protected CTexture _Fleche;

      /// <summary>
      /// Set by the constructor and the property setter and cleared by Refresh; subclasses also set
      /// it to force a redraw.
      /// </summary>
      protected bool _IsChanged;

      protected Font _Font;
      protected Color _ForeColor;

      public CCmpObjInv(Surface surface, CObjetInventaire ObjInventaire, Point p, Font font, Color ForeColor)
         : base(surface, new Rectangle(p.X, p.Y, 0, 0), TypeComposant.CMP_OBJ_INV)
      {
         _Fleche = CAllTexture.GetTexture(Texture.FLECHE);
         _Font = font;
         _IsChanged = true;
         _ForeColor = ForeColor;

         _ObjInventaire = ObjInventaire;
         // Height is the tallest of the font, the arrow and the skin, so each can be centred
         // vertically in DrawObjInv.
         int height = Math.Max(_Fleche.Height, _ObjInventaire.Skin.Height);
         int fleche = _Fleche.Width;
         int objSkin = _ObjInventaire.Skin.Width;
         _Rectangle.Height = Math.Max(_Font.Height, height);
         // Reserves room for the name plus two digits and spaces, the arrow and the skin; a weapon
         // other than ARME_AUCUNE also reserves the level suffix drawn later.
         _Rectangle.Width = CUtilAffiche.GetSize(_Font, _ObjInventaire.Nom + "99  ") + fleche + objSkin;
         if (_ObjInventaire.SousTypeObjetInventaire == TypeObjetInventaire.ARME && _ObjInventaire.TypeObjetInventaire != TypeObjetInventaire.ARME_AUCUNE)
            _Rectangle.Width += CUtilAffiche.GetSize(_Font, ((CObjetInventaireArme)_ObjInventaire).Arme.NivVitesseTir + " (Niv )");
      }

      public CObjetInventaire ObjetInventaire
      {
         get { return _ObjInventaire; }
         set { _ObjInventaire = value; _IsChanged = true; }
      }

      public override bool Refresh()
      {
         // Nothing has changed since the last draw, so report false and draw nothing.
         if (!_IsChanged) return false;
         _IsChanged = false;
         DrawObjInv();
         return true;
      }

      public override void Restore()
      {
         DrawObjInv();
      }
      private void DrawObjInv()
      {
         Rectangle rectangle = GetRectangleComposant();

         try
         {
            _Surface.FontHandle = CUtilAffiche.GetHandleFont(_Font);
            _Surface.ForeColor = _ForeColor;
            // Filling with black first erases whatever the previous object left in the row.
            _Surface.ColorFill(rectangle, Color.Black);

            int x = rectangle.X;
            int y = rectangle.Y;

            CTexture tmp = _Fleche;
            Rectangle dest = new Rectangle(x, y + (_Rectangle.Height - tmp.Height) / 2, tmp.Width, tmp.Height);
            _Surface.Draw(dest, tmp.Surface, DrawFlags.DoNotWait);
            x += dest.Width + 5;
            
            // Weapons get no skin or count, so their name starts right after the arrow.
            if (_ObjInventaire.SousTypeObjetInventaire != TypeObjetInventaire.ARME)
            {
               // The skin is drawn 10 pixels further right, then x steps back so the count text
               // starts 10 pixels left of the skin.
               x += 10;
               tmp = _ObjInventaire.Skin;
               dest = new Rectangle(x, y + (_Rectangle.Height - tmp.Height) / 2, tmp.Width, tmp.Height);
               _Surface.Draw(dest, tmp.Surface, DrawFlags.DoNotWait);
               x -= 10;

               // Only resources carry a count, and a zero count draws no text.
               int nb = _ObjInventaire.SousTypeObjetInventaire == TypeObjetInventaire.RESSOURCE ?
                  ((CObjetInventaireRessource)_ObjInventaire).NbElement : 0;

               if (nb != 0) _Surface.DrawText(x, y + (_Rectangle.Height - _Font.Height) / 2, nb.ToString(), false);
               // Example: an arrow 16 wide at x=0 leaves x=21, the skin 32 wide goes at 31, and
               // the name starts at 21+32+10=63.
               x += dest.Width + 10;
            }
            Rectangle r = new Rectangle(x, y + (_Rectangle.Height - _Font.Height) / 2, _Rectangle.Width, _Rectangle.Height);

            string nom = _ObjInventaire.Nom;
            if (_ObjInventaire.SousTypeObjetInventaire == TypeObjetInventaire.ARME && _ObjInventaire.TypeObjetInventaire != TypeObjetInventaire.ARME_AUCUNE)
               nom += " (Niv " + ((CObjetInventaireArme)_ObjInventaire).Arme.NivVitesseTir + ")";

            CUtilAffiche.DrawTexte(_Surface, nom, _Font, r);

         }
         catch (Exception e)
         {
            // Logs the error to the console, then rethrows it to the caller.
            Console.Out.WriteLine(e.Message);
            Console.Out.WriteLine(e.StackTrace);
            throw e;
         }
      }
   }
}
