/*
 * Movement whose base receives -45 scaled by CUtilRotation.RADIAN; the parameterless form uses
 * distance 60, and both tag the type DROITE_HAUT.
 */
using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementDroiteHaut : CMouvement
    {
        public const int DistanceFixe = 60;

        public CMouvementDroiteHaut(double Distance)
            : base(-45*Util.CUtilRotation.RADIAN, Distance)
        {
            _Type = TypeMouvement.DROITE_HAUT;
        }

        public CMouvementDroiteHaut()
            : this(DistanceFixe)
        {
        }
    }
}
