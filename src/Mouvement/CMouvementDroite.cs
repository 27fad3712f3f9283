using Jeu.Enum;

namespace Jeu.Mouvement
{
    /// <summary>
    /// Mouvement en ligne droite
    /// </summary>
    class CMouvementDroite : CMouvement
    {
        /// <summary>
        /// Distance in pixels used by the parameterless constructor.
        /// </summary>
        public const int DistanceFixe = 60;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="Distance">Distance de déplacement en pixel.</param>
        public CMouvementDroite(double Distance)
            : base(0, Distance)
        {
            _Type = TypeMouvement.DROITE;
        }

        /// <summary>
        /// Constructeur d'un mouvement en avant avec la distance définie dans la constante DistanceFixe.
        /// </summary>
        public CMouvementDroite()
            : this(DistanceFixe)
        { }
    }
}
