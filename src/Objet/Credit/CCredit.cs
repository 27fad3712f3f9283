/*
 * Credit object owned by nobody. It starts at the bottom edge of the screen, 50 to the right of
 * the given X. Each Deplacement moves it up 2.5, and once its bottom passes above the top it
 * deletes itself. A bullet hitting it pushes it up by 5 more.
 */
using System;

using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Credit
{
    class CCredit : CObjet
    {
        protected double _CstDepY = -2.5;

        public CCredit(Texture Skin, double X)
            : base(Possession.NOBODY, CAllTexture.GetSprite(Skin), X + 50, CJeu.ScreenHeight, CAllTexture.GetTexture(Skin).Width, CAllTexture.GetTexture(Skin).Height)
        {
            _ListeTypeObj.Add(TypeObjet.CREDIT);
        }

        ~CCredit()
        {
        }

        public override void Deplacement()
        {
            _Y += _CstDepY;

            // Deletion waits until the whole sprite has left the top edge.
            if(Bottom < 0)
                DeleteWithoutRemove();
        }
        public override void Collision(CObjet Objet)
        {
            if (Objet == null)
                return;
            if (!Objet.ListeTypeObj.Contains(TypeObjet.BALLE))
                return;
            _Y -= 5;
        }
    }
}
