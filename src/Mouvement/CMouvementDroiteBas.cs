/*
 * Movement step of type DROITE_BAS at angle π/4, over the given distance or 60 by default.
 */
using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementDroiteBas : CMouvement
    {
        public const int DistanceFixe = 60;

        public CMouvementDroiteBas(double Distance)
            : base(System.Math.PI / 4, Distance)
        {
            _Type = TypeMouvement.DROITE_BAS;
        }

        public CMouvementDroiteBas()
            : this(DistanceFixe){}

    }
}
