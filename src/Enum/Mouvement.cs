/*
 * Movement patterns, with zero meaning none and STOP, KAMIKAZE and BOUCLE numbered explicitly.
 */
namespace Jeu.Enum
{
    public enum Mouvement
    {
        NO_MOUVEMENT = 0,
        STOP = 1,
        KAMIKAZE = 2,
        BOUCLE = 3,
        /// <summary>
        /// Unnumbered values continue from BOUCLE, so MOUVEMENT_01 is 4 and MOUVEMENT_15 is 18.
        /// </summary>
        MOUVEMENT_01,
        MOUVEMENT_02,
        MOUVEMENT_03,
        MOUVEMENT_04,
        MOUVEMENT_05,
        MOUVEMENT_06,
        MOUVEMENT_07,
        MOUVEMENT_08,
        MOUVEMENT_09,
        MOUVEMENT_10,
        MOUVEMENT_11,
        MOUVEMENT_12,
        MOUVEMENT_13,
        MOUVEMENT_14,
        MOUVEMENT_15
    }
}
