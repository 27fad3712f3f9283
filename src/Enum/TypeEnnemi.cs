/*
 * Names four enemy kinds, numbered 1 to 4 after NO_ENNEMI at zero.
 */
namespace Jeu.Enum
{
    public enum TypeEnnemi
    {
        NO_ENNEMI = 0,
        ENNEMI_01,
        ENNEMI_02,
        ENNEMI_03,
        ENNEMI_04
    }
}
