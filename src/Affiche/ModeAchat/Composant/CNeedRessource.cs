/*
 * Shows a resource the player needs, swapping the arrow for a validated texture while the player's
 * inventory holds enough of it, checked again on every refresh.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;
using Jeu.GestionTexture;
using Jeu.Enum;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Affiche.ModeAchat.Composant
{
   internal class CNeedRessource : CCmpObjInv
   {

      protected CTexture _NbSuffisant;
      protected CTexture _NbInsuffisant;
      protected bool _IsNbSuffisant;

      public CNeedRessource(Surface surface, CObjetInventaireRessource Ressource, Point p, Font font, Color ForeColor)
         : base(surface, Ressource, p, font, ForeColor)
      {
         _NbSuffisant = CAllTexture.GetTexture(Texture.FLECHE_VALIDE);
         _NbInsuffisant = CAllTexture.GetTexture(Texture.FLECHE);
         // _IsNbSuffisant starts false, so the arrow is swapped here only when the inventory
         // already holds enough.
         SetIsNbSuffisant();

         int height = Math.Max(_NbSuffisant.Height, _NbInsuffisant.Height);
         height = Math.Max(height, _ObjInventaire.Skin.Height);
         int fleche = Math.Max(_NbSuffisant.Width, _NbInsuffisant.Width);
         int objSkin = _ObjInventaire.Skin.Width;
         // Replaces the base size, which counted one arrow, with the larger of both arrows, so a
         // later swap fits the same rectangle.
         _Rectangle.Height = Math.Max(_Font.Height, height);
         _Rectangle.Width = CUtilAffiche.GetSize(_Font, _ObjInventaire.Nom + "99  ") + fleche + objSkin;

      }

      private void SetIsNbSuffisant()
      {
         bool isNb = CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezObjet(_ObjInventaire);
         // A redraw is requested only when sufficiency flips, not on every check.
         if (_IsNbSuffisant == isNb) return;
         _IsNbSuffisant = isNb;
         _Fleche = _IsNbSuffisant ? _NbSuffisant : _NbInsuffisant;
         _IsChanged = true;
      }

      public override bool Refresh()
      {
         // The inventory is checked before the base decides whether anything needs drawing.
         SetIsNbSuffisant();
         return base.Refresh();
      }

   }
}
