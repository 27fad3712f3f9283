/*
 * Result of a click on the quit confirmation box: yes, no, or no action.
 */
namespace Jeu.Enum
{
    public enum StatutFenetreQuitterConfirmation
    {
        NO_ACTION = 0,
        OUI = 1,
        NON = 2
    }
}
