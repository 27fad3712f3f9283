using System.Drawing;
using Jeu.Enum;

namespace Jeu.Mouvement
{
    /// <summary>
    /// Mouvement d'un point de départ vers un point d'arrivé.
    /// </summary>
    class CMouvementPoint : CMouvement
    {
        /// <summary>
        /// Point d'arrivé
        /// </summary>
        protected PointF _PointArrive;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="Arrive">Point d'arrivé</param>
        public CMouvementPoint(PointF Arrive)
        {
            // The angle is not set here; SetPointDepart must be called once the start position is
            // known, or the move has no direction.
            _Type = TypeMouvement.POINT;
            _PointArrive = Arrive;
        }

        /// <summary>
        /// définir le point de départ. Cette méthode fait un appel au SetAngleFromPoint de la classe CMouvement.
        /// </summary>
        /// <param name="Depart">Position de départ</param>
        public void SetPointDepart(PointF Depart)
        {
            // Only the direction is derived from Depart and the arrival point; the distance is
            // left to CMouvement.
            SetAngleFromPoint(Depart, _PointArrive);
        }
    }
}
