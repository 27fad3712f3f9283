/*
 * Medium star object whose sprite is a weighted random pick among ETOILE_MOYENNE_01 to
 * ETOILE_MOYENNE_03. It moves at a third of the base vertical speed.
 */
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Etoile
{
    class CEtoileMoyenne : CEtoile
    {
        public CEtoileMoyenne()
            : base(CEtoileMoyenne.GetSpriteEtoileMoyenne())
        {
            _ListeTypeObj.Add(TypeObjet.ETOILE_MOYENNE);
            _CstDepY /= 3;
        }

        private static CSprite GetSpriteEtoileMoyenne()
        {
            return new CSprite(CAllTexture.GetTextureRandomAvecPoid(Texture.ETOILE_MOYENNE_01, Texture.ETOILE_MOYENNE_03));
        }
    }
}
