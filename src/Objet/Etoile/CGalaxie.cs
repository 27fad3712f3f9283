/*
 * A background star that picks a weighted random galaxy texture from the GALAXIE_01 to GALAXIE_03
 * range, tags itself as GALAXIE, and divides the inherited _CstDepY by 5.
 */
using System;
using Jeu.GestionTexture;
using Microsoft.DirectX.DirectDraw;

namespace Jeu.Objet.Etoile
{
    class CGalaxie : CEtoile
    {
        public CGalaxie()
            : base(GetSpriteGalaxie())
        {
            _ListeTypeObj.Add(Enum.TypeObjet.GALAXIE);

            _CstDepY /= 5;
            
        }

        private static CSprite GetSpriteGalaxie()
        {
            return new CSprite(CAllTexture.GetTextureRandomAvecPoid(Enum.Texture.GALAXIE_01, Enum.Texture.GALAXIE_03));
        }
    }
}
