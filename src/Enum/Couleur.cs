/*
 * Three colours, numbered from zero with BLEU as the default.
 */
namespace Jeu.Enum
{
    public enum Couleur
    {
        BLEU = 0,
        VERT = 1,
        ROUGE = 2
    }
}
