/*
 * Names the kinds of in-game object, with NO_TYPE at zero and SIZE closing the list.
 */
using System;
namespace Jeu.Enum
{
    public enum TypeObjet
    {
        NO_TYPE = 0,
        VAISSEAUJOUEUR,
        FEU_REACTEUR,
        BOSS_EYES,
        BOSS_DESTROYERS,
        BOSS_FINAL,
        /// <summary>
        /// Several families list their specific kinds first and the general member last, for
        /// example BOSS_EYES to BOSS_FINAL then BOSS, or METEORE_GROS to METEORE_PETIT then
        /// METEORE.
        /// </summary>
        BOSS,
        VAISSEAUSONDE,
        VAISSEAUENNEMI_BALL,
        VAISSEAUENNEMI_PETIT_PAIN,
        VAISSEAUENNEMI_RAZOR,
        VAISSEAUENNEMI_SHOOTER,
        VAISSEAUENNEMI_DESTROYER,
        VAISSEAUENNEMI_EYE,
        VAISSEAUENNEMI,
        VAISSEAU,
        CREDIT,
        METEORE_GROS,
        METEORE_MOYEN,
        METEORE_PETIT,
        METEORE,
        BALLE_NUCLEAIRE,
        BALLE_TETE_CHERCHEUSE,
        BALLE_STANDARD_AVEC_VISEUR,
        BALLE_BOSS_SPECIAL_DESTROYERS,
        BALLE_STANDARD,
        BALLE,
        CONTENEUR,
        DEBRIS_VAISSEAU,
        DEBRIS_BALLE,
        EXPLOSION,
        DEBRIS,
        PLANETE,
        ETOILE_GROSSE,
        ETOILE_MOYENNE,
        ETOILE_PETITE,
        GALAXIE,
        DECOR,
        /// <summary>
        /// SIZE equals 38, the count of members declared before it, and adding a member above it
        /// raises that number.
        /// </summary>
        SIZE
    }
}
