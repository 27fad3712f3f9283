/*
 * Owner of an object: nobody, the player or an enemy.
 */
namespace Jeu.Enum
{
    public enum Possession
    {
        NOBODY = 0,
        JOUEUR = 1,
        ENNEMI = 2
    }
}
