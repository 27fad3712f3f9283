using System;

namespace Jeu.Util
{
    class CUtilRotation
    {
        /// <summary>
        /// Radians in one degree.
        /// </summary>
        public const double RADIAN = Math.PI / 180;
    }
}
