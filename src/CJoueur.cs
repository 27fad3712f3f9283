/*
 * Holds one player's name, colour, score, inventory and ship, and turns a bitmask of commands into
 * actions on that ship and on the running game. The constructor builds the ship in the player's
 * colour and stocks a starting inventory. Upgrade methods forward to the ship or to one of its
 * weapon slots and pass back that call's bool result. EffectueCmd is the per-command entry point
 * and ends with movement.
 */
using Jeu.Objet;
using Jeu.Arme.PetitCalibre;
using Jeu.Arme.GrosCalibre;
using System.Drawing;
using Jeu.Enum;
using Jeu.Inventaire;
using Jeu.Inventaire.Objet.Arme;
using Jeu.Objet.Vaisseau.Joueur;

namespace Jeu
{
    class CJoueur
    {
        protected string _NomJoueur;
        protected Couleur _Couleur;
        protected long _Score;
        protected CInventaire _Inventaire;
        protected CVaisseauJoueur _Vaisseau;

        public CJoueur(string NomJoueur,Couleur Couleur) 
        {
            this._NomJoueur = NomJoueur;
            this._Score = 0;
            this._Couleur = Couleur;
            this._Vaisseau = new CVaisseauJoueur(_Couleur);
            this._Inventaire = new CInventaire();
            // The starting inventory holds two standard weapons and one nuclear weapon, each built
            // with the player as owner and 1 as the level argument, plus a container built with
            // 100.
            this._Inventaire.AddObjet(new CObjetInventaireArmeStandard(new CArmeStandard(Possession.JOUEUR, 1)));
            this._Inventaire.AddObjet(new CObjetInventaireArmeStandard(new CArmeStandard(Possession.JOUEUR, 1)));
            this._Inventaire.AddObjet(new CObjetInventaireArmeNucleaire(new CArmeNucleaire(Possession.JOUEUR, 1)));
            this._Inventaire.AddObjet(new Jeu.Inventaire.Objet.Ressource.CObjetInventaireConteneur(100));
        }

        ~CJoueur() 
        {
        }

        public string NomJoueur
        {
            get
            {
                return this._NomJoueur;
            }
        }

        public Couleur Skin
        {
            get
            {
                return this._Couleur;
            }
        }

        public long Score
        {
            get
            {
                return this._Score;
            }
        }

        public CInventaire Inventaire
        {
            get
            {
                return this._Inventaire;
            }
        }

        /// <summary>
        /// The upgrade and command methods read _Vaisseau on every call, so after this setter runs
        /// they act on the new ship.
        /// </summary>
        public CVaisseauJoueur Vaisseau
        {
            get
            {
                return this._Vaisseau;
            }
            set
            {
                this._Vaisseau = value;
            }
        }

        
        /// <summary>
        /// Point is added as is, so a negative value lowers the score.
        /// </summary>
        public void AddScore(int Point)
        {
            this._Score += Point;
        }

        public bool AddNivVitesse()
        {
            return this._Vaisseau.NivVitesseSuivant();
        }

        public bool AddNivPV()
        {
            return this._Vaisseau.NivPVSuivant();
        }

        public bool AddNivEnergie()
        {
            return this._Vaisseau.NivEnergieSuivant();
        }

        public bool AddNivVitTirArmePrincipale()
        {
            // An empty weapon slot counts as a failed upgrade and returns false instead of calling
            // through a null weapon; the two methods below follow the same rule.
            if (this._Vaisseau.ConteneurArmePrincipal.Arme == null)
                return false;
            return this._Vaisseau.ConteneurArmePrincipal.Arme.NivVitesseTirSuivant();
        }

        public bool AddNivVitTirArmeSecondaireGauche()
        {
            if (this._Vaisseau.ConteneurArmeSecondaireGauche.Arme == null)
                return false;
            return this._Vaisseau.ConteneurArmeSecondaireGauche.Arme.NivVitesseTirSuivant();
        }

        public bool AddNivVitTirArmeSecondaireDroite()
        {
            if (this._Vaisseau.ConteneurArmeSecondaireDroite.Arme == null)
                return false;
            return this._Vaisseau.ConteneurArmeSecondaireDroite.Arme.NivVitesseTirSuivant();
        }

        private void Shoot()
        {
            this._Vaisseau.Shoot();
        }

        private void Move(int DepX, int DepY)
        {
            // A zero vector returns here, leaving IsWaitingMove and the ship's previous DepX and
            // DepY untouched, so an idle command never queues a move.
            if (DepX == 0 && DepY == 0)
                return;
            this._Vaisseau.DepX = DepX;
            this._Vaisseau.DepY = DepY;
            this._Vaisseau.IsWaitingMove = true;
        }

        private void Move(int Cmd)
        {
            int DepX = 0;
            int DepY = 0;
            // When both commands of a pair are set, up and left win, so MOVE_LEFT | MOVE_UP gives
            // DepX -1, DepY -1.
            if ((Cmd & (int)Commande.MOVE_UP) != 0) DepY = -1; else if ((Cmd & (int)Commande.MOVE_DOWN) != 0) DepY = +1;
            if ((Cmd & (int)Commande.MOVE_LEFT) != 0) DepX = -1; else if ((Cmd & (int)Commande.MOVE_RIGHT) != 0) DepX = +1;
            // Each axis ends up as -1, 0 or +1; for example, MOVE_RIGHT alone gives DepX +1 and
            // DepY 0, which passes the zero check and flags a move.
            this.Move(DepX, DepY);
        }


        public void EffectueCmd(int Cmd)
        {
            // While the game reports the player dead, the whole command is dropped, including the
            // ultimate, shoot and god-mode bits.
            if (CJeu.JeuEnCour.DeroulementJeu.JoueurMort) return;
            // Movement is applied last. Dieu is only ever set to true here.
            if ((Cmd & (int)Commande.ULTIMATE) != 0) CJeu.JeuEnCour.InitUltimate();
            if ((Cmd & (int)Commande.SHOOT) != 0) this.Shoot();
            if ((Cmd & (int)Commande.DIEU) != 0) CJeu.JeuEnCour.Dieu = true;

            this.Move(Cmd);
        }
    }
}
