using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementDroiteBas : CMouvement
    {
        public const int DistanceFixe = 60;

        public CMouvementDroiteBas(double Distance)
            : base(0.78539816339744827899351027040197, Distance)
        {
            _Type = TypeMouvement.DROITE_BAS;
        }

        public CMouvementDroiteBas()
            : this(DistanceFixe){}

    }
}
