/*
 * Names the weapon kinds; NO_ARME is zero, so a value that is never set means NO_ARME.
 */
namespace Jeu.Enum
{
    public enum TypeArme
    {
        NO_ARME = 0,
        STANDARD,
        STANDARD_VISEE,
        TETE_CHERCHEUSE,
        NUCLEAIRE,
        FRAGMENTATION,
        GENERATEUR_SONDE,
        GENERATEUR_ENNEMI
    }
}
