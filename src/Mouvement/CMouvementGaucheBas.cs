/*
 * Movement step of type GAUCHE_BAS at angle 3π/4, over the given distance or 60 by default.
 */
using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementGaucheBas : CMouvement
    {
        public const int DistanceFixe = 60;

        public CMouvementGaucheBas(double Distance)
            : base(System.Math.PI * 3 / 4, Distance)
        {
            _Type = TypeMouvement.GAUCHE_BAS;
        }

        public CMouvementGaucheBas()
            : this(DistanceFixe) { }
    }
}
