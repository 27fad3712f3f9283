/*
 * Gives every game object its shared state and lifecycle: type tags that subclass constructors
 * extend, an owner, a sprite, a top-left position and a fixed size. Edge and centre properties are
 * all derived from X, Y, Width and Height, and their setters move the object instead of resizing
 * it. Subclasses override the virtual hooks for moving, acting and colliding. Delete and
 * DeleteWithoutRemove both take the object out of the current game's table once, guarded by
 * _IsRemove, and only Delete then runs Remove so a subclass can spawn what it leaves behind.
 */
using System.Collections.Generic;
using System.Linq;
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet
{
    /// <summary>
    /// An object of the game's table: owner, tags, sprite, position (top left) and size. Delete
    /// takes it out of the table once, after its Remove hook.
    /// </summary>
    abstract class CObjet
    {
        /// <summary>
        /// Tags build up down the class chain (a standard bullet holds both BALLE and
        /// BALLE_STANDARD), which is why callers test membership with Contains.
        /// </summary>
        protected List<TypeObjet> _ListeTypeObj;
        protected Possession _PossessionObj;
        protected CSprite _Sprite;
        protected double _X;
        protected double _Y;
        protected int _Width;
        protected int _Height;
        protected bool _IsAffecterParRayon;
        protected bool _IsRemove;

        public CObjet(Possession PossessionObj, CSprite Sprite, double X, double Y, int Width, int Height)
        {
            _ListeTypeObj = new List<TypeObjet>();
            _PossessionObj = PossessionObj;
            _Sprite = Sprite;
            _X = X;
            _Y = Y;
            _Width = Width;
            _Height = Height;
            _IsAffecterParRayon = false;
            _IsRemove = false;
        }

        public List<TypeObjet> ListeTypeObj
        {
            get { return _ListeTypeObj; }
        }

        /// <summary>
        /// The most specific tag: the enum puts specific kinds before general ones.
        /// </summary>
        public TypeObjet TypeObj
        {
            // LINQ Min throws on an empty list, so an object must carry at least one tag before
            // TypeObj is read.
            get { return _ListeTypeObj.Min(); }
        }

        public Possession PossessionObj
        {
            get { return _PossessionObj; }
        }

        public bool IsAffecterParRayon
        {
            get { return _IsAffecterParRayon; }
        }

        public bool IsRemove
        {
            get { return _IsRemove; }
        }

        public CSprite Sprite
        {
            get { return _Sprite; }
        }

        public CTexture Skin
        {
            get { return _Sprite.Texture; }
        }

        public double X
        {
            get { return _X; }
            set { _X = value; }
        }

        public double Y
        {
            get { return _Y; }
            set { _Y = value; }
        }

        public int Width
        {
            get { return _Width; }
        }

        public int Height
        {
            get { return _Height; }
        }

        public double Left
        {
            get { return _X; }
            set { _X = value; }
        }

        public double Top
        {
            get { return _Y; }
            set { _Y = value; }
        }

        public double Right
        {
            get { return _X + _Width; }
            // Setting Right shifts X and keeps the width: with Width 40, setting Right to 800 puts
            // X at 760.
            set { _X = value - _Width; }
        }

        public double Bottom
        {
            get { return _Y + _Height; }
            set { _Y = value - _Height; }
        }

        public double CenterX
        {
            // Dividing by 2.0 keeps the half pixel: an odd width of 41 puts the centre 20.5 to the
            // right of X.
            get { return _X + _Width / 2.0; }
            set { _X = value - _Width / 2.0; }
        }

        public double CenterY
        {
            get { return _Y + _Height / 2.0; }
            set { _Y = value - _Height / 2.0; }
        }

        public void SetCenter(double X, double Y)
        {
            CenterX = X;
            CenterY = Y;
        }

        /// <summary>
        /// Reads the size from the current texture, which need not match the Width and Height
        /// stored at construction.
        /// </summary>
        public int GetWidth()
        {
            return Skin.Width;
        }

        public int GetHeight()
        {
            return Skin.Height;
        }

        public virtual void Deplacement()
        {
        }

        public virtual void ActionObj()
        {
            ActuSprite();
        }

        /// <summary>
        /// Moves the sprite on by one tick.
        /// </summary>
        protected void ActuSprite()
        {
            // Advances the sprite by the length of one tick in milliseconds; at 50 ticks a second,
            // for example, each call moves it on by 20 ms.
            _Sprite.Refresh(1000 / CJeu.CstRafraichissement);
        }

        public virtual void Collision(CObjet Objet)
        {
        }

        public virtual void CollisionRayon()
        {
        }

        /// <summary>
        /// What the object leaves when it is destroyed.
        /// </summary>
        public virtual void Remove()
        {
        }

        public void Delete()
        {
            // The guard means a second Delete neither touches the table again nor runs Remove
            // again, so no second explosion or set of debris appears.
            if (_IsRemove)
                return;
            // The table removal runs first and sets _IsRemove, so if Remove leads back to Delete
            // on this same object, the guard stops it.
            DeleteWithoutRemove();
            Remove();
        }

        /// <summary>
        /// Objects that merely leave the screen (bullets, stars, meteors) call this on its own, so
        /// they vanish without their Remove effects.
        /// </summary>
        public void DeleteWithoutRemove()
        {
            if (_IsRemove)
                return;
            _IsRemove = true;
            CJeu.JeuEnCour.TabObj.RemoveObj(this);
        }
    }
}
