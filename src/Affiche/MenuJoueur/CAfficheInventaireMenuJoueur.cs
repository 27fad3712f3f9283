using System.Drawing;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Inventaire;
using Jeu.Affiche.ModeAchat.Composant;

namespace Jeu.Affiche.MenuJoueur
{
    /// <summary>
    /// The player's inventory in the side menu, one row an item, redrawn when the inventory
    /// changes. Its surface has the menu's size, so its rectangle is the same in both.
    /// </summary>
    class CAfficheInventaireMenuJoueur
    {
        private static CTexture _FondMenu = CAllTexture.GetTexture(Texture.MENU_JOUEUR);

        private Surface _Inventaire;
        private Rectangle _RectangleInventaire;
        private Font _Font;
        private bool _IsChanged;

        public CAfficheInventaireMenuJoueur(Device displayDevice)
        {
            using (Bitmap Img = new Bitmap(_FondMenu.Path))
                _Inventaire = new Surface(Img, new SurfaceDescription(), displayDevice);
            _RectangleInventaire = new Rectangle(10, 390, 158, 130);
            _Font = new Font("Arial", CUtilAffiche.GetTailleFont(7), FontStyle.Regular);
            _IsChanged = true;
            CJeu.JeuEnCour.Joueur.Inventaire.OnInventaireChanged += new CInventaire.InventaireChangedEventHandler(Inventaire_OnInventaireChanged);
        }

        private void Inventaire_OnInventaireChanged()
        {
            _IsChanged = true;
        }

        /// <summary>
        /// Redraws the rows when the inventory changed; returns whether it did.
        /// </summary>
        public bool RefreshInventaireMenuJoueur()
        {
            if (!_IsChanged)
                return false;
            _IsChanged = false;

            _Inventaire.ColorFill(_RectangleInventaire, Color.Black);
            Point Pos = _RectangleInventaire.Location;
            CInventaire Inventaire = CJeu.JeuEnCour.Joueur.Inventaire;
            for (int i = 0; Inventaire.GetObjetAt(i) != null; i++)
            {
                CCmpObjInv Ligne = new CCmpObjInv(_Inventaire, Inventaire.GetObjetAt(i), Pos, _Font, Color.White);
                if (Ligne.GetRectangleComposant().Bottom > _RectangleInventaire.Bottom)
                    break;
                Ligne.Restore();
                Pos.Y += Ligne.GetRectangleComposant().Height;
            }
            return true;
        }

        /// <summary>
        /// The next refresh redraws every row.
        /// </summary>
        public void RestoreInventaireMenuJoueur()
        {
            _IsChanged = true;
        }

        public Surface GetInventaire()
        {
            return _Inventaire;
        }

        public Rectangle GetRectangleInventaire()
        {
            return _RectangleInventaire;
        }

        public void Dispose()
        {
            _Inventaire.Dispose();
        }
    }
}
