/*
 * Progress of one action, from start through running to finished.
 */
namespace Jeu.Enum
{
    public enum StatutDeroulementAction
    {
        NO_STATUT = 0,
        ACTION_DEBUT = 1,
        ACTION_EN_COUR = 2,
        ACTION_TERMINE = 3
    }
}
