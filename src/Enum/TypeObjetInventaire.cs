/*
 * Names the inventory item kinds; NO_TYPE is zero, and the general RESSOURCE and ARME members come
 * before their specific kinds.
 */
namespace Jeu.Enum
{
    /// <summary>
    /// Énumerée des types des objets de l'inventaire du joueur.
    /// </summary>
    public enum TypeObjetInventaire
    {
        NO_TYPE = 0,
        RESSOURCE,
        RANDOM,
        CONTENEUR,
        DEUTERIUM,
        METAL,
        BATTERIE,
        PANNEAU_SOLAIRE,
        DIAMENT,
        SYSTEME_REFROIDISSEMENT,
        CATALYSEUR_ENERGIE,
        CAPTEUR_MOUVEMENT,
        MAXIUM,
        ARME,
        /// <summary>
        /// ARME_AUCUNE and the ARME_ kinds after it match TypeArme, which also has
        /// GENERATEUR_ENNEMI with no counterpart here.
        /// </summary>
        ARME_AUCUNE,
        ARME_STANDARD,
        ARME_STANDARD_VISEE,
        ARME_TETE_CHERCHEUSE,
        ARME_NUCLEAIRE,
        ARME_FRAGMENTATION,
        ARME_GENERATEUR_SONDE
    }
}
