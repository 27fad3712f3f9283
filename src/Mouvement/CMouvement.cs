using System;
using System.Drawing;
using Jeu.Enum;

namespace Jeu.Mouvement
{
    /// <summary>
    /// One step of a track: a straight move over Distance along Angle (radians, Y grows
    /// downward), unless a subclass sets another Type.
    /// </summary>
    class CMouvement
    {
        protected TypeMouvement _Type;
        protected double _Angle;
        protected double _Distance;

        public CMouvement()
        {
            _Type = TypeMouvement.NO_MOUVEMENT;
        }

        public CMouvement(double Angle, double Distance)
            : this()
        {
            _Angle = Angle;
            _Distance = Distance;
        }

        public TypeMouvement Type
        {
            get { return _Type; }
        }

        public double Angle
        {
            get { return _Angle; }
        }

        public double Distance
        {
            get { return _Distance; }
        }

        /// <summary>
        /// Aims from Depart to Arrive, over the distance between them.
        /// </summary>
        protected void SetAngleFromPoint(PointF Depart, PointF Arrive)
        {
            _Angle = Math.Atan2(Arrive.Y - Depart.Y, Arrive.X - Depart.X);
            _Distance = Math.Sqrt(Math.Pow(Arrive.X - Depart.X, 2) + Math.Pow(Arrive.Y - Depart.Y, 2));
        }
    }
}
