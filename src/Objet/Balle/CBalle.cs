using System;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Debris;
using Jeu.Objet.Vaisseau;

namespace Jeu.Objet.Balle
{
    /// <summary>
    /// A bullet: it moves by its step each tick, leaves off screen and is destroyed on hitting
    /// anything of the other side but bullets and containers, leaving a few debris.
    /// </summary>
    abstract class CBalle : CObjet
    {
        protected double _DepX;
        protected double _DepY;
        protected double _Vitesse;
        protected double _Degats;

        public CBalle(double X, double Y, double DepX, double DepY, double Degats, Possession PossessionObj, CSprite Sprite)
            : base(PossessionObj, Sprite, X, Y, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.BALLE);
            _DepX = DepX;
            _DepY = DepY;
            _Vitesse = Math.Sqrt(DepX * DepX + DepY * DepY);
            _Degats = Degats;
        }

        public double DepX
        {
            get { return _DepX; }
        }

        public double DepY
        {
            get { return _DepY; }
        }

        public double Degats
        {
            get { return _Degats; }
        }

        public override void Deplacement()
        {
            _X += _DepX;
            _Y += _DepY;
            if (Right < 0 || Left > CJeu.ScreenWidth || Top > CJeu.ScreenHeight || Bottom < 0)
                DeleteWithoutRemove();
        }

        public override void Collision(CObjet Objet)
        {
            if (Objet.PossessionObj == _PossessionObj || Objet.ListeTypeObj.Contains(TypeObjet.BALLE) || Objet.ListeTypeObj.Contains(TypeObjet.CONTENEUR))
                return;
            Delete();
        }

        public override void Remove()
        {
            MakeDebris(1, 4);
        }

        /// <summary>
        /// Between NbMin and NbMax debris of the owner's colour, from the bullet's centre.
        /// </summary>
        protected void MakeDebris(int NbMin, int NbMax)
        {
            int Nb = CJeu.rnd.Next(NbMin, NbMax + 1);
            for (int i = 0; i < Nb; i++)
                AddDebris();
        }

        /// <summary>
        /// Same, thrown within Range radians of Angle.
        /// </summary>
        protected void MakeDebris(int NbMin, int NbMax, double Angle, double Range)
        {
            int Nb = CJeu.rnd.Next(NbMin, NbMax + 1);
            for (int i = 0; i < Nb; i++)
                AddDebris().InitAngle(Angle, Range);
        }

        private CDebrisBalle AddDebris()
        {
            Couleur c = _PossessionObj == Possession.ENNEMI ? Couleur.ROUGE : CJeu.JeuEnCour.Joueur.Skin;
            CDebrisBalle d = new CDebrisBalle(c, 0, 0);
            d.SetCenter(CenterX, CenterY);
            CJeu.JeuEnCour.TabObj.AddObj(d);
            return d;
        }

        /// <summary>
        /// The enemy ship whose centre is nearest to this bullet's, or null.
        /// </summary>
        public CVaisseau GetVaisseauEnnemiLePlusProche()
        {
            CVaisseau Proche = null;
            double Distance = double.MaxValue;
            for (int i = 0; i < CJeu.JeuEnCour.TabObj.NbObj; i++)
            {
                CObjet o = CJeu.JeuEnCour.TabObj.GetObj(i);
                if (!o.ListeTypeObj.Contains(TypeObjet.VAISSEAUENNEMI))
                    continue;
                double d = Math.Pow(o.CenterX - CenterX, 2) + Math.Pow(o.CenterY - CenterY, 2);
                if (d >= Distance)
                    continue;
                Distance = d;
                Proche = (CVaisseau)o;
            }
            return Proche;
        }
    }
}
