using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX.DirectDraw;
using System.Collections.Generic;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet;
using Jeu.Affiche.MenuJoueur;
using Jeu.Affiche.FenetreMission;
using Jeu.Affiche.IndicateurPosition;
using Jeu.Affiche.ModeAchat;
using Jeu.Affiche.FenetreQuitterConfirmation;

namespace Jeu.Affiche
{
    /// <summary>
    /// Owns the fullscreen DirectDraw surfaces and the keyboard device, reads input into
    /// CJeu.JeuEnCour.Cmd and composes each frame on the back buffer before flipping it to the
    /// screen.
    /// </summary>
    internal class CAffiche
    {
        /// <summary>
        /// Screen mode requested in InitDirectDraw; LoadBordureEcranDroit anchors the right border
        /// to this width.
        /// </summary>
        public const int _screenWidth = 800;
        public const int _screenHeight = 600;
        private const int _nbColor = 32;
        /// <summary>
        /// Minimum milliseconds between frames; a frame is skipped unless more than 30 ms have
        /// passed, and ProcessInput lowers _tpsRestant by this much per call.
        /// </summary>
        public const int _delayTimeDisplay = 30;

        private static ColorKey _ck;
        public static int _tpsAttente = 250;
		public static int _tpsRestant = _tpsAttente;

        public static Form _MaForm;
        /// <summary>
        /// Horizontal offset of the playfield, which starts right of the side menu; every
        /// game-space X is shifted by it before drawing, and mouse clicks are shifted back.
        /// </summary>
        private const int _DecalageX = 178;

        private CAfficheMenuJoueur _Menu;
        private CAfficheFenetreMission _FenetreMission;
        private CTabBulleTexte _TabBulleTexte;
        private CAfficheFenetreQuitterConfirmation _FenetreQuitterConfirmation;

        Microsoft.DirectX.DirectInput.Device _inputDevice = null;
        Microsoft.DirectX.DirectDraw.Device _displayDevice = null;
        Surface _front = null;
        Surface _back = null;
        Clipper _clip = null;

        bool _needRestore = false;

        int _tickLastDisplay = 0;

        #region Gestion Screen

        /// <summary>
        /// Order matters: DirectDraw must exist before the menu, mission window, bubbles and
        /// frames, which are all built on _displayDevice.
        /// </summary>
        public CAffiche(Fenetre_Jeu MaForm)
		{
			_MaForm = MaForm;
            // Statics are reset here so a new instance does not inherit a countdown left by a
            // previous game.
            _tpsAttente = 250;
            _tpsRestant = _tpsAttente;

            //Input
            _inputDevice = new Microsoft.DirectX.DirectInput.Device(SystemGuid.Keyboard);
            _inputDevice.SetDataFormat(DeviceDataFormat.Keyboard);
            _inputDevice.Acquire();
            
			// Initialisation des differents controls
            MaForm.InitializeComponent();

            // Init DirectDraw and load content
            InitDirectDraw();
            Console.WriteLine("DirectDraw initialisé");

            _Menu = new CAfficheMenuJoueur(_displayDevice);

            _FenetreMission = new CAfficheFenetreMission(_displayDevice);
            _TabBulleTexte = new CTabBulleTexte(_displayDevice);
            CJeu.JeuEnCour.TabBulleTexte = _TabBulleTexte;

            // The quit box is centred on the playfield, not on the whole screen, hence the
            // _DecalageX shift.
            _FenetreQuitterConfirmation = new CAfficheFenetreQuitterConfirmation(_DecalageX + CJeu.ScreenWidth / 2, CJeu.ScreenHeight / 2);

            // Init des frames
            try
            {
                CFrame.InitFrames(_displayDevice);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                _MaForm.Close();
                // The form is closed before rethrowing so a failed frame load does not leave the
                // fullscreen window open.
                throw e;
            }
            _MaForm.Click += new EventHandler(_MaForm_Click);
            _MaForm.DoubleClick += new EventHandler(_MaForm_Click);
        }


		/// <summary>
		/// Handles both single and double clicks. In purchase mode the point is converted to
		/// playfield coordinates before the frame sees it; the quit box receives the point in the
		/// window.
		/// </summary>
		private void _MaForm_Click(object sender, EventArgs e)
		{
			Point Pt = Cursor.Position;
			if (CJeu.JeuEnCour.IsModeAchat)
			{
				Pt.X -= _DecalageX;
				CFrame.MainFrame.Click(Pt);	// Envoi du click a ma frame principale (la fenetre fille)
			}

            if (CJeu.JeuEnCour.IsInAttenteConfirmationQuitter)
            {
                StatutFenetreQuitterConfirmation statut = _FenetreQuitterConfirmation.Click(Cursor.Position);
                if (statut == StatutFenetreQuitterConfirmation.OUI)
                    CJeu.JeuEnCour.QuitGame();
                else if (statut == StatutFenetreQuitterConfirmation.NON)
                {
                    CJeu.JeuEnCour.SetAttenteConfirmationQuitter(false);
                }
            }
		}

		// Boucle() et Boucle2() sont lancees sur Thread "background", pour gerer l'affichage
		public void Boucle()
		{
			// Spins until ProcessNextFrame reports quit or game over; DoEvents keeps the form
			// responsive between frames.
			while (!ProcessNextFrame())
				Application.DoEvents();
		}


		public void Boucle2(Mutex mutex)
		{
			while (!ProcessNextFrame2(mutex))
				Application.DoEvents();
		}


		public void Close()	// Fermeture de l'app
		{
			try
			{
				// Drops back to normal cooperative level before disposing, so the desktop display
				// mode is given back.
				_displayDevice.SetCooperativeLevel(_MaForm, Microsoft.DirectX.DirectDraw.CooperativeLevelFlags.Normal);
				_displayDevice.Dispose();			// Pour stopper le GameLoop
				_inputDevice.Dispose();
				_MaForm.Close();
				CAllTexture.Dispose();
				CFrame.DisposeFrames();
                _Menu.Dispose();
                _FenetreMission.Dispose();
                CursorV(true);
			}
			catch(Exception e1)
			{
				throw(e1);
			}
		}

		// Initialise DirectDraw
		private void InitDirectDraw()
		{
			_displayDevice = new Microsoft.DirectX.DirectDraw.Device();

            // Exclusive fullscreen must be set before SetDisplayMode can change the resolution.
            _displayDevice.SetCooperativeLevel(_MaForm, Microsoft.DirectX.DirectDraw.CooperativeLevelFlags.FullscreenExclusive);
            _displayDevice.SetDisplayMode(_screenWidth, _screenHeight, _nbColor, 0, false);

            SurfaceDescription desc = new SurfaceDescription();
			// Complex plus Flip with one back buffer creates a flip chain; the back buffer is
			// fetched from it below instead of being created on its own.
			desc.SurfaceCaps.PrimarySurface = desc.SurfaceCaps.Flip = desc.SurfaceCaps.Complex = true;
			desc.BackBufferCount = 1;
			
			// create the primary surface (front) with one back buffer
			_front = new Surface(desc, _displayDevice);

			// back est l'intermediaire (backbuffer) qui recoit et concentre nos fonctions de dessins
			SurfaceCaps caps = new SurfaceCaps();
			caps.BackBuffer = true;
			_back = _front.GetAttachedSurface(caps);

			// create the clipper and assign it to our surface
			_clip = new Clipper( _displayDevice );
			_clip.Window = _MaForm;
			
			// set the clipper into the two surfaces
			_front.Clipper = _clip;
			_back.Clipper = _clip;

            System.Drawing.Font f = new System.Drawing.Font("Arial",10.0f,System.Drawing.FontStyle.Regular);
            // The font handle is what DrawText on the back buffer uses, e.g. for the frame time
            // shown in DisplayFrame.
            _back.FontHandle = f.ToHfont();
			
			// “Transparent” color is ARGB=0,0,0x40,0
			_ck = new ColorKey();
			Color c = Color.FromArgb(0, 0, 0x40, 0);	// ARGB
			// Low and high are the same, so only this exact colour is keyed out.
			_ck.ColorSpaceHighValue = _ck.ColorSpaceLowValue = c.ToArgb();
			
			// init directX graphics with device
			CAllTexture.Init(_displayDevice, _ck);
		}

		// Retourne TRUE si le joueur a appuyé sur ESCAPE
		public bool GetQuit()
		{
			// Polls the keyboard afresh, so Cmd is overwritten as a side effect.
			ProcessInput();
			return (0 != (CJeu.JeuEnCour.Cmd & (int)Commande.QUIT));
		}


       private void ProcessInput()	// A son propre appel du device
		{
            ArrayList pressedKeys = new ArrayList();

			// Init des commandes
			CJeu.JeuEnCour.Cmd = (int)Commande.NO_COMMANDE;

			if (_inputDevice == null)
			{
				return;
			}

			try
			{
				Key[] tabKeys = _inputDevice.GetPressedKeys();
				for (int i = 0 ; i < tabKeys.Length; i++)
				{
                    pressedKeys.Add(tabKeys[i]);
				}
			}
			catch (Microsoft.DirectX.DirectXException)
			{
                Console.WriteLine("coucou");
				// When the device is lost, such as after focus loss, this blocks while pumping
				// messages until Acquire succeeds. The keys from this poll are dropped.
				while (true)
				{
					Application.DoEvents();
					try
					{
						_inputDevice.Acquire();
					}
					catch (Microsoft.DirectX.DirectXException)
					{
						continue;
					}
					break;
				}
                return;
			}


            // Traitement des commandes
            if (pressedKeys.Contains(Key.DownArrow))
                CJeu.JeuEnCour.Cmd |= (int)Commande.MOVE_DOWN;
            if (pressedKeys.Contains(Key.UpArrow))
                CJeu.JeuEnCour.Cmd |= (int)Commande.MOVE_UP;
            if (pressedKeys.Contains(Key.LeftArrow))
                CJeu.JeuEnCour.Cmd |= (int)Commande.MOVE_LEFT;
            if (pressedKeys.Contains(Key.RightArrow))
                CJeu.JeuEnCour.Cmd |= (int)Commande.MOVE_RIGHT;

            if (pressedKeys.Contains(Key.Space))
                CJeu.JeuEnCour.Cmd |= (int)Commande.SHOOT;
            if (pressedKeys.Contains(Key.Escape))
                CJeu.JeuEnCour.Cmd |= (int)Commande.QUIT;
            if (pressedKeys.Contains(Key.P))
                CJeu.JeuEnCour.Cmd |= (int)Commande.PAUSE;

            // Commande de déboguage
            if (pressedKeys.Contains(Key.D))
                CJeu.JeuEnCour.Cmd |= (int)Commande.DIEU;
            if (pressedKeys.Contains(Key.A))
                CJeu.JeuEnCour.Cmd |= (int)Commande.ARGENT;

            // Ultimate, the purchase screen and the mission display can only be triggered outside
            // purchase mode.
            if (CJeu.JeuEnCour.StatutJeu != StatutDeroulementJeu.MODE_ACHAT)
            {
                if (pressedKeys.Contains(Key.LeftControl))
                    CJeu.JeuEnCour.Cmd |= (int)Commande.ULTIMATE;
                if (pressedKeys.Contains(Key.F1))
                    CJeu.JeuEnCour.Cmd |= (int)Commande.AFFICHE_ACHAT;
                if (pressedKeys.Contains(Key.Tab))
                    CJeu.JeuEnCour.Cmd |= (int)Commande.AFFICHE;
            }

            // The countdown stops at zero or below; with steps of 30 it goes from 250 to -20 after
            // 9 calls.
            if (_tpsRestant > 0) 
                _tpsRestant -= _delayTimeDisplay;
		}

		public void CursorV(bool IsVisible)
		{
			if (IsVisible)
				Cursor.Show();
			else
				Cursor.Hide();
		}


		// Affichage des Surfaces

		public void LoadSurfaces()
		{
            // Drawing order sets layering: background, then playfield or purchase screen, then
            // menu, indicators, bubbles, text window and last the quit box on top.
            LoadFond();
            if (CJeu.JeuEnCour.IsModeAchat)
            {
                AfficheModeAchat();
            }
            else
                LoadObj();
             
            LoadMenu();
            AfficheAllIndicateurPosition();
            AfficheAllBulleTexte();

            List<string> VStr;
            if (CJeu.JeuEnCour.DeroulementJeu.Statut == StatutDeroulementJeu.FENETRE_MISSION
                || 0 != (CJeu.JeuEnCour.Cmd & (int)Commande.AFFICHE))
            {
                VStr = new List<string>();
                VStr.Add(CJeu.JeuEnCour.DeroulementJeu.TitreMission);
                VStr.Add(CJeu.JeuEnCour.DeroulementJeu.TexteMission);
                AfficheTexte(VStr);
            }
            else if (CJeu.JeuEnCour.StatutJeu == StatutDeroulementJeu.UN_JOUEUR_MORT)
            {
                VStr = new List<string>();
                VStr.Add(CJeu.JeuEnCour.DeroulementJeu.TitreJoueurMort);
                VStr.Add(CJeu.JeuEnCour.DeroulementJeu.TexteJoueurMort);
                AfficheTexte(VStr);
            }

            if (CJeu.JeuEnCour.IsInAttenteConfirmationQuitter)
            {
                _FenetreQuitterConfirmation.DrawFenetreQuitterConfirmation(_back);
            }
		}

        #region Methode Interne LoadSurfaces

        // Mise a jour du menu latéral
        private void LoadMenu()
        {
            LoadFondMenuJoueur();
            LoadBordureEcranDroit();
        }

		private void LoadFondMenuJoueur()
		{
			_Menu.RefreshMenuJoueur();
			_back.Draw(_Menu.GetRectangleMenu(), _Menu.GetMenu(), DrawFlags.Wait);
		}

        private void LoadBordureEcranDroit()
        {
            CTexture Bordure = CAllTexture.GetTexture(Texture.BORDURE_ECRAN_DROITE);
            int W = Bordure.Width;
            int H = Bordure.Height;
            _back.Draw(
                new Rectangle(_screenWidth - W, 0, W, H),	// On dessine a droite se fond feuille
                Bordure.Surface,
                DrawFlags.Wait);
        }

        /// <summary>
        /// Draws the beam between the player (XJ) and the target (XE), stepping one pixel along X.
        /// Each step puts one sprite moving out from the player and one moving back from the far
        /// end, so a fraction p of the distance d fills about p*d/2+1 pixels from each side. For
        /// example, d=100 and p=0.5 gives 26 steps.
        /// </summary>
        private void AfficheRayon_X()
        {
            int sensX = -1;
            int distX = CRayon.XJ - CRayon.XE;
            if (distX < 0)
            {
                distX = -distX;
                sensX = 1;
            }

            CTexture rxt = CAllTexture.GetTexture(Texture.RAYON_X);
            Surface rxs = rxt.Surface;

            int oldX = CRayon.XJ;
            int x = oldX;
            int temp = (int)(distX * CRayon.Getpourcentage());
            for (int i = 0; i < temp/2+1; i++)
            {
                x += (sensX);

                _back.Draw(
                    new Rectangle(_DecalageX+x, CRayon.GetY(x), rxt.Width, rxt.Height),
                    rxs,
                    DrawFlags.Wait);

                _back.Draw(
                    new Rectangle(_DecalageX + oldX+(distX-i)*sensX, CRayon.GetY(oldX+(distX-i)*sensX), rxt.Width, rxt.Height),
                    rxs,
                    DrawFlags.Wait);
            }
        }

        /// <summary>
        /// Same as AfficheRayon_X but stepping along Y, for slopes steeper than 1, where stepping
        /// on X would leave gaps.
        /// </summary>
        private void AfficheRayon_Y()
        {
            CTexture ryt = CAllTexture.GetTexture(Texture.RAYON_Y);
            Surface rys = ryt.Surface;

            int sensY = -1;
            int distY = CRayon.YJ - CRayon.YE;
            if (distY < 0)
            {
                distY = -distY;
                sensY = 1;
            }

            int oldY = CRayon.YJ;
            int y = oldY;
            int temp = (int)(distY * CRayon.Getpourcentage());
            for (int i = 0; i < temp/2+1; i++)
            {
                y += (sensY);

                _back.Draw(
                    new Rectangle(_DecalageX+CRayon.GetX(y), y, ryt.Width, ryt.Height),
                    rys,
                    DrawFlags.Wait);

                _back.Draw(
                    new Rectangle(_DecalageX + CRayon.GetX(oldY + (distY - i) * sensY), oldY + (distY-i)*sensY, ryt.Width, ryt.Height),
                    rys,
                    DrawFlags.Wait);
            }
        }

        private void AfficheRayon()
        {
            if (!CJeu.JeuEnCour.Ultimate_1)
                return;

            CRayon.ActualiseFonction();

            // For a slope above 1 in magnitude, Y is the faster-changing axis, so it is iterated.
            if ((CRayon.GetA() < -1) || (CRayon.GetA() > 1))
                AfficheRayon_Y();
            else
                AfficheRayon_X();
        }

        /// <summary>
        /// Affiche le fond
        /// </summary>
        private void LoadFond()
        {
            _back.Draw(CAllTexture.GetTexture(Texture.FOND).Surface, DrawFlags.Wait);
        }
        /// <summary>
        /// Affiche le mode achat
        /// </summary>
        private void AfficheModeAchat()
		{
            CFrame.MainFrame.Refresh();

			Rectangle Dest;
			Dest = new Rectangle();
			Dest.X = _DecalageX;
            Dest.Y = 0;
            Dest.Width = CFrame.MainFrame.GetRectangleFrame().Width;
            Dest.Height = CFrame.MainFrame.GetRectangleFrame().Height;
            // The frame must carry the key colour for KeySource to leave its transparent pixels
            // unpainted.
            CFrame.MainFrame.GetFrame().SetColorKey(ColorKeyFlags.SourceDraw, _ck);
            _back.Draw(Dest, CFrame.MainFrame.GetFrame(), CFrame.MainFrame.GetRectangleFrame(), DrawFlags.KeySource | DrawFlags.Wait);
		}

        private void AfficheAllBulleTexte()
        {
            for (int i = 0; i < _TabBulleTexte.NbBulleTexte; i++)
            {
                _TabBulleTexte.GetBulleTexte(i).RefreshBulleTexte();
                _TabBulleTexte.GetBulleTexte(i).DrawBulleTexteOn(_back, new Point(_DecalageX, 0));
            }
        }

        private void AfficheAllIndicateurPosition()
        {
            List<CAfficheIndicateurPosition> listeIndicateurPosition = CJeu.JeuEnCour.ListeIndicateurPosition;

            for (int i = 0; i < listeIndicateurPosition.Count; i++)
                listeIndicateurPosition[i].DrawIndicateurPosition(_back, new Point(_DecalageX, 0));
        }

        private void AfficheTexte(List<string> VStr)
        {
            _FenetreMission.TitreMission = VStr[0];
            string TMiss = "";
            // Every string after the first is concatenated without a separator into the body; VStr
            // must hold at least one item.
            for (int i = 1; i < VStr.Count; i++)
                TMiss += VStr[i];

            _FenetreMission.TexteMission = TMiss;
            _FenetreMission.RefreshFenetreMission();

            Surface Fen = _FenetreMission.GetFenetreMission();

            Fen.SetColorKey(ColorKeyFlags.SourceDraw, _ck);

            // Centred within the playfield, then shifted past the side menu; drawn at a fixed Y of
            // 150.
            int x = CJeu.ScreenWidth / 2 - _FenetreMission.GetRectangleFenetreMission().Width / 2 + _DecalageX;

            _back.Draw(new Rectangle(x, 150, _FenetreMission.GetRectangleFenetreMission().Width, _FenetreMission.GetRectangleFenetreMission().Height),
                        Fen,
                        DrawFlags.KeySource | DrawFlags.Wait);
        }

		private void LoadObj()
		{
			try
			{
                Surface sT;
				bool AfficheRayonOk = false;

				// Types are drawn from DECOR down to NO_TYPE, so lower type numbers land on top. The
				// list is scanned once per type, which costs 38 times NbObj iterations.
				for(int i = (int)TypeObjet.DECOR ; i >= 0 ; i--)	// Boucle retournée pour afficher les derniers Obj en premier
				{
					//Verifie si l’objet i existe dans mon tableau
					for(int j = 0 ; j < CJeu.JeuEnCour.TabObj.NbObj ; j++)
					{

						CObjet Obj = CJeu.JeuEnCour.TabObj.GetObj(j);

						if(Obj == null || (int)Obj.TypeObj != i)	// Si l'objet ne correspond pas a celui recherche
							continue;

						// On affiche le rayon (en desosus des cibles) avant de commencer le dessin des objets
						//Passe apres tous les éléments composant le vaisseau (tri des obj du plus grand au plus petit)
						if(!AfficheRayonOk && ((int)Obj.TypeObj <= (int)TypeObjet.VAISSEAU))
						{
							AfficheRayon();
							AfficheRayonOk = true;
						}

                        sT = Obj.Skin.Surface;
						if(sT != null)	// ON dessine l'objet si la surface est OK
						{
							int sTw = Obj.GetWidth();
							int sTh = Obj.GetHeight();
							int x = (int)Obj.X + _DecalageX;
							int y = (int)Obj.Y;

                            _back.Draw(
                                new Rectangle(x, y, sTw, sTh),
                                sT,
                                DrawFlags.KeySource | DrawFlags.Wait );
						}
					}
				}
			}
			catch(Exception e1)
			{                
                Console.WriteLine("Load obj exception : "+ e1.Message);
                Console.WriteLine(e1.StackTrace);
				throw(e1);
			}
		}

        public static void AfficheString(Surface Surf, string Str, int X, int Y)
        {
            AfficheString(Surf, Str, X, Y, 100);
        }

        /// <summary>
        /// Bitmap font: each glyph is a 14-pixel-wide cell in a strip, picked by its offset from
        /// 'a', 'A' or '0'. Pourcent scales the cell, so 50 gives 7-pixel glyphs. Other characters,
        /// accented letters among them, advance by one cell.
        /// </summary>
        public static void AfficheString(Surface Surf, string Str, int X, int Y, int Pourcent)
        {

            int w = (int)(14.0*Pourcent/100.0);
            Surface LetM;

            for (int i = 0; i < Str.Length; i++)
            {
                if (!Char.IsLetterOrDigit(Str[i]) || Str[i] > 'z')
                {
                    X += w;
                    continue;
                }

                int rx = 0;
                CTexture LetterTexture;
                if (Char.IsLetter(Str[i]))
                {
                    if(Char.IsLower(Str[i]))
                    {
                        rx = (Str[i]-'a')*14;
                        LetterTexture = CAllTexture.GetTexture(Texture.LETTRES_MINUSCULES);
                    }
                    else
                    {
                        rx = (Str[i]-'A')*14;
                        LetterTexture = CAllTexture.GetTexture(Texture.LETTRES_MAJUSCULES);
                    }
                }
                else if (Char.IsDigit(Str[i]))
                {
                    rx = (Str[i] - '0') * 14;
                    LetterTexture = CAllTexture.GetTexture(Texture.NUMEROS);
                }
                else
                    continue;

                Rectangle R = new Rectangle(rx, 0, 14, LetterTexture.Height);
                LetM = LetterTexture.Surface;
                LetM.SetColorKey(ColorKeyFlags.SourceDraw, _ck);

                int h = (int)(LetterTexture.Height*Pourcent/100.0);

                Surf.Draw(
                    new Rectangle(X, Y, w, h),
                    LetM,
                    R,
                    DrawFlags.KeySource | DrawFlags.Wait);

                X += w;
            }
        }
        #endregion

		public void Affiche(CTabObj TabObj)
		{
			// Rafraichit et affiche toutes les surfaces pr afficher la frame
			DisplayFrame(0);
		}

		private bool ProcessNextFrame()	// Retourne "true" à la sortie du jeu, "false" sinon
        {
            int now = Environment.TickCount;
            int tickDifference = (now-_tickLastDisplay);

            // Runs only when more than 30 ms have passed; otherwise false means "keep looping".
            if (_delayTimeDisplay >= tickDifference)
                return false;
            _tickLastDisplay = now;

            //Gestion des touches clavier
            ProcessInput();

            // Cmd Quit
            if ((CJeu.JeuEnCour.Cmd & (int)Commande.QUIT) > 0)
                return true;

            // Cmd Pause on/off
            if ((CJeu.JeuEnCour.Cmd & (int)Commande.PAUSE) > 0)
                CJeu.JeuEnCour.SetPause(!CJeu.JeuEnCour.IsInPause);

            // Pause est priorisé par rapport à AfficheMenu; a lost display is still restored, which
            // also resumes the shop.
            if (CJeu.JeuEnCour.IsInPause)
            {
                if (_needRestore) DisplayFrame(tickDifference);
                return false;
            }

            //On effectue pour le joueur les commandes du joueur
            CJeu.JeuEnCour.Joueur.EffectueCmd(CJeu.JeuEnCour.Cmd);

            //Rafraichir le jeu
            bool gameover = CJeu.JeuEnCour.RafraichissementJeu();
            if (gameover)
                return true;

            //Affichage de la frame
            DisplayFrame(tickDifference);

			return false;
		}

		//(Boucle principale)
		//Retourne True à la fermeture du jeu
		private bool ProcessNextFrame2(Mutex mutex)
		{
			//controle timer
			int now = Environment.TickCount;
			int tickDifference = (now-_tickLastDisplay);

            if (_delayTimeDisplay >= tickDifference)
                return false;
            _tickLastDisplay = now;
			
            // Jeu Terminé => NextFrame Fini
            if (CJeu.JeuEnCour.IsGameOver)
	            return true;

            // Pause est priorisé par rapport à AfficheMenu, but a lost display is still restored
            if (CJeu.JeuEnCour.IsInPause && !_needRestore)
                return false;

			//Affichage de la frame
			mutex.WaitOne();
            DisplayFrame(tickDifference);
			mutex.ReleaseMutex();

            return false;
		}

        public void ProcessNextFrame3(int tickDifference)	// Affichage
        {
            Application.DoEvents();
            DisplayFrame(tickDifference);
        }

		/// <summary>
		/// After a lost device, surface memory is gone, so every texture, frame, menu, window and
		/// bubble has to be redrawn into its surface.
		/// </summary>
		public void RestoreSurfaces()
		{
			_displayDevice.RestoreAllSurfaces();
			CAllTexture.Init(_displayDevice, _ck);
			CFrame.RestoreFrames();
            _Menu.RestoreMenuJoueur();
            _FenetreMission.RestoreFenetreMission();
            for (int i = 0; i < CJeu.JeuEnCour.TabBulleTexte.NbBulleTexte; i++)
                CJeu.JeuEnCour.TabBulleTexte.GetBulleTexte(i).RestoreBulleTexte();
		}

        private void DisplayFrame(int tickDifference)
        {
            //Controle si la surface existe bien
            if (_front == null)
                return;

            // The device is lost, for example after alt-tab. The game pauses and the next good
            // frame restores the surfaces.
            if (!_displayDevice.TestCooperativeLevel())
            {
                _needRestore = true;
                CJeu.JeuEnCour.SetPause(true);
                return;
            }
            if (_needRestore)
            {
                _needRestore = false;

                // Resumes on its own only in purchase mode; in play the player has to unpause.
                if (CJeu.JeuEnCour.IsModeAchat)
                    CJeu.JeuEnCour.SetPause(false);

                RestoreSurfaces();
            }

            //Chargement et Affichage des surfaces
            LoadSurfaces();

            // Affichage du temps écoulé depuis la derniere frame
            _back.DrawText(10, 35, tickDifference.ToString(), false );

            // on lance l'affichage sur l'écran réel
            _front.Draw(CEffect.GetRectangle(), _back, DrawFlags.DoNotWait);
        }
        #endregion
    }
}
