/*
 * Runs a player-owned probe ship that moves along its CTrack and, on each action, tries to fire
 * every weapon container it carries. Collisions with enemy bullets, meteors and enemy ships cost
 * it hit points equal to the other object's Degats, while bullets of its own owner are ignored.
 */
using System.Collections.Generic;
using Jeu.Enum;
using Jeu.Mouvement;
using Jeu.GestionTexture;
using Jeu.Objet.ConteneurArme;
using Jeu.Arme;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Objet.Balle;
using Jeu.Objet.Meteore;

namespace Jeu.Objet.Vaisseau.Joueur
{
    class CVaisseauAmiSonde : CVaisseau
    {
        public const int CstPVMaxNivMax = 10;
        public const int CstNivMaxPV = 10;
        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 4;
        public const int CstScore = 0;

        protected List<CConteneurArme> _VConteneurArme;
        protected CTrack _Track;

        public CVaisseauAmiSonde(CSprite Sprite, double X, double Y, int NivPV, int NivVitesse, List<CConteneurArme> VConteneurArme, CTrack Track)
            : base(Sprite, CstPVMaxNivMax, NivPV, CstNivMaxPV, CstVitesseNivMax, NivVitesse, CstNivMaxVitesse, CstScore, Possession.JOUEUR, X, Y, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUSONDE);
            // A null list becomes an empty one, so ActionObj and AddArme can iterate and add
            // without checks.
            if (VConteneurArme != null)
                _VConteneurArme = VConteneurArme;
            else
                _VConteneurArme = new List<CConteneurArme>();

            _Track = Track;
        }

        public override void Deplacement()
        {
            _Track.Move(this);
        }

        /// <summary>
        /// Returns the remaining hit points, so the damage this probe deals in a collision shrinks
        /// as it gets weaker.
        /// </summary>
        public double Degats
        {
            get { return _PV; }
        }

        public List<CConteneurArme> VConteneurArme
        {
            get { return _VConteneurArme; }
        }

        public virtual void AddArme(CArme Arme)
        {
            // New weapons are mounted at the top centre and aimed with the player's firing angle.
            VConteneurArme.Add(new CConteneurArme(this, CenterX, Top, AngleTir_VaisseauJoueur, Arme));
        }

        public override void Collision(CObjet Objet)
        {
            if (Objet == null)
                return;
            if (Objet.ListeTypeObj.Contains(TypeObjet.BALLE))
            {
                // Bullets that share this probe's owner pass through without damage.
                if (Objet.PossessionObj == _PossessionObj)
                    return;
                CBalle b = (CBalle)Objet;
                AddPV(-b.Degats);
            }
            else if (Objet.ListeTypeObj.Contains(TypeObjet.METEORE))
            {
                CMeteore m = (CMeteore)Objet;
                AddPV(-m.Degats);
            }
            else if (Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAUENNEMI))
            {
                CVaisseauEnnemi v = (CVaisseauEnnemi)Objet;
                AddPV(-v.Degats);
            }
        }

        public override void ActionObj()
        {
            base.ActionObj();
            foreach (CConteneurArme a in _VConteneurArme)
                a.EssayeTir();
        }
    }
}
