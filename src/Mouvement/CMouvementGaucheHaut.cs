/*
 * Movement with a fixed angle of -3π/4 radians, or -135°, tagged GAUCHE_HAUT; without an argument
 * the distance is 60.
 */
using System;
using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementGaucheHaut : CMouvement
    {
        public const int DistanceFixe = 60;
        public CMouvementGaucheHaut(double Distance)
            : base(-Math.PI * 3 / 4, Distance)
        {
            _Type = TypeMouvement.GAUCHE_HAUT;
        }
        public CMouvementGaucheHaut()
            : this(DistanceFixe)
        { }
    }
}
