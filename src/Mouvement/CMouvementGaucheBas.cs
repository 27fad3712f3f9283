using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementGaucheBas : CMouvement
    {
        public const int DistanceFixe = 60;

        public CMouvementGaucheBas(double Distance)
            : base(2.35619449019234492885483862553, Distance)
        {
            _Type = TypeMouvement.GAUCHE_BAS;
        }

        public CMouvementGaucheBas()
            : this(DistanceFixe) { }
    }
}
