// Stand-in for Managed DirectX (Microsoft.DirectX.DirectDraw): surfaces are 32-bit bitmaps drawn
// with System.Drawing; a draw onto the primary surface shows the frame in the game's Form.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectDraw
{
    [Flags]
    public enum DrawFlags
    {
        Wait = 1,
        DoNotWait = 2,
        KeySource = 4
    }

    public enum ColorKeyFlags
    {
        SourceDraw
    }

    public enum CooperativeLevelFlags
    {
        Normal,
        FullscreenExclusive
    }

    public class SurfaceCaps
    {
        public bool PrimarySurface { get; set; }
        public bool Flip { get; set; }
        public bool Complex { get; set; }
        public bool BackBuffer { get; set; }
    }

    public class SurfaceDescription
    {
        private readonly SurfaceCaps _SurfaceCaps = new SurfaceCaps();

        public SurfaceCaps SurfaceCaps
        {
            get { return _SurfaceCaps; }
        }

        public int BackBufferCount { get; set; }
    }

    public class ColorKey
    {
        public int ColorSpaceHighValue { get; set; }
        public int ColorSpaceLowValue { get; set; }
    }

    /// <summary>
    /// Every draw is clipped to its surfaces already.
    /// </summary>
    public class Clipper
    {
        public Clipper(Device Device)
        {
        }

        /// <summary>
        /// The window is ignored, and every draw is clipped only to its surfaces; a DirectDraw
        /// clipper clips blits to the window.
        /// </summary>
        public Form Window
        {
            set { }
        }
    }

    public class Device : IDisposable
    {
        internal Form _Form;
        internal Size _Taille = new Size(800, 600);

        public void SetCooperativeLevel(Form Form, CooperativeLevelFlags Flags)
        {
            _Form = Form;
            DirectInput.Clavier.Ecoute(Form);
            if (Flags != CooperativeLevelFlags.FullscreenExclusive)
                return;
            Form.FormBorderStyle = FormBorderStyle.None;
            Form.StartPosition = FormStartPosition.Manual;
            Form.Location = new Point(0, 0);
        }

        /// <summary>
        /// Unlike DirectDraw, which changes the screen's mode, this only sizes the form's client
        /// area and shows the form; Bpp, RefreshRate and StandardVga are ignored.
        /// </summary>
        public void SetDisplayMode(int Width, int Height, int Bpp, int RefreshRate, bool StandardVga)
        {
            _Taille = new Size(Width, Height);
            _Form.ClientSize = _Taille;
            _Form.Show();
        }

        /// <summary>
        /// This stub always gives true, so surfaces are never lost; DirectDraw gives false when the
        /// device has lost its surfaces.
        /// </summary>
        public bool TestCooperativeLevel()
        {
            return true;
        }

        public void RestoreAllSurfaces()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Surface : IDisposable
    {
        private static readonly Font _Police = new Font(FontFamily.GenericSansSerif, 10);
        private readonly int _Largeur;
        private readonly int _Hauteur;
        private int[] _Pixels;
        private Device _Primaire;
        private Bitmap _Ecran;
        private Surface _Arriere;
        private int _Cle;
        private bool _AvecCle;
        private Color _ForeColor = Color.White;

        private Surface(int Largeur, int Hauteur)
        {
            _Largeur = Largeur;
            _Hauteur = Hauteur;
            _Pixels = new int[Largeur * Hauteur];
        }

        public Surface(SurfaceDescription Description, Device Device)
            : this(Device._Taille.Width, Device._Taille.Height)
        {
            if (Description.SurfaceCaps.PrimarySurface)
                _Primaire = Device;
        }

        public Surface(Bitmap Image, SurfaceDescription Description, Device Device)
            : this(Image.Width, Image.Height)
        {
            Lire(Image, _Pixels);
        }

        private static void Lire(Bitmap Image, int[] Pixels)
        {
            BitmapData d = Image.LockBits(new Rectangle(0, 0, Image.Width, Image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < Image.Height; y++)
                Marshal.Copy(d.Scan0 + y * d.Stride, Pixels, y * Image.Width, Image.Width);
            Image.UnlockBits(d);
        }

        public Clipper Clipper
        {
            set { }
        }

        /// <summary>
        /// The font is ignored: DrawText here always uses a 10-point sans-serif font, while
        /// DirectDraw draws with the font set here.
        /// </summary>
        public IntPtr FontHandle
        {
            set { }
        }

        public Color ForeColor
        {
            set { _ForeColor = value; }
        }

        public Surface GetAttachedSurface(SurfaceCaps Caps)
        {
            if (_Arriere == null)
                _Arriere = new Surface(_Largeur, _Hauteur);
            return _Arriere;
        }

        public void SetColorKey(ColorKeyFlags Flags, ColorKey Key)
        {
            // Only the low value is kept and compared on its RGB bits; DirectDraw treats the low
            // and high values as a range of key colours.
            _Cle = Key.ColorSpaceLowValue & 0xFFFFFF;
            _AvecCle = true;
        }

        public void Draw(Surface Source, DrawFlags Flags)
        {
            Draw(new Rectangle(0, 0, _Largeur, _Hauteur), Source, Flags);
        }

        public void Draw(Rectangle Dest, Surface Source, DrawFlags Flags)
        {
            Draw(Dest, Source, new Rectangle(0, 0, Source._Largeur, Source._Hauteur), Flags);
        }

        /// <summary>
        /// Copies Src onto Dest, stretched to nearest neighbour and clipped to both surfaces; with
        /// KeySource the pixels of the source's colour key are left out. On the primary surface
        /// the frame is then shown in the window.
        /// </summary>
        public void Draw(Rectangle Dest, Surface Source, Rectangle Src, DrawFlags Flags)
        {
            bool avecCle = (Flags & DrawFlags.KeySource) != 0 && Source._AvecCle;
            Rectangle visible = Rectangle.Intersect(Dest, new Rectangle(0, 0, _Largeur, _Hauteur));
            for (int y = visible.Top; y < visible.Bottom; y++)
            {
                int sy = Src.Y + (int)((long)(y - Dest.Y) * Src.Height / Dest.Height);
                if (sy < 0 || sy >= Source._Hauteur)
                    continue;
                for (int x = visible.Left; x < visible.Right; x++)
                {
                    int sx = Src.X + (int)((long)(x - Dest.X) * Src.Width / Dest.Width);
                    if (sx < 0 || sx >= Source._Largeur)
                        continue;
                    int p = Source._Pixels[sy * Source._Largeur + sx];
                    if (avecCle && (p & 0xFFFFFF) == Source._Cle)
                        continue;
                    _Pixels[y * _Largeur + x] = p;
                }
            }
            if (_Primaire != null && _Primaire._Form != null && !_Primaire._Form.IsDisposed)
                Affiche();
        }

        private void Affiche()
        {
            if (_Ecran == null)
                _Ecran = new Bitmap(_Largeur, _Hauteur, PixelFormat.Format32bppArgb);
            BitmapData d = _Ecran.LockBits(new Rectangle(0, 0, _Largeur, _Hauteur), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < _Hauteur; y++)
                Marshal.Copy(_Pixels, y * _Largeur, d.Scan0 + y * d.Stride, _Largeur);
            _Ecran.UnlockBits(d);
            using (Graphics g = _Primaire._Form.CreateGraphics())
                g.DrawImageUnscaled(_Ecran, 0, 0);
        }

        /// <summary>
        /// Writes Text in the fore colour, its top left at X, Y.
        /// </summary>
        public void DrawText(int X, int Y, string Text, bool ResetPosition)
        {
            Size t;
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                t = Size.Ceiling(g.MeasureString(Text, _Police));
            if (t.Width == 0 || t.Height == 0)
                return;
            int[] texte = new int[t.Width * t.Height];
            using (Bitmap b = new Bitmap(t.Width, t.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(b))
                using (Brush brush = new SolidBrush(_ForeColor))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                    g.DrawString(Text, _Police, brush, 0, 0);
                }
                Lire(b, texte);
            }
            Rectangle visible = Rectangle.Intersect(new Rectangle(X, Y, t.Width, t.Height), new Rectangle(0, 0, _Largeur, _Hauteur));
            for (int y = visible.Top; y < visible.Bottom; y++)
                for (int x = visible.Left; x < visible.Right; x++)
                {
                    int p = texte[(y - Y) * t.Width + x - X];
                    if ((p >> 24 & 0xFF) >= 128)
                        _Pixels[y * _Largeur + x] = p | unchecked((int)0xFF000000);
                }
        }

        public void ColorFill(Rectangle Zone, Color Couleur)
        {
            Rectangle visible = Rectangle.Intersect(Zone, new Rectangle(0, 0, _Largeur, _Hauteur));
            int c = Couleur.ToArgb();
            for (int y = visible.Top; y < visible.Bottom; y++)
                for (int x = visible.Left; x < visible.Right; x++)
                    _Pixels[y * _Largeur + x] = c;
        }

        public void Dispose()
        {
            if (_Ecran != null)
                _Ecran.Dispose();
            _Ecran = null;
        }
    }
}
