/*
 * Builds the player's ship horizontally centred, 20 pixels above the bottom edge, with PV, speed
 * and energy all at level 1 and three empty upward-aimed weapon mounts. Callers set DepX, DepY and
 * IsWaitingMove, and the next Deplacement carries out that request once, keeping the ship on
 * screen. Shoot asks all three mounts to fire. Collision turns hits from enemy bullets, meteors
 * and enemy ships into lost PV unless the game's Dieu flag is set.
 */
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Balle;
using Jeu.Objet.Meteore;
using Jeu.Objet.ConteneurArme;
using Jeu.Objet.Vaisseau.Ennemi;

namespace Jeu.Objet.Vaisseau.Joueur
{
    /// <summary>
    /// The player's ship: it moves within the playfield, fires its three mounts and holds the
    /// energy the beam and the shop use. It is built before the game exists.
    /// </summary>
    class CVaisseauJoueur : CVaisseau
    {
        public const int CstPVMaxNivMax = 100;
        /// <summary>
        /// At level 1 of 10, maximum PV is 100 * 0.1 = 10, growing by 10 per level.
        /// </summary>
        public const int CstNivMaxPV = 10;
        /// <summary>
        /// At level 1 of 4, speed is 16 * 1/4 = 4 pixels per step, growing by 4 per level.
        /// </summary>
        public const double CstVitesseNivMax = 16;
        public const int CstNivMaxVitesse = 4;
        public const int CstEnergieMaxNivMax = 100;
        public const int CstNivMaxEnergie = 10;

        protected CConteneurArme _ConteneurArmePrincipal;
        protected CConteneurArme _ConteneurArmeSecondaireGauche;
        protected CConteneurArme _ConteneurArmeSecondaireDroite;
        /// <summary>
        /// Each unit of DepX or DepY moves the ship Vitesse pixels along that axis on the next
        /// requested step.
        /// </summary>
        protected int _DepX;
        protected int _DepY;
        protected bool _IsWaitingMove;
        protected int _Energie;
        protected int _NivEnergie;

        public CVaisseauJoueur(Couleur Skin)
            : this(CAllTexture.GetSprite(Skin == Couleur.VERT ? Texture.VAISSEAU_VERT : Texture.VAISSEAU_BLEU))
        {
        }

        private CVaisseauJoueur(CSprite Sprite)
            : base(Sprite, CstPVMaxNivMax, 1, CstNivMaxPV, CstVitesseNivMax, 1, CstNivMaxVitesse, 0, Possession.JOUEUR,
            (CJeu.ScreenWidth - Sprite.Texture.Width) / 2, CJeu.ScreenHeight - Sprite.Texture.Height - 20, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUJOUEUR);
            _NivEnergie = 1;
            // Energy starts full; EnergieMax reads _NivEnergie, so that level is set on the line
            // before.
            _Energie = EnergieMax;
            // All three mounts start with a null weapon, so their EssayeTir does nothing until a
            // weapon is assigned through Arme.
            _ConteneurArmePrincipal = new CConteneurArme(this, CenterX, Top, AngleTir_VaisseauJoueur, null);
            _ConteneurArmeSecondaireGauche = new CConteneurArme(this, Left + Width / 4, Top, AngleTir_VaisseauJoueur, null);
            _ConteneurArmeSecondaireDroite = new CConteneurArme(this, Right - Width / 4, Top, AngleTir_VaisseauJoueur, null);
        }

        public CConteneurArme ConteneurArmePrincipal
        {
            get { return _ConteneurArmePrincipal; }
        }

        public CConteneurArme ConteneurArmeSecondaireGauche
        {
            get { return _ConteneurArmeSecondaireGauche; }
        }

        public CConteneurArme ConteneurArmeSecondaireDroite
        {
            get { return _ConteneurArmeSecondaireDroite; }
        }

        public int DepX
        {
            get { return _DepX; }
            set { _DepX = value; }
        }

        public int DepY
        {
            get { return _DepY; }
            set { _DepY = value; }
        }

        public bool IsWaitingMove
        {
            get { return _IsWaitingMove; }
            set { _IsWaitingMove = value; }
        }

        public int Energie
        {
            get { return _Energie; }
        }

        public int EnergieMax
        {
            // All-integer maths with the multiplication first: level 1 gives 100 * 1 / 10 = 10,
            // and level 10 gives 100.
            get { return CstEnergieMaxNivMax * _NivEnergie / CstNivMaxEnergie; }
        }

        public int NivEnergie
        {
            get { return _NivEnergie; }
        }

        public int NivMaxEnergie
        {
            get { return CstNivMaxEnergie; }
        }

        /// <summary>
        /// Adds energy (negative to spend it) within 0 and EnergieMax.
        /// </summary>
        public void AddEnergie(int Energie)
        {
            _Energie += Energie;
            // Clamped: 8 energy plus 5 with a maximum of 10 ends at 10, and spending 15 from 8
            // ends at 0, so callers that need the full amount check Energie first.
            if (_Energie > EnergieMax) _Energie = EnergieMax;
            if (_Energie < 0) _Energie = 0;
        }

        public bool NivEnergieSuivant()
        {
            // A new level raises EnergieMax but leaves current energy where it was.
            if (_NivEnergie == CstNivMaxEnergie) return false;
            _NivEnergie++;
            return true;
        }

        public void Shoot()
        {
            _ConteneurArmePrincipal.EssayeTir();
            _ConteneurArmeSecondaireGauche.EssayeTir();
            _ConteneurArmeSecondaireDroite.EssayeTir();
        }

        /// <summary>
        /// One step in the asked direction at the ship's speed, kept within the playfield.
        /// </summary>
        public override void Deplacement()
        {
            if (!_IsWaitingMove)
                return;
            // Each request moves the ship once; clearing the flag means the caller has to set it
            // again for the next step.
            _IsWaitingMove = false;
            // At speed 4, DepX 1 and DepY -1 move the ship 4 px right and 4 px up, so a diagonal
            // step covers about 1.41 times the distance of a straight one.
            _X += _DepX * Vitesse;
            _Y += _DepY * Vitesse;
            // Clamping on all four edges keeps the whole sprite on screen; the Right and Bottom
            // setters move X and Y by the ship's size.
            if (_X < 0) _X = 0;
            if (_Y < 0) _Y = 0;
            if (Right > CJeu.ScreenWidth) Right = CJeu.ScreenWidth;
            if (Bottom > CJeu.ScreenHeight) Bottom = CJeu.ScreenHeight;
        }

        public override void Collision(CObjet Objet)
        {
            if (Objet == null || CJeu.JeuEnCour.Dieu)
                return;
            if (Objet.ListeTypeObj.Contains(TypeObjet.BALLE))
            {
                // Bullets from the player's own side do no damage.
                if (Objet.PossessionObj == _PossessionObj)
                    return;
                // The BALLE tag is what makes the cast to CBalle valid; only the three tags
                // handled here cost PV, and any other object is ignored.
                AddPV(-((CBalle)Objet).Degats);
            }
            else if (Objet.ListeTypeObj.Contains(TypeObjet.METEORE))
                AddPV(-((CMeteore)Objet).Degats);
            else if (Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAUENNEMI))
                AddPV(-((CVaisseauEnnemi)Objet).Degats);
        }
    }
}
