/*
 * Base enemy ship: it follows its CTrack on each move and tries every weapon container on each
 * action tick. It loses PV to opposing bullets, meteors and probes, and is deleted outright on
 * contact with the player's ship. Ray hits and player bullets that remove PV add score to the
 * player and 0–3 energy to the player's ship. On removal it scatters _NbConteneur containers from
 * its centre.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Balle;
using Jeu.Objet.ConteneurArme;
using Jeu.Mouvement;
using Jeu.Arme;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    abstract class CVaisseauEnnemi : CVaisseau
    {
        public CVaisseauEnnemi(CSprite Sprite, double X, double Y, int PVMaxNivMax,
            int NivPV, int NivMaxPV, double VitesseNivMax, int NivVitesse, int NivMaxVitesse,
            int Score, int NbConteneur, List<CConteneurArme> VConteneurArme, CTrack Track)
            : base(Sprite, PVMaxNivMax, NivPV, NivMaxPV, VitesseNivMax, NivVitesse, NivMaxVitesse, Score,
                Possession.ENNEMI, X, Y, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI);
            _IsAffecterParRayon = true;
            // A null list is replaced by an empty one, so AddArme and ActionObj can always iterate
            // it.
            if (VConteneurArme != null)
                _VConteneurArme = VConteneurArme;
            else
                _VConteneurArme = new List<CConteneurArme>();
            _Track = Track;
            _NbConteneur = NbConteneur;
        }

        ~CVaisseauEnnemi()
        {
        }

        public double Degats
        {
            get
            {
                return _PV;
            }
        }

        public List<CConteneurArme> VConteneurArme
        {
            get
            {
                return _VConteneurArme;
            }
        }

        public int NbConteneur
        {
            get { return _NbConteneur; }
            set { _NbConteneur = value; }
        }

        public virtual void AddArme(CArme Arme)
        {
            VConteneurArme.Add(new CConteneurArme(this, CenterX, Bottom, AngleTir_VaisseauEnnemi, Arme));
        }

        public static CVaisseauEnnemi GetVaisseauEnnemi(int NivPV, int NivVit, CTrack Track)
        {
            // Next(0, 2) returns 0 or 1, so this picks DESTROYER or EYE, which follows it directly
            // in the enum.
            int vtype = (int)TypeObjet.VAISSEAUENNEMI_DESTROYER + CJeu.rnd.Next(0, 2);
            CVaisseauEnnemi vaisseau = null;
            switch ((TypeObjet)vtype)
            {
                case TypeObjet.VAISSEAUENNEMI_EYE:
                    vaisseau = new CVaisseauEnnemiEye(NivPV, NivVit, Track);
                    break;
                case TypeObjet.VAISSEAUENNEMI_DESTROYER:
                    vaisseau = new CVaisseauEnnemiDestroyer(NivPV, NivVit, Track);
                    break;
            }
            return vaisseau;
        }

        public override void Deplacement()
        {
            _Track.Move(this);
        }

        public override void CollisionRayon()
        {
            // The value AddPV returns is credited as score as it stands, without the dif > 0 check
            // the bullet branch uses, and energy is granted on every ray hit.
            int dif = AddPV(-CRayon.GetDegats());
            CJeu.JeuEnCour.Joueur.AddScore(dif);
            CJeu.JeuEnCour.Joueur.Vaisseau.AddEnergie(CJeu.rnd.Next(0, 4));
        }

        public override void Collision(CObjet Objet)
        {
            if (Objet == null)
                return;
            // Bullets of the same side pass through harmlessly; only player bullets with dif > 0
            // give score and energy, Next(0, 4) yielding 0 to 3.
            if (Objet.ListeTypeObj.Contains(TypeObjet.BALLE))
            {
                if (Objet.PossessionObj == _PossessionObj)
                    return;
                CBalle Balle = (CBalle)Objet;
                int dif = AddPV(-Balle.Degats);
                if (dif > 0)
                {
                    if (Balle.PossessionObj == Possession.JOUEUR)
                    {
                        CJeu.JeuEnCour.Joueur.AddScore(dif);
                        CJeu.JeuEnCour.Joueur.Vaisseau.AddEnergie(CJeu.rnd.Next(0, 4));
                    }
                }
            }
            else if (Objet.ListeTypeObj.Contains(TypeObjet.METEORE))
            {
                Jeu.Objet.Meteore.CMeteore Meteore = (Jeu.Objet.Meteore.CMeteore)Objet;
                AddPV(-Meteore.Degats);
            }
            else if (Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAUJOUEUR))
            {
                // Touching the player's ship deletes this enemy with no PV check.
                Delete();
            }
            else if (Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAUSONDE))
            {
                Joueur.CVaisseauAmiSonde vaisseau = (Joueur.CVaisseauAmiSonde)Objet;
                AddPV(-vaisseau.Degats);
            }
        }

        public override void ActionObj()
        {
            base.ActionObj();
            // Every container is asked to fire each tick; whether a shot actually leaves is
            // decided inside EssayeTir.
            foreach (CConteneurArme conteneur in _VConteneurArme)
                conteneur.EssayeTir();
        }

        public override void Remove()
        {
            base.Remove();
            // Each container starts at the ship's centre with an angle in [π/3, 2π/3) and a
            // Next(3, 8) value of 3 to 7; the Destroyer, for one, drops a single container.
            for (int i = 0; i < _NbConteneur; i++)
            {
                Conteneur.CConteneur cont = new Conteneur.CConteneur(0, 0, CJeu.rnd.NextDouble() * Math.PI / 3 + Math.PI / 3, CJeu.rnd.Next(3, 8));
                cont.SetCenter(CenterX, CenterY);
                CJeu.JeuEnCour.TabObj.AddObj(cont);
            }
        }

        protected List<CConteneurArme> _VConteneurArme;
        protected CTrack _Track;
        protected int _NbConteneur;
    }
}
