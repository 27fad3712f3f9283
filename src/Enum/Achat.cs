/*
 * Kinds of purchase, with NO_ACHAT meaning no purchase chosen.
 */
namespace Jeu.Enum
{
    public enum Achat
    {
        NO_ACHAT = 0,
        VITESSE = 1,
        VITESSE_TIR = 2,
        PVMAX = 3,
        ENERGIEMAX = 4,
        PV = 5,
        ENERGIE = 6,
        ARME1 = 7,
        ARME2 = 8,
        ARME3 = 9
    }
}
