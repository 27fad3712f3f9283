using System;
using System.Drawing;
using Microsoft.DirectX.DirectDraw;

// L'écran ou s'affiche la fenetre mission
namespace Jeu.Affiche.FenetreMission
{
	/// <summary>
	/// Window shown at the start of a level. It keeps one surface with the background and the
	/// mission title and text painted on it, and repaints only when one of the texts changes.
	/// </summary>
	class CAfficheFenetreMission
	{
		//titres/texte affichés
        private String _TitreMission;
        private String _TexteMission;

        //les précedant titres/textes affichés
        private String _OldTitreMission;
        private String _OldTexteMission;

		//le Sprite ou s'affiche toutes les informations
        private Surface _Fenetre;

        //Couleur du texte de la fenetre
        private Color _FontColorFenetre;
        
        //police du texte de la fenetre
        private Font _FontFenetre;

        //police de chaque texte affiché dans la fenetre
        private Font _FontTitreMission;
        private Font _FontTexteMission;

        //rectangle ou afficher chaque texte
        private Rectangle _RectangleTitreMission;
        private Rectangle _RectangleTexteMission;

        //le fond de la fenetre
        private static GestionTexture.CTexture _FondFenetre = GestionTexture.CAllTexture.GetTexture(Enum.Texture.FENETRE_VERTE);

        /**
         * Construceur
         **/
        public CAfficheFenetreMission(Device displayDevice)
        {
			//creation du sprite ou afficher les informations + premier affichage du fond --------
			using (Bitmap Img = new Bitmap(_FondFenetre.Path))
				_Fenetre = new Surface(Img, new SurfaceDescription(), displayDevice);
			// The background goes on the surface before any font or text is set, so the first
			// frame is never blank.
			PaintFondFenetre();
			
			
			// creation de la police d'affichage et affichage du texte ------
            _FontColorFenetre = Color.Black;
			
			// calcul de la taille des fonts -----------
            _FontFenetre = new Font("Arial", CUtilAffiche.GetTailleFont(8), FontStyle.Regular);

            _FontTitreMission = new Font("Arial", CUtilAffiche.GetTailleFont(14), FontStyle.Italic | FontStyle.Bold);
            _FontTexteMission = new Font("Arial", CUtilAffiche.GetTailleFont(10), FontStyle.Regular);
			
			//----
			_Fenetre.FontHandle = CUtilAffiche.GetHandleFont(_FontFenetre);
			_Fenetre.ForeColor = _FontColorFenetre;
			
			
			// initialisation des rectangles ---------
            _RectangleTitreMission = new Rectangle(25, 20, _FondFenetre.Width - 50, 30);
            _RectangleTexteMission = new Rectangle(25, 60, _FondFenetre.Width - 50, _FondFenetre.Height - 70);


			_TitreMission = "";
            _TexteMission = "";
            

        }

        public String TitreMission
        {
            set
            {
                // Setting the same text again leaves the field as it is. A change is only noticed
                // when RefreshFenetreMission compares it with the last painted value.
                if (_TitreMission.Equals(value)) return;
                _TitreMission = value;
            }
            get
            {
                return _TitreMission;
            }
        }

        public String TexteMission
        {
            set
            {
                if (_TexteMission.Equals(value)) return;
                _TexteMission = value;
            }
            get
            {
                return _TexteMission;
            }
        }

        /**
         * Accés à la fenêtre
         **/
        public Surface GetFenetreMission()
        {
            return _Fenetre;
        }

        /// <summary>
        /// Covers the whole background texture at the origin. It is the source rectangle for
        /// blitting the window.
        /// </summary>
        public Rectangle GetRectangleFenetreMission()
        {
            return new Rectangle(0, 0, _FondFenetre.Width, _FondFenetre.Height);
        }
		/**
         * Peinture du fond
         **/
        private void PaintFondFenetre()
        {
			PaintFondFenetre(new Rectangle(0, 0, _FondFenetre.Width, _FondFenetre.Height));
        }

        /// <summary>
        /// Source and destination use the same rectangle, so only that part of the background is
        /// repainted in place.
        /// </summary>
        private void PaintFondFenetre(Rectangle Rect)
        {
            _Fenetre.Draw(Rect, _FondFenetre.Surface, Rect, DrawFlags.DoNotWait);
        }
 
 
		/**
         * affichage des textes
         **/
		public void WriteTexte()
        {
            // Text is drawn over whatever is on the surface, so the background must be repainted
            // first or old text shows through.
            CUtilAffiche.DrawTexte(_Fenetre, _TitreMission, _FontTitreMission, _RectangleTitreMission);
            CUtilAffiche.DrawTexte(_Fenetre, _TexteMission, _FontTexteMission, _RectangleTexteMission);

            _Fenetre.FontHandle = CUtilAffiche.GetHandleFont(_FontFenetre);

        }
		
		/**
         * reinitialise le fond et ré-affiche le texte
         **/
        private void DrawFenetreMission()
        {
			// Affichage du fond ----------
			PaintFondFenetre();
			
            WriteTexte();
        }

        /**
         * nettoyage/maj du sprite de la fenêtre
         * 
         * ne rafraichi que si pas identique
         **/
        public void RefreshFenetreMission()
		{
            if (_OldTexteMission == _TexteMission && _OldTitreMission == _TitreMission)
                return;
            
            _OldTitreMission = _TitreMission;
            _OldTexteMission = _TexteMission;

			try
			{
                DrawFenetreMission();
            }
			catch (Exception ex)
			{
				Console.WriteLine("RefreshFenetreMission() : \n" + ex.StackTrace);
				throw ex;
			}
		}

        /**
        * nettoyage/maj du sprite de la fenêtre
        **/
        public void RestoreFenetreMission()
        {
            try
            {
                DrawFenetreMission();
            }
            catch (Exception ex)
            {
                Console.WriteLine("RestoreFenetreMission() : \n" + ex.StackTrace);
                throw ex;
            }
        }

        public void Dispose()
        {
            _Fenetre.Dispose();
        }
    }
}
