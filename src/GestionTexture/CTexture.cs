/*
 * Wraps one PNG image as a DirectDraw surface. The constructor only opens the file to record its
 * size. InitSurface builds the surface later from the same path, using the device and colour key
 * set by SetTextureParam. Those two are static and shared by every texture, so SetTextureParam
 * must be called before any InitSurface.
 */
using System;

using System.Drawing;
using Microsoft.DirectX.DirectDraw;

using Jeu.Enum;

namespace Jeu.GestionTexture
{
    class CTexture
    {
        protected static Device _displayDevice;
        protected static ColorKey _ColorKey;

        protected string _Nom;
        protected Size _Dimension;
        protected Surface _Surface;
        protected TypeTexture _TypeTexture;

        /// <summary>
        /// Lets subclasses set their fields without loading an image.
        /// </summary>
        protected CTexture() { }
        public CTexture(string Nom)
        {
            _Nom = Nom;
            _TypeTexture = TypeTexture.TEXTURE_STANDARD;
            using (Bitmap Img = new Bitmap(GetPath(Nom)))
                InitSizeFromImg(Img);
        }

        /*
         * Initialisation des variables
         */
        protected void InitSizeFromImg(Bitmap Img)
        {
            _Dimension = new Size(Img.Width, Img.Height);
        }
        protected void InitSurfaceFromImg(Bitmap Img)
        {
            _Surface = new Surface(Img, new SurfaceDescription(), _displayDevice);
            // With a SourceDraw colour key, pixels of the key colour are skipped when this surface
            // is drawn, so they show as transparent.
            _Surface.SetColorKey(ColorKeyFlags.SourceDraw, _ColorKey);
        }


        /*
         * Méthode public
         */
        public virtual void InitSurface()
        {
            // The bitmap is disposed as soon as the surface has been built from it.
            using (Bitmap Img = new Bitmap(Path))
                InitSurfaceFromImg(Img);
        }
        public static void SetTextureParam(Device device, ColorKey ck)
        {
            _displayDevice = device;
            _ColorKey = ck;
        }
        public static string GetPath(string Nom)
        {
            //Si nom de la texture commence par '_'
            if (Nom[0] == '_')
                return "Images/" + Nom.Substring(7) + "/" + Nom + ".png";
            return "Images/" + Nom + ".png";
        }
        public void Dispose()
        {
            try
            {
                // Before InitSurface, _Surface is null; the exception this raises is caught and
                // dropped.
                _Surface.Dispose();
            }
            catch(Exception exp) { }
        }


        /*
         * Propriété
         */
        public string Path
        {
            get
            {
                return GetPath(_Nom);
            }
        }

        public int Width
        {
            get { return _Dimension.Width; }
        }
        public int Height
        {
            get { return _Dimension.Height; }
        }

        public Surface Surface
        {
            get { return _Surface; }
        }
        public TypeTexture TypeTexture
        {
            get { return _TypeTexture; }
        }

        /// <summary>
        /// The base texture has no collision mask; subclasses may override this.
        /// </summary>
        public virtual CMasqueCollision MasqueCollision
        {
            get { return null; }
        }
    }
}
