/*
 * Shows a text bubble until the player validates or, after SetTpsAttente, until a wait time runs
 * out. The constructor replaces {J1} in title and text with the player's name. The first
 * Deroulement call adds the bubble to the game's bubble table. A later call removes it and reports
 * finished.
 */
using System;

using Jeu.Objet;
using Jeu.Affiche.BulleTexte;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    class CActionBulleTexte : CAction
    {
        private CAfficheBulleTexte _BulleTexte;
        private string _Titre;
        private string _Texte;
        private CObjet _Possesseur;
        private PositionBulleTexte _Position;
        private bool _IsQuit;
        private bool _IsFirst;
        private int _TpsAttente;
        private int _TpsEcoule;
        private bool _AttenteInfini;

        public CActionBulleTexte(string Titre, string Texte, CObjet Possesseur)
            : base(StatutDeroulementJeu.BULLE_TEXTE, TypeAction.BULLE_TEXTE)
        {
            // A null Titre or Texte throws here.
            _Titre = Titre.Replace("{J1}", CJeu.JeuEnCour.Joueur.NomJoueur);
            _Texte = Texte.Replace("{J1}", CJeu.JeuEnCour.Joueur.NomJoueur);
            _Possesseur = Possesseur;
            _IsQuit = false;
            _IsFirst = true;
            _TpsEcoule = 0;
            _AttenteInfini = true;
            _Position = PositionBulleTexte.NO_POSITION;
        }
        public CActionBulleTexte(string Titre, string Texte, PositionBulleTexte Position)
            : this(Titre, Texte, null)
        {
            _Position = Position;
        }
        
        /// <summary>
        /// Without this call the bubble waits only for VALIDATION.
        /// </summary>
        public void SetTpsAttente(int Tps)
        {
            _TpsAttente = Tps;
            _AttenteInfini = false;
        }

        public override Jeu.Enum.StatutDeroulementAction Deroulement()
        {
            // Each call counts as one frame of 1000 / CstRafraichissement milliseconds, using
            // integer division; at 50 refreshes this adds 20, so a 3000 ms wait ends on the 150th
            // call.
            _TpsEcoule += 1000 / CJeu.CstRafraichissement;

            if (!_AttenteInfini)
            {
                // The timeout is tested before the bubble is created, so a wait no longer than one
                // frame's increment finishes on the first call, while _BulleTexte is still null.
                if (_TpsEcoule >= _TpsAttente)
                {
                    CJeu.JeuEnCour.TabBulleTexte.RemoveObj(_BulleTexte);
                    return StatutDeroulementAction.ACTION_TERMINE;
                }
            }

            if (_IsQuit)
            {
                CJeu.JeuEnCour.TabBulleTexte.RemoveObj(_BulleTexte);
                return StatutDeroulementAction.ACTION_TERMINE;
            }

            // The bubble is created on the first run, not in the constructor, so it appears only
            // when this action is reached.
            if (_IsFirst)
            {
                _IsFirst = false;

                // An owner takes precedence; the position constructor passes a null owner so the
                // position is used.
                if (_Possesseur != null)
                    _BulleTexte = CJeu.JeuEnCour.TabBulleTexte.AddBulleTexte(_Titre, _Texte, _Possesseur);
                else
                    _BulleTexte = CJeu.JeuEnCour.TabBulleTexte.AddBulleTexte(_Titre, _Texte, _Position);
            }

            return StatutDeroulementAction.ACTION_EN_COUR;
        }

        public override void Cmd(Commande cmd)
        {
            base.Cmd(cmd);
            // Every command reaches the base; only VALIDATION sets the quit flag, which takes
            // effect on the next Deroulement call.
            if (cmd != Commande.VALIDATION)
                return;
            _IsQuit = true;
        }
    }
}
