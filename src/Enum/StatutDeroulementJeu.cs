/*
 * States of the game's scripted sequence; actions pass one to their base class, as CActionAttente
 * passes SLEEP, and the display checks MODE_ACHAT, FENETRE_MISSION and UN_JOUEUR_MORT to choose
 * what to draw and which keys to accept.
 */
namespace Jeu.Enum
{
    public enum StatutDeroulementJeu
    {
        NO_STATUT = 0,
	    INSERTION_ENNEMI = 1,
	    SLEEP = 2,
	    ACTION_ATTENTE_FRAME_MENU_ACHAT = 3,
	    ACTION_ATTENTE_SELECTION_MENU_ACHAT = 4,
	    ACTION_ATTENTE_ACTION_MENU_ACHAT = 5,
	    ACTION_ATTENTE_ALL_CONTENEUR_DETRUIT = 6,
	    MODE_ACHAT = 7,
	    FENETRE_MISSION = 8,
	    NIVEAU_DEBUT = 9,
	    NIVEAU_TERMINE = 10,
	    JEU_DEBUT = 11,
	    JEU_TERMINE = 12,
        /// <summary>
        /// Values from here on are numbered explicitly, continuing the sequence.
        /// </summary>
        ATTENTE_CONFIRMATION_QUITTER = 13,
        ATTENTE_MORT_ALL_ENNEMI = 14,
        UN_JOUEUR_MORT = 15,
        BULLE_TEXTE = 16,
        ACTION_MULTIPLE = 17,
        ACTION_SUCCESSIVE = 18,
        ACTION_CHANGE_MENU_ACHAT = 19,
        ACTION_CHOIX = 20,
        ACTION_ADD_INDICATEUR_POSITION = 21,
        ACTION_DELETE_INDICATEUR_POSITION = 22
    }
}
