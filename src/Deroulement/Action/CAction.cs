/*
 * Base step of a level's script: it carries the game status to show while it runs and its action
 * type. It finishes at once unless overridden, and it handles the quit command in two presses.
 */
using System;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    class CAction
    {
        protected StatutDeroulementJeu _StatutJeu;
        private TypeAction _Type;

        public CAction(StatutDeroulementJeu Statut, TypeAction Type)
        {
            _StatutJeu = Statut;
            _Type = Type;
        }

        public StatutDeroulementJeu StatutJeu
        {
            get
            {
                return _StatutJeu;
            }
        }

        public TypeAction Type
        {
            get
            {
                return _Type;
            }
        }

        public virtual StatutDeroulementAction Deroulement()
        {
            return StatutDeroulementAction.ACTION_TERMINE;
        }

        /// <summary>
        /// The first QUIT sets the confirmation status here and the flag on the game; a second QUIT
        /// while that flag is still set ends the game.
        /// </summary>
        public virtual void Cmd(Commande cmd)
        {
            if (cmd == Commande.QUIT)
            {
                if (CJeu.JeuEnCour.IsInAttenteConfirmationQuitter)
                {
                    CJeu.JeuEnCour.QuitGame();
                }
                else
                {
                    _StatutJeu = StatutDeroulementJeu.ATTENTE_CONFIRMATION_QUITTER;
                    CJeu.JeuEnCour.SetAttenteConfirmationQuitter(true);
                }
            }
        }
    }
}
