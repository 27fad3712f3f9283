using System;
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Meteore
{
    /// <summary>
    /// A meteor drifts in a straight line, hurts what it hits and is destroyed by any bullet or
    /// ship, splitting as its subclass says.
    /// </summary>
    abstract class CMeteore : CObjet
    {
        protected double _Angle;
        protected double _Vitesse;
        protected double _Degats = 2;

        public CMeteore(CSprite Sprite, double X, double Y, double Angle, double Vitesse)
            : base(Possession.NOBODY, Sprite, X, Y, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.METEORE);
            _Angle = Angle;
            _Vitesse = Vitesse;
        }

        /// <summary>
        /// Flies off from the given point in any direction, as the pieces of a split do.
        /// </summary>
        public CMeteore(CSprite Sprite, double X, double Y)
            : this(Sprite, X, Y, CJeu.rnd.NextDouble() * 2 * Math.PI, 2 + CJeu.rnd.NextDouble() * 3)
        {
            SetCenter(X, Y);
        }

        /// <summary>
        /// Falls from a random place above the screen.
        /// </summary>
        public CMeteore(CSprite Sprite)
            : this(Sprite, CJeu.rnd.Next(0, CJeu.ScreenWidth - Sprite.Texture.Width), -Sprite.Texture.Height,
            (60 + CJeu.rnd.Next(0, 61)) * Util.CUtilRotation.RADIAN, 3 + CJeu.rnd.NextDouble() * 3)
        {
        }

        public double Degats
        {
            get { return _Degats; }
        }

        public override void Deplacement()
        {
            _X += Math.Cos(_Angle) * _Vitesse;
            _Y += Math.Sin(_Angle) * _Vitesse;
            if (Right < 0 || Left > CJeu.ScreenWidth || Top > CJeu.ScreenHeight || Bottom < 0)
                DeleteWithoutRemove();
        }

        public override void Collision(CObjet Objet)
        {
            if (Objet.ListeTypeObj.Contains(TypeObjet.BALLE) || Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAU))
                Delete();
        }
    }
}
