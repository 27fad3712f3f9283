/*
 * Action chosen in the purchase menu, with zero meaning none.
 */
namespace Jeu.Enum
{
    public enum ActionMenuAchat
    {
        NO_ACTION = 0,
        DESTRUCTION = 1,
        CONSTRUCTION = 2
    }
}
