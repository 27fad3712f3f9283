/*
 * Player commands as power-of-two flags, so several fit in one int; the display ORs pressed keys
 * into Cmd and tests each with &.
 */
namespace Jeu.Enum
{
    public enum Commande
    {
        NO_COMMANDE = 0,
        QUIT = 1,
        PAUSE = 2,
        SHOOT = 4,
        MOVE_LEFT = 8,
        MOVE_RIGHT = 16,
        MOVE_UP = 32,
        MOVE_DOWN = 64,
        ARME1 = 128,
        ARME2 = 256,
        ARME3 = 512,
        AFFICHE = 1024,
        AFFICHE_ACHAT = 2048,
        ULTIMATE = 4096,
        ACHAT_0 = 8192,
        DIEU = 16384,
        ARGENT = 32768,
        VALIDATION = 65536
    }
}
