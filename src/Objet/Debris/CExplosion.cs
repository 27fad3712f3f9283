/*
 * Explosion debris built from the first explosion sprite and tagged EXPLOSION. The two-argument
 * constructor uses a vertical speed of 3.
 */
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Debris
{
    class CExplosion : CDebris
    {
        /// <summary>
        /// Texture enum value of the first explosion image, as an int.
        /// </summary>
        public const int CstFirstImg = (int)Texture._00_20_EXPLOSION_01;

        public CExplosion(double X, double Y)
            : this(X, Y, 3)
        {
        }

        public CExplosion(double X, double Y, double DepY)
            : base(CAllTexture.GetSprite(Texture._00_20_EXPLOSION_01), X, Y, 0, DepY, 20, false, false)
        {
            _ListeTypeObj.Add(TypeObjet.EXPLOSION);
        }
    }
}
