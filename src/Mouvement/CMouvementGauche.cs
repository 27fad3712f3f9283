/*
 * Movement step heading left (angle π) over a given distance, 60 when none is given, tagged
 * GAUCHE.
 */
using System;
using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CMouvementGauche:CMouvement
    {
        public CMouvementGauche(double Distance) : 
            base(Math.PI, Distance)
        {
            _Type = TypeMouvement.GAUCHE;
        }
        public CMouvementGauche()
            : this(DistanceFixe)
        {
        }

        public const int DistanceFixe=60;
    }
}
