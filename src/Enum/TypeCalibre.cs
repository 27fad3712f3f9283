/*
 * Names two calibres; NO_TYPE is zero, the default of any value that is never set.
 */
namespace Jeu.Enum
{
    public enum TypeCalibre
    {
        NO_TYPE = 0,
        GROS_CALIBRE,
        PETIT_CALIBRE
    }
}
