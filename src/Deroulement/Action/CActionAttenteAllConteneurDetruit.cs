/*
 * Game-flow step that reports ACTION_EN_COUR as long as the player's inventory passes
 * ContientAssezObjet for a one-element container, and ACTION_TERMINE once it does not.
 */
using System;
using Jeu.Enum;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Deroulement.Action
{
    class CActionAttenteAllConteneurDetruit : CAction 
    {
        public CActionAttenteAllConteneurDetruit()
            : base(StatutDeroulementJeu.ACTION_ATTENTE_ALL_CONTENEUR_DETRUIT, TypeAction.ATTENTE_ALL_CONTENEUR_DETRUIT)
        {
        }
        public override StatutDeroulementAction Deroulement()
        {
            if (CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezObjet(new CObjetInventaireConteneur(1))) return StatutDeroulementAction.ACTION_EN_COUR;
            return StatutDeroulementAction.ACTION_TERMINE;
        }

    }
}
