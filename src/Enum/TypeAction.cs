/*
 * Names the kinds of action; NO_TYPE is zero, so any field of this type that is never set holds
 * it.
 */
using System;
namespace Jeu.Enum
{
    public enum TypeAction
    {
        NO_TYPE = 0,
        /// <summary>
        /// Values count up from 1 here, so inserting a member renumbers every later one.
        /// </summary>
        SLEEP,
        INSERTION_OBJET,
        ATTENTE_MORT_OBJET,
        ATTENTE_FRAME_MENU_ACHAT,
        ATTENTE_SELECTION_MENU_ACHAT,
        ATTENTE_ACTION_MENU_ACHAT,
        ATTENTE_ALL_CONTENEUR_DETRUIT,
        FENETRE_MISSION,
        FENETRE_MODE_ACHAT,
        BULLE_TEXTE,
        MULTIPLE,
        SUCCESSIVE,
        CHANGE_MENU_ACHAT,
        CHOIX,
        ADD_INDICATEUR_POSITION,
        DELETE_INDICATEUR_POSITION,
    }
}
