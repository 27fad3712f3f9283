/*
 * Decor object that drifts in a straight line with a fixed per-call velocity and an animated
 * sprite. It deletes itself once it is fully off screen or once its sprite animation finishes.
 * Constructors either take an explicit velocity or pick a random direction and speed, and
 * InitAngle can later aim the velocity within a cone.
 */
using System;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Objet.Debris
{
    abstract class CDebris : CObjet
    {
        protected double _DepX;
        protected double _DepY;

        /// <summary>
        /// Width and height come from the sprite's texture, so the bounds used by the off-screen
        /// test match the image.
        /// </summary>
        public CDebris(CSprite Sprite, double X, double Y, double DepX, double DepY, double NbImgParSec, bool Loop, bool ReverseSprite)
            : base(Possession.NOBODY, Sprite, X, Y, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _ListeTypeObj.Add(TypeObjet.DECOR);
            _ListeTypeObj.Add(TypeObjet.DEBRIS);
            _DepX = DepX;
            _DepY = DepY;
            Sprite.NbImgParSec = NbImgParSec;
            Sprite.IsReverse = ReverseSprite;
            Sprite.IsLoop = Loop;
        }

        /// <summary>
        /// Passes 500 images per second on, but Init in the next constructor replaces that rate
        /// with one derived from the random speed.
        /// </summary>
        public CDebris(CSprite Sprite, double X, double Y, bool LoopSprite, bool ReverseSprite)
            : this(Sprite, X, Y, 500, LoopSprite, ReverseSprite)
        { }
        
        /// <summary>
        /// Starts with zero velocity, then Init picks a random one.
        /// </summary>
        public CDebris(CSprite Sprite, double X, double Y, double NbImgParSec, bool LoopSprite, bool ReverseSprite)
            : this(Sprite, X, Y, 0,0,NbImgParSec, LoopSprite, ReverseSprite)
        {
            Init();
        }

        private void Init()
        {
            // Whole degrees 0 to 359 converted to radians, so the direction is random in
            // one-degree steps.
            double angle = 2 * System.Math.PI * ((double)CJeu.rnd.Next(0, 360) / 360);
            // Speed is between 3 and just under 10 units per move.
            double norm = 3 + CJeu.rnd.NextDouble() * 7;
            _DepX = System.Math.Cos(angle) * norm;
            _DepY = System.Math.Sin(angle) * norm;
            // The animation speed follows the movement speed: 1000*norm/500 equals 2*norm, so a
            // speed of 5 plays 10 images per second.
            this.Sprite.NbImgParSec = 1000 * norm / 500;
        }

        /// <summary>
        /// Aims the debris at Angle in radians, jittered uniformly within plus or minus Radius. For
        /// example, Angle π/2 with Radius 0.2 gives a direction between π/2-0.2 and π/2+0.2, with a
        /// new random speed and matching frame rate.
        /// </summary>
        public void InitAngle(double Angle, double Radius)
        {
            Angle += -Radius + (CJeu.rnd.NextDouble() * Radius * 2);
            double norm = 3 + CJeu.rnd.NextDouble() * 7;
            _DepX = System.Math.Cos(Angle) * norm;
            _DepY = System.Math.Sin(Angle) * norm;
            this.Sprite.NbImgParSec = 1000 * norm / 500;
        }

        ~CDebris()
        {
        }

        public double DepX
        {
            get 
            { 
                return _DepX; 
            }
            set 
            { 
                _DepX = value; 
            }
        }

        public double DepY
        {
            get 
            { 
                return _DepY; 
            }
            set 
            { 
                _DepY = value; 
            }
        }

        /// <summary>
        /// Moves by the velocity once per call and deletes the debris only when it lies entirely
        /// outside the screen on any side.
        /// </summary>
        public override void Deplacement()
        {
            _X += _DepX;
            _Y += _DepY;
            if (_X + _Width < 0 || _X > CJeu.ScreenWidth || _Y + _Height < 0 || _Y > CJeu.ScreenHeight)
            {
                Delete();
            }
        }

        /// <summary>
        /// A sprite that does not loop finishes after its last image, and the debris is deleted at
        /// that point.
        /// </summary>
        public override void ActionObj()
        {            
            base.ActionObj();
            if(Sprite.IsFinish) Delete();
        }
    }
}
