/*
 * Projectile for the boss special shot. It moves only vertically, since the horizontal speed
 * passed is 0, and is tagged BALLE_BOSS_SPECIAL_DESTROYERS.
 */
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Balle
{
    class CBalleBossSpecialDestroyers : CBalle
    {
        public CBalleBossSpecialDestroyers(double X, double Y, double DepY, double Degats, Possession PossessionObj)
            : base(X, Y, 0, DepY, Degats, PossessionObj, CAllTexture.GetSprite(Texture.BALLE_BOSS_SPECIAL_DESTROYERS))
        {
            _ListeTypeObj.Add(TypeObjet.BALLE_BOSS_SPECIAL_DESTROYERS);
        }
        
        #region Function

        public override void CollisionRayon()
        {
            // A ray hit deletes only an enemy-owned projectile; any other owner leaves it in
            // place.
            if (_PossessionObj != Possession.ENNEMI) return;
            Delete();
        }

        /// <summary>
        /// Collisions with other objects leave this projectile unchanged.
        /// </summary>
        public override void Collision(CObjet Objet)
        {
        }

        #endregion
    }
}
