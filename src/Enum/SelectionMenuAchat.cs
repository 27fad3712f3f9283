/*
 * Selection kind in the purchase menu, zero meaning nothing selected.
 */
namespace Jeu.Enum
{
    public enum SelectionMenuAchat
    {
        NO_SELECTION = 0,
        ARME_STANDARD = 1,
        CONTENEUR = 2
    }
}
