/*
 * Large star whose texture is drawn from the three ETOILE_GROSSE textures with a weighting toward
 * the first; it also halves the inherited _CstDepY.
 */
using System;
using Jeu.GestionTexture;

namespace Jeu.Objet.Etoile
{
	class CEtoileGrosse : CEtoile
    {

        public CEtoileGrosse()
            : base(GetSpriteEtoileGrosse())
        {
            _ListeTypeObj.Add(Enum.TypeObjet.ETOILE_GROSSE);
            _CstDepY /= 2;
        }

        /**
         * choix de la skin de l'objet
         */
        private static CSprite GetSpriteEtoileGrosse()
        {
            return new CSprite(CAllTexture.GetTextureRandomAvecPoid(Enum.Texture.ETOILE_GROSSE_01, Enum.Texture.ETOILE_GROSSE_03));
        }
    }
}
