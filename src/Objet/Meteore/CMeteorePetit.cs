/*
 * Builds the smallest meteor centred at the given point, flying in a random direction, with its
 * own sprite on a texture drawn by CAllTexture.GetTextureRandom from the small-meteor range.
 */
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Meteore
{
    /// <summary>
    /// The smallest meteor; it does not split.
    /// </summary>
    class CMeteorePetit : CMeteore
    {
        public CMeteorePetit(double X, double Y)
            : base(CMeteorePetit.GetSpriteMeteorePetit(), X, Y)
        {
            _ListeTypeObj.Add(TypeObjet.METEORE_PETIT);
        }

        private static CSprite GetSpriteMeteorePetit()
        {
            return new CSprite(CAllTexture.GetTextureRandom(Texture.METEORE_PETIT_01, Texture.METEORE_PETIT_05));
        }
    }
}
