using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Etoile
{
    /// <summary>
    /// Background decor falling from a random place above the screen, at _CstDepY pixels a tick.
    /// </summary>
    abstract class CEtoile : CObjet
    {
        protected double _CstDepY = 6;

        public CEtoile(CSprite Sprite)
            : base(Possession.NOBODY, Sprite, CJeu.rnd.Next(0, CJeu.ScreenWidth - Sprite.Texture.Width), -Sprite.Texture.Height, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.DECOR);
        }

        public override void Deplacement()
        {
            _Y += _CstDepY;
            if (Top > CJeu.ScreenHeight)
                DeleteWithoutRemove();
        }
    }
}
