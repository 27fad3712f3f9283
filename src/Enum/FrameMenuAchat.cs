/*
 * Frames of the purchase menu; each of the three weapon slots has a selected and an unselected
 * entry, and zero means no frame.
 */
namespace Jeu.Enum
{
    public enum FrameMenuAchat
    {
        NO_FRAME = 0,
        ARME_PRINCIPALE_SELECTION = 1,
        ARME_PRINCIPALE_NON_SELECTION = 2,
        ARME_SECONDAIRE_GAUCHE_SELECTION = 3,
        ARME_SECONDAIRE_GAUCHE_NON_SELECTION = 4,
        ARME_SECONDAIRE_DROITE_SELECTION = 5,
        ARME_SECONDAIRE_DROITE_NON_SELECTION = 6,
        BLINDAGE = 7,
        CHANTIER = 8,
        ENERGIE = 9,
        PLAN_VAISSEAU = 10,
        REACTEUR = 11,
        RESSOURCE = 12
    }
}
