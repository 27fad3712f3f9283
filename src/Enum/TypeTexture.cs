/*
 * Names two texture kinds after NO_TYPE, the zero default.
 */
namespace Jeu.Enum
{
    public enum TypeTexture
    {
        NO_TYPE = 0,
        TEXTURE_STANDARD,
        TEXTURE_AVEC_MASQUE
    }
}
