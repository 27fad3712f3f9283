/*
 * Keeps a ship's hit points, levels and score. Maximum PV and speed are not stored but computed on
 * every read as the level's share of the top-level value, so NivPVSuivant and NivVitesseSuivant
 * take effect at once. AddPV is the single path for both damage and healing: once it brings PV to
 * 0 it deletes the ship, whose Remove places an explosion at its centre, and returns the score to
 * the caller.
 */
using System;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Debris;

namespace Jeu.Objet.Vaisseau
{
    /// <summary>
    /// A ship: its hit points and speed come from its levels, as a weapon's rate does; at 0 PV it
    /// explodes and gives its score.
    /// </summary>
    abstract class CVaisseau : CObjet
    {
        protected double _PV;
        protected int _PVMaxNivMax;
        protected int _NivPV;
        protected int _NivMaxPV;
        protected double _VitesseNivMax;
        protected int _NivVitesse;
        protected int _NivMaxVitesse;
        protected int _Score;

        public CVaisseau(CSprite Sprite, int PVMaxNivMax, int NivPV, int NivMaxPV, double VitesseNivMax, int NivVitesse, int NivMaxVitesse, int Score, Possession PossessionObj, double X, double Y, int Width, int Height)
            : base(PossessionObj, Sprite, X, Y, Width, Height)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAU);
            _PVMaxNivMax = PVMaxNivMax;
            _NivMaxPV = NivMaxPV;
            // Levels are only capped from above, as a weapon's are.
            _NivPV = NivPV > NivMaxPV ? NivMaxPV : NivPV;
            _VitesseNivMax = VitesseNivMax;
            _NivMaxVitesse = NivMaxVitesse;
            _NivVitesse = NivVitesse > NivMaxVitesse ? NivMaxVitesse : NivVitesse;
            _Score = Score;
            // PV starts full; this reads PVMax, so the level fields above have to be set before
            // this line.
            _PV = PVMax;
        }

        public double PV
        {
            get { return _PV; }
        }

        public double PVMax
        {
            // The cast avoids integer division, which would give 0 for any level below the
            // maximum: PVMaxNivMax 100 at level 3 of 10 gives 100 * 0.3 = 30.
            get { return _PVMaxNivMax * (_NivPV / (double)_NivMaxPV); }
        }

        /// <summary>
        /// Pixels per tick.
        /// </summary>
        public double Vitesse
        {
            get { return _VitesseNivMax * (_NivVitesse / (double)_NivMaxVitesse); }
        }

        public int NivPV
        {
            get { return _NivPV; }
        }

        public int NivMaxPV
        {
            get { return _NivMaxPV; }
        }

        public int NivVitesse
        {
            get { return _NivVitesse; }
        }

        public int NivMaxVitesse
        {
            get { return _NivMaxVitesse; }
        }

        public double AngleTir_VaisseauEnnemi
        {
            get { return Math.PI / 2; }
        }

        public double AngleTir_VaisseauJoueur
        {
            get { return -Math.PI / 2; }
        }

        /// <summary>
        /// Adds PV (negative for damage) within 0 and PVMax; returns the ship's score when this
        /// destroys it, else 0.
        /// </summary>
        public virtual int AddPV(double PV)
        {
            // A ship that is already removed returns 0, so later hits in the same tick cannot
            // score it again.
            if (_IsRemove)
                return 0;
            // Clamped to [0, PVMax]: 30 PV taking 45 damage ends at 0, and healing stops at the
            // maximum.
            _PV = Math.Max(0, Math.Min(PVMax, _PV + PV));
            if (_PV > 0)
                return 0;
            Delete();
            return _Score;
        }

        public bool NivPVSuivant()
        {
            if (_NivPV == _NivMaxPV) return false;
            // Raising the level leaves current PV as it is; only the maximum, computed on read,
            // grows.
            _NivPV++;
            return true;
        }

        public bool NivVitesseSuivant()
        {
            if (_NivVitesse == _NivMaxVitesse) return false;
            _NivVitesse++;
            return true;
        }

        public override void Remove()
        {
            // Created at 0,0 and then centred, because where its top-left lands depends on the
            // explosion's own size.
            CExplosion Explosion = new CExplosion(0, 0);
            Explosion.SetCenter(CenterX, CenterY);
            CJeu.JeuEnCour.TabObj.AddObj(Explosion);
        }
    }
}
