using System.Drawing;

namespace Jeu.Affiche
{
    /// <summary>
    /// Where the back buffer lands on the screen.
    /// </summary>
    class CEffect
    {
        private static Rectangle _Rectangle;

        public static void InitEffect()
        {
            _Rectangle = new Rectangle(0, 0, CAffiche._screenWidth, CAffiche._screenHeight);
        }

        public static Rectangle GetRectangle()
        {
            return _Rectangle;
        }
    }
}
