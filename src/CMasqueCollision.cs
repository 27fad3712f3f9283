using System.Drawing;

namespace Jeu
{
    /// <summary>
    /// Permet de définir les pixels d'une images non transparentes sous forme de bits. Les varaibles correspondent à des 
    /// segments de 32 pixels de long.
    /// </summary>
    [System.Serializable]
    internal class CMasqueCollision
    {
        /// <summary>
        /// Indice de la dimension X du tableau de masques.
        /// </summary>
        public const int DimX = 0;

        /// <summary>
        /// Indice de la dimension Y du tableau de masques.
        /// </summary>
        public const int DimY = 1;

        /// <summary>
        /// 32 bits per int, one bit per pixel.
        /// </summary>
        private const int SizeInt = sizeof(int) * 8;

        /// <summary>
        /// Masque de collision.
        /// </summary>
        private int[,] _Masque;


        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="PathMasqueCollision">Nom du fichier dans lequle il faut sauvegarder le masque.</param>
        /// <param name="PathImg">Chemin de l'image pour le masque.</param>
        /// <param name="Img">Image.</param>
        /// <param name="Ck">Couleur de transparence de l'image.</param>
        public CMasqueCollision(string PathMasqueCollision, string PathImg, Bitmap Img, Color Ck)
        {
            // On ouvre le fichier en mode lecture et écriture
            System.IO.FileStream File = new System.IO.FileStream(PathMasqueCollision,System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.ReadWrite);
            // Timestamps are read after the stream is opened, so a mask created just now is not
            // empty but fails the length check below.
            System.IO.FileInfo infoFileMasque = new System.IO.FileInfo(PathMasqueCollision);
            System.IO.FileInfo infoFileImg = new System.IO.FileInfo(PathImg);
            try 
	        {
                // Si le fichier n'est pas vide et qu'il est à jour, on charge le masque depuis le fichier.
                if (File.Length != 0 && infoFileMasque.LastWriteTime >= infoFileImg.LastWriteTime)
                    Masque = LireMasque(File, Img.Width / SizeInt + 1, Img.Height);

                // Null when the cache was skipped or when LireMasque rejected its size or header.
                if (Masque == null)
                {
                    // On créer le masque et on sauvegarde dans le fichier
                    Masque = new CMasqueCollision(Img, Ck).Masque;
                    // The cache is rewritten from scratch through the stream still open, so it
                    // must be called before the finally closes it.
                    EcrireMasque(File, Masque);
                }
            }
            finally
            {
                // On ferme le fichier
                File.Close();
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="Img">Image à traiter.</param>
        /// <param name="Ck">Couleur de transparence de l'image</param>
        public CMasqueCollision(Bitmap Img, Color Ck)
        {
            // One extra int per row: a 32-pixel-wide image gets 2 ints, a 33-pixel-wide one also
            // gets 2.
            _Masque = new int[Img.Width / SizeInt + 1, Img.Height];
            
            //Mise à  0
            for (int i = 0; i < _Masque.GetLength(DimY); i++)
                for (int j = 0; j < _Masque.GetLength(DimX); j++)
                    _Masque[j, i] = 0;

            // Bit j % 32 of int j / 32 stands for pixel j; pixel 33 sets bit 1 of int 1.
            for (int i = 0; i < _Masque.GetLength(DimY); i++)
                for (int j = 0; j < Img.Width; j++)
                    // On vérifie que le pixel sur lequel ou travail est non transparent.
                    if (Img.GetPixel(j, i) != Ck)
                    {
                        // On positionne le bit cocrrespondant à ce pixel.
                        _Masque[j / SizeInt, i] |= 1 << j % SizeInt;
                    }
        }

        /// <summary>
        /// Tableau de collision.
        /// </summary>
        public int[,] Masque
        {
            get
            {
                return _Masque;
            }
            private set
            {
                _Masque = value;
            }
        }

        /// <summary>
        /// Lit un masque de collision dans un flux.
        /// </summary>
        /// <param name="Flux">Flux à lire.</param>
        /// <param name="Largeur">Largeur attendue du masque.</param>
        /// <param name="Hauteur">Hauteur attendue du masque.</param>
        /// <returns>Le masque lu, ou null si le contenu du flux ne correspond pas.</returns>
        static private int[,] LireMasque(System.IO.Stream Flux, int Largeur, int Hauteur)
        {
            // Layout is two Int32 sizes, then Largeur × Hauteur Int32 values; the long casts keep
            // the product from overflowing int.
            if (Flux.Length != 2L * sizeof(int) + (long)Largeur * Hauteur * sizeof(int))
                return null;

            Flux.Position = 0;
            System.IO.BinaryReader Lecteur = new System.IO.BinaryReader(Flux);
            // Width is read before height, matching the order EcrireMasque writes them in.
            if (Lecteur.ReadInt32() != Largeur || Lecteur.ReadInt32() != Hauteur)
                return null;

            int[,] Tab = new int[Largeur, Hauteur];
            // Rows outer, ints inner, the same order EcrireMasque uses.
            for (int i = 0; i < Hauteur; i++)
                for (int j = 0; j < Largeur; j++)
                    Tab[j, i] = Lecteur.ReadInt32();
            return Tab;
        }

        /// <summary>
        /// Écrit un masque de collision dans un flux.
        /// </summary>
        /// <param name="Flux">Flux dans lequel écrire.</param>
        /// <param name="Tab">Masque à écrire.</param>
        static private void EcrireMasque(System.IO.Stream Flux, int[,] Tab)
        {
            // Truncating first drops any longer old content, which would make the length check
            // fail on the next read.
            Flux.SetLength(0);
            Flux.Position = 0;
            // The writer is not disposed, because that would also close the stream the caller
            // closes later.
            System.IO.BinaryWriter Ecrivain = new System.IO.BinaryWriter(Flux);
            Ecrivain.Write(Tab.GetLength(DimX));
            Ecrivain.Write(Tab.GetLength(DimY));
            for (int i = 0; i < Tab.GetLength(DimY); i++)
                for (int j = 0; j < Tab.GetLength(DimX); j++)
                    Ecrivain.Write(Tab[j, i]);
            Ecrivain.Flush();
        }

        /// <summary>
        /// Renvoi le tableau sur un segment x1->x2 (inclus) d'une ligne d'une image
        /// </summary>
        /// <param name="Tab">Tableau de masque de collision.</param>
        /// <param name="Top">Indice du haut du masque à lire</param>
        /// <param name="Left">Indice de gauche du masque à lire.</param>
        /// <param name="Width">Taille du masque à lire en largeur.</param>
        /// <returns>Renvoi le tableau correspondant au masque</returns>
        static private int[] GetTabCollision(int[,] Tab, int Top, int Left, int Width)
        {
            // Same rounding as the masks, so the result has at least as many ints as Width needs.
            int[] TabRes = new int[Width / SizeInt + 1];

            for (int j = 0; j < TabRes.Length; j++)
                TabRes[j] = 0;

            // The bits are read starting at pixel Left: pixel Left lands in bit 0 of TabRes[0],
            // and the bits of the next int fill the top.
            int DecalageDroite = Left % SizeInt; // Décalage du premier segment
            int IndiceIntMasque = Left / SizeInt;
            for (int j = 0; j < TabRes.Length; j = j + 1)
            {
                // The unsigned shift keeps the sign bit from spreading ones into the high bits.
                TabRes[j] |= (int)((uint)Tab[IndiceIntMasque,Top] >> DecalageDroite); // Les bits à droite du segment.

                // Stops at the last int of the row, leaving the remaining TabRes entries at zero.
                if (Tab.GetLength(0) <= ++IndiceIntMasque)
                    break;

                // l'entier+1 à droite
                if (DecalageDroite != 0)
                    TabRes[j] |= Tab[IndiceIntMasque,Top] << (SizeInt - DecalageDroite); // Les bits gauches de l'entier suivants
            }

            return TabRes;
        }

        /// <summary>
        /// Dit si deux tableaux ont un masque de collision commun.
        /// </summary>
        /// <param name="TabImg1">Premier tableau de masque de collision.</param>
        /// <param name="TabImg2">Second tableau de masque de collision</param>
        /// <returns>Vrai si les deux tableaux ont une collision commune.</returns>
        static private bool IsInCollisionLigne(int[] TabImg1, int[] TabImg2)
        {
            // Compares only the ints both arrays have.
            for (int i = 0; i < TabImg1.Length && i < TabImg2.Length; i++)
                if ((TabImg1[i] & TabImg2[i]) != 0)
                    return true;

            return false;
        }

        /// <summary>
        /// Dit si deux objets sont en collision.
        /// </summary>
        /// <param name="MImg1">GrillePixel du premier objet</param>
        /// <param name="MImg2">GrillePixel du second objet</param>
        /// <param name="RectImg1">Rectangle du premier objet.</param>
        /// <param name="RectImg2">Rectangle du second objet.</param>
        /// <returns>Vrai si il y a une collision entre les deux.</returns>
        static private bool IsInCollision(CMasqueCollision MImg1, CMasqueCollision MImg2, Rectangle RectImg1, Rectangle RectImg2)
        {
            // A copy is made, because Intersect changes the rectangle it is called on.
            Rectangle RectIntersect = new Rectangle(RectImg1.Location, RectImg1.Size);
            RectIntersect.Intersect(RectImg2);

            for (int i = 0; i < RectIntersect.Height; i++)
            {
                // The offset inside each mask is zero for the object whose edge bounds the
                // intersection, otherwise the distance between the two rectangles.
                int[] TabImg1 = GetTabCollision(MImg1.Masque, (RectImg1.Top == RectIntersect.Top ? 0 : RectImg2.Top - RectImg1.Top) + i, RectImg1.Left == RectIntersect.Left ? 0 : RectImg2.Left - RectImg1.Left, RectIntersect.Width);
                int[] TabImg2 = GetTabCollision(MImg2.Masque, (RectImg2.Top == RectIntersect.Top ? 0 : RectImg1.Top - RectImg2.Top) + i, RectImg2.Left == RectIntersect.Left ? 0 : RectImg1.Left - RectImg2.Left, RectIntersect.Width);
                if (IsInCollisionLigne(TabImg1, TabImg2))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Dit si un objet est en collision avec un autre.
        /// Attention, le Skin de l'objet doit avoir un masque de collision.
        /// </summary>
        /// <param name="Obj1">Premier objet</param>
        /// <param name="Obj2">Second objet</param>
        /// <returns>Renvoi vrai si les deux objets s'intersectent.</returns>
        static public bool Collision(Objet.CObjet Obj1, Objet.CObjet Obj2)
        {
            // Positions are truncated to int, so subpixel offsets are ignored in the test.
            Rectangle RectImg1 = new Rectangle((int)Obj1.Left, (int)Obj1.Top, Obj1.Width, Obj1.Height);
            Rectangle RectImg2 = new Rectangle((int)Obj2.Left, (int)Obj2.Top, Obj2.Width, Obj2.Height);
            // The cheap rectangle test avoids reading the masks when the bounding boxes do not
            // touch.
            if (!RectImg1.IntersectsWith(RectImg2)) return false;

            // Both skins must carry a mask, as the summary warns.
            return IsInCollision(Obj1.Skin.MasqueCollision, Obj2.Skin.MasqueCollision, RectImg1, RectImg2);
        }
    }
}
