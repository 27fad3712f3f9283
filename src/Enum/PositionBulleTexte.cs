/*
 * Vertical placement of a text bubble, with zero meaning unset.
 */
namespace Jeu.Enum
{
    public enum PositionBulleTexte
    {
        NO_POSITION = 0,
        TOP = 1,
        CENTER = 2,
        BOTTOM = 3
    }
}
