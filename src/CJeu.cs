using System;
using System.Collections.Generic;
using Jeu.Enum;
using Jeu.Objet.Etoile;
using Jeu.Affiche.IndicateurPosition;
using Jeu.Deroulement;

namespace Jeu
{
    /// <summary>
    /// The running game: player, objects, bubbles, indicators, the level sequencer and the
    /// game's state flags. One tick moves the game on by 1000 / CstRafraichissement ms.
    /// </summary>
    class CJeu
    {
        /// <summary>
        /// Updates per second.
        /// </summary>
        public const int CstRafraichissement = 30;
        /// <summary>
        /// The playfield: the 800 x 600 screen less the side menu and the right border.
        /// </summary>
        public const int ScreenWidth = 600;
        public const int ScreenHeight = 600;
        public static Random rnd = new Random();

        private static CJeu _JeuEnCour;

        protected CJoueur _Joueur;
        protected CTabObj _TabObj;
        protected CTabBulleTexte _TabBulleTexte;
        protected List<CAfficheIndicateurPosition> _ListeIndicateurPosition;
        protected CDeroulementJeu _DeroulementJeu;
        protected int _Cmd;
        protected long _Time;
        protected bool _IsModeAchat;
        protected bool _IsInPause;
        protected bool _IsInAttenteConfirmationQuitter;
        protected bool _IsGameOver;
        protected bool _Ultimate_1;
        protected bool _Dieu;

        /// <summary>
        /// The player comes first: the levels built by the sequencer read him.
        /// </summary>
        public CJeu(CJoueur Joueur)
        {
            _JeuEnCour = this;
            _Joueur = Joueur;
            _TabObj = new CTabObj();
            _ListeIndicateurPosition = new List<CAfficheIndicateurPosition>();
            _TabObj.AddObj(_Joueur.Vaisseau);
            _DeroulementJeu = new CDeroulementJeu();
        }

        public static CJeu JeuEnCour
        {
            get { return _JeuEnCour; }
        }

        public CJoueur Joueur
        {
            get { return _Joueur; }
        }

        public CTabObj TabObj
        {
            get { return _TabObj; }
        }

        public CTabBulleTexte TabBulleTexte
        {
            get { return _TabBulleTexte; }
            set { _TabBulleTexte = value; }
        }

        public List<CAfficheIndicateurPosition> ListeIndicateurPosition
        {
            get { return _ListeIndicateurPosition; }
        }

        public CDeroulementJeu DeroulementJeu
        {
            get { return _DeroulementJeu; }
        }

        public int Cmd
        {
            get { return _Cmd; }
            set { _Cmd = value; }
        }

        public StatutDeroulementJeu StatutJeu
        {
            get { return _IsModeAchat ? StatutDeroulementJeu.MODE_ACHAT : _DeroulementJeu.Statut; }
        }

        public bool IsModeAchat
        {
            get { return _IsModeAchat; }
            set { _IsModeAchat = value; }
        }

        public bool IsInPause
        {
            get { return _IsInPause; }
        }

        public void SetPause(bool Pause)
        {
            _IsInPause = Pause;
        }

        public bool IsInAttenteConfirmationQuitter
        {
            get { return _IsInAttenteConfirmationQuitter; }
        }

        public void SetAttenteConfirmationQuitter(bool Attente)
        {
            _IsInAttenteConfirmationQuitter = Attente;
        }

        public void QuitGame()
        {
            _IsGameOver = true;
        }

        public bool IsGameOver
        {
            get { return _IsGameOver; }
        }

        public bool Ultimate_1
        {
            get { return _Ultimate_1; }
        }

        public bool Dieu
        {
            get { return _Dieu; }
            set { _Dieu = value; }
        }

        /// <summary>
        /// Game time in milliseconds, from 0 at the start of the game.
        /// </summary>
        public long GetTime()
        {
            return _Time;
        }

        /// <summary>
        /// Starts the beam when the ship holds its energy cost, and takes that energy.
        /// </summary>
        public void InitUltimate()
        {
            if (_Ultimate_1 || _Joueur.Vaisseau.Energie < CRayon.GetCoutEnergie())
                return;
            _Joueur.Vaisseau.AddEnergie(-CRayon.GetCoutEnergie());
            _Ultimate_1 = true;
        }

        public void CloseUltimate()
        {
            _Ultimate_1 = false;
        }

        /// <summary>
        /// One tick: game time, one step of the levels, the background decor, then the objects.
        /// </summary>
        public bool RafraichissementJeu2()
        {
            _Time += 1000 / CstRafraichissement;
            _DeroulementJeu.Deroulement();
            AddDecor();
            _TabObj.RafraichissementObj();
            return _IsGameOver;
        }

        public bool RafraichissementJeu()
        {
            return RafraichissementJeu2();
        }

        /// <summary>
        /// Stars fall often, galaxies and planets seldom.
        /// </summary>
        private void AddDecor()
        {
            double Tirage = rnd.NextDouble();
            if (Tirage < 0.001)
                _TabObj.AddObj(new CPlanete());
            else if (Tirage < 0.002)
                _TabObj.AddObj(new CGalaxie());
            else if (Tirage < 0.05)
                _TabObj.AddObj(new CEtoileGrosse());
            else if (Tirage < 0.15)
                _TabObj.AddObj(new CEtoileMoyenne());
        }
    }
}
