/*
 * Base for a clickable rectangular area on a DirectDraw surface. It holds the surface, its bounds
 * and a type tag. Click tests a point against the bounds and, on a hit, raises OnComposantClicked
 * through the overridable Clicked. Refresh and Restore do nothing here and are left for subclasses
 * that draw.
 */
using System;

using System.Drawing;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;

namespace Jeu.Affiche.ModeAchat.Composant
{
    class CComposant
    {
        protected Surface _Surface;
        protected Rectangle _Rectangle;
        protected TypeComposant _TypeComposant;

        public delegate void ComposantClickedEventHandler(CComposant Source);
        public event ComposantClickedEventHandler OnComposantClicked;


        public CComposant(Surface surface, Rectangle rectangle, TypeComposant type)
        {
            _Surface = surface;
            _Rectangle = rectangle;
            _TypeComposant = type;
        }

        public virtual bool Refresh()
        {
            return false;
        }
        public virtual void Restore()
        {
        }

        public Rectangle GetRectangleComposant()
        {
            return _Rectangle;
        }
        public bool Click(Point p)
        {
            // Both edges are inclusive: with X = 10 and Width = 20, any p.X from 10 through 30
            // counts as a hit.
            if (_Rectangle.X <= p.X && _Rectangle.X + _Rectangle.Width >= p.X && _Rectangle.Y <= p.Y && _Rectangle.Y + _Rectangle.Height >= p.Y)
            {
                Clicked();
                return true;
            }
            else
                return false;
        }
        protected virtual void Clicked()
        {
            TryOnComposantClicked();
        }
        protected void TryOnComposantClicked()
        {
            try
            {
                // With no subscriber the event is null and this call throws; the catch drops that
                // exception, and any thrown by a handler.
                OnComposantClicked(this);
            }
            catch (Exception exp)
            {
            }
        }
    }
}
