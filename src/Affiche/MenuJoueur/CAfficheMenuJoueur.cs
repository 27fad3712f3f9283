/*
 * Keeps one off-screen DirectDraw surface holding the player's side panel, and redraws the parts
 * that show the current game's player: score, hit points, energy, the ultimate gauge, three skill
 * bars, the three weapon slots and the inventory. Every element except the inventory follows the
 * same pattern: copy its rectangle back from the background texture, then draw a texture or text
 * sized from the player's current values. RestoreMenuJoueur repaints everything. RefreshMenuJoueur
 * redraws only what CCheckModificationMenu reports as changed, plus the ultimate gauge and the
 * inventory check on every call. The owner reads the result through GetMenu and GetRectangleMenu
 * and must call Dispose to release the surfaces.
 */
using System;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;
using System.Drawing;
using Jeu.GestionTexture;

namespace Jeu.Affiche.MenuJoueur
{
    class CAfficheMenuJoueur
    {
        /// <summary>
        /// Textures are looked up once, when the type is first used, and shared by every instance;
        /// the background texture supplies both the erase source and the panel's size.
        /// </summary>
        private static CTexture _FondMenu = CAllTexture.GetTexture(Texture.MENU_JOUEUR);
        private static CTexture _BarrePV = CAllTexture.GetTexture(Texture.BARRE_PLEINE_PV_2);
        private static CTexture _BarreEnergie = CAllTexture.GetTexture(Texture.BARRE_PLEINE_ENERGIE_2);
        private static CTexture _BarreCompetance = CAllTexture.GetTexture(Texture.BARRE_PLEINE_COMPETENCE);
        private static CTexture _Ultimate = CAllTexture.GetTexture(Texture.ULTIMATE_PLEIN_01);
        private static CTexture _PresenceArmePrincipale = CAllTexture.GetTexture(Texture.ARME_PRINCIPALE_PRESENTE);
        private static CTexture _PresenceArmeSecondaireGauche = CAllTexture.GetTexture(Texture.ARME_SECONDAIRE_GAUCHE_PRESENTE);
        private static CTexture _PresenceArmeSecondaireDroite = CAllTexture.GetTexture(Texture.ARME_SECONDAIRE_DROITE_PRESENTE);
        private static CTexture _LogoGrosArmeStandard = CAllTexture.GetTexture(Texture.LOGO_GROS_ARME_STANDARD);
        private static CTexture _LogoGrosArmeNucleaire = CAllTexture.GetTexture(Texture.LOGO_GROS_ARME_NUCLEAIRE);
        private static CTexture _LogoGrosArmeTeteChercheuse = CAllTexture.GetTexture(Texture.LOGO_GROS_ARME_TETE_CHERCHEUSE);
        private static CTexture _LogoGrosArmeFragmentation = CAllTexture.GetTexture(Texture.LOGO_GROS_ARME_FRAGMENTATION);
        private static CTexture _LogoGrosArmeGenerateurSonde = CAllTexture.GetTexture(Texture.LOGO_GROS_ARME_GENERATEUR_SONDE);
        private static CTexture _LogoPetitArmeGaucheStandard = CAllTexture.GetTexture(Texture.LOGO_PETIT_ARME_GAUCHE_STANDARD);
        private static CTexture _LogoPetitArmeDroiteStandard = CAllTexture.GetTexture(Texture.LOGO_PETIT_ARME_DROITE_STANDARD);
        private static CTexture _LogoPetitArmeGaucheTeteChercheuse = CAllTexture.GetTexture(Texture.LOGO_PETIT_ARME_GAUCHE_TETE_CHERCHEUSE);
        private static CTexture _LogoPetitArmeDroiteTeteChercheuse = CAllTexture.GetTexture(Texture.LOGO_PETIT_ARME_DROITE_TETE_CHERCHEUSE);

        /// <summary>
        /// Composite panel surface: every drawing method writes into it and GetMenu hands it out,
        /// so it stays owned by this instance until Dispose.
        /// </summary>
        Surface _Menu;

        /// <summary>
        /// Colour restored after each score digit; it is black, the same colour the digits are
        /// drawn in.
        /// </summary>
        Color _ForeColorMenu;
        Font _FontMenu;
        Font _FontScore;

        CCheckModificationMenu _CheckModificationMenu;
        /// <summary>
        /// Builds the inventory image in its own surface; Inventaire copies that image into this
        /// panel.
        /// </summary>
        CAfficheInventaireMenuJoueur _Inventaire;

        public CAfficheMenuJoueur(Device displayDevice)
        {
            // The panel surface is created from the background bitmap, so it has the background's
            // size; the bitmap is needed only while the surface is built.
            using (Bitmap Img = new Bitmap(_FondMenu.Path))
                _Menu = new Surface(Img, new SurfaceDescription(), displayDevice);
            // The background texture's surface is then copied over the whole panel before anything
            // else is drawn.
            PaintFondMenu();
            _ForeColorMenu = Color.Black;
            _FontMenu = new Font("Arial", CUtilAffiche.GetTailleFont(8), FontStyle.Regular);
            _FontScore = new Font("Arial", CUtilAffiche.GetTailleFont(14), FontStyle.Bold);
            // The menu font becomes the surface's default for DrawText; Score swaps in the score
            // font and puts this one back, so BarrePV's text uses it.
            _Menu.FontHandle = CUtilAffiche.GetHandleFont(_FontMenu);

            _CheckModificationMenu = new CCheckModificationMenu();
            _Inventaire = new CAfficheInventaireMenuJoueur(displayDevice);
        }

        private void PaintFondMenu()
        {
            PaintFondMenu(new Rectangle(0, 0, _FondMenu.Width, _FondMenu.Height));
        }
        /// <summary>
        /// Erases an element by copying the same rectangle from the background texture into the
        /// panel; source and destination share coordinates, so the rectangle must lie within the
        /// background image. It waits for the blit to finish before the caller draws on top. On
        /// failure the rectangle is logged and the exception rethrown.
        /// </summary>
        private void PaintFondMenu(Rectangle Rect)
        {
            try
            {
                Surface Temp = _FondMenu.Surface;
                _Menu.Draw(Rect, Temp, Rect, DrawFlags.Wait);
            }
            catch (Exception e)
            {
                Console.WriteLine("Rect = " + Rect);
                throw e;
            }
        }

        #region Plusieurs Surfaces
        /// <summary>
        /// Pads the score to eight digits, so 1234 becomes 00001234, and draws it as one string at
        /// the top left of a fixed 112 by 25 area that is cleared first.
        /// </summary>
        private void Score2()
        {
            Rectangle RectSource = new Rectangle(30, 41, 112, 25);
            PaintFondMenu(RectSource);

            string StrScore = CJeu.JeuEnCour.Joueur.Score.ToString();
            for (int i = StrScore.Length; i < 8; ++i)
            {
                StrScore = '0' + StrScore;
            }
            CAffiche.AfficheString(_Menu, StrScore, RectSource.X, RectSource.Y);
        }
        #endregion

        #region Surface Temporaire
        private void Score()
        {
            // Each digit gets a fixed step so the digits stay aligned as they change: the width of
            // "0" in the score font, minus half the font size, plus a font size scaled from 5. If
            // those give 14, 7 and 5, each digit sits 12 pixels after the last and 96 pixels are
            // cleared.
            int largeur = CUtilAffiche.GetSize(_FontScore, "0") - ((int)_FontScore.Size) / 2 + ((int)CUtilAffiche.GetTailleFont(5));
            int NbScore = 8;
            Rectangle RectSource = new Rectangle(30, 41, NbScore * largeur, _FontScore.Height);
            PaintFondMenu(RectSource);

            string StrScore = CJeu.JeuEnCour.Joueur.Score.ToString();
            // Zeros are prefixed up to eight characters; a longer score is kept whole, and its
            // digits past the eighth fall outside the cleared rectangle.
            for (int i = StrScore.Length; i < NbScore; ++i)
            {
                StrScore = '0' + StrScore;
            }
            // The score font is used only for these digits and the menu font is restored
            // afterwards, since other elements draw text with whatever font the surface holds.
            _Menu.FontHandle = CUtilAffiche.GetHandleFont(_FontScore);
            for (int i = 0; i < StrScore.Length; ++i)
            {
                int width = RectSource.X + largeur * i;
                _Menu.ForeColor = Color.Black;
                _Menu.DrawText(width, RectSource.Y, StrScore[i] + "", false);
                _Menu.ForeColor = _ForeColorMenu;
            }
            _Menu.FontHandle = CUtilAffiche.GetHandleFont(_FontMenu);
        }
        /// <summary>
        /// Fills the ultimate gauge from the bottom up in proportion to Energie over EnergieMax.
        /// The empty rows at the top are the full height minus its filled share: with a 40-pixel
        /// gauge and 30 of 120 energy, 40 minus 10 gives 30, so both rectangles move down 30 rows
        /// and only the bottom 10 rows are copied.
        /// </summary>
        private void Ultimate()
        {
            Rectangle RectSource = new Rectangle(68, 201, _Ultimate.Width, _Ultimate.Height);
            Rectangle RectImg = new Rectangle(0, 0, _Ultimate.Width, _Ultimate.Height);

            PaintFondMenu(RectSource);

            int tmp = (int)(_Ultimate.Height - _Ultimate.Height * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.Energie / (double)CJeu.JeuEnCour.Joueur.Vaisseau.EnergieMax));

            RectImg.Y += tmp;
            RectSource.Y += tmp;

            // Source and destination keep the same height so the copy is not stretched.
            RectSource.Height = RectImg.Height = _Ultimate.Height - RectImg.Y;

            // With no energy there are zero rows left, and nothing is drawn over the cleared
            // background.
            if (RectSource.Height == 0)
            {
                return;
            }

            CTexture Temp = _Ultimate;
            // A completely full gauge picks one of two full textures at random; RefreshMenuJoueur
            // calls this every time, so the choice changes from call to call.
            if (RectSource.Height == _Ultimate.Height)
            {
                Temp = CAllTexture.GetTextureRandom(Texture.ULTIMATE_PLEIN_01, Texture.ULTIMATE_PLEIN_02);
            }
            _Menu.Draw(RectSource, Temp.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Fills the energy bar left to right: its width is the full width times Energie over
        /// EnergieMax, truncated, so 45 of 60 on a 100-pixel bar draws 75 pixels.
        /// </summary>
        private void BarreEnergie()
        {
            Rectangle RectSource = new Rectangle(10 + 8, 137 + 22, _BarreEnergie.Width, _BarreEnergie.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreEnergie.Width, _BarreEnergie.Height);

            PaintFondMenu(RectSource);

            RectSource.Width = (int)(_BarreEnergie.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.Energie / (double)CJeu.JeuEnCour.Joueur.Vaisseau.EnergieMax));
            RectImg.Width = RectSource.Width;

            // A zero width, from no energy or a share under one pixel, skips the copy and leaves
            // the bar cleared.
            if (RectSource.Width == 0)
            {
                return;
            }

            _Menu.Draw(RectSource, _BarreEnergie.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Writes the hit points as text, rounded up so 0.3 reads as 1, then fills the bar in
        /// proportion to PV over PVMax.
        /// </summary>
        private void BarrePV()
        {
            Rectangle RectSource = new Rectangle(18, 95, _BarrePV.Width, _BarrePV.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarrePV.Width, _BarrePV.Height);
            Rectangle RectText = new Rectangle(70, 75, 70, _FontMenu.Height);

            PaintFondMenu(RectSource);
            // The text area above the bar is cleared separately from the bar itself.
            PaintFondMenu(RectText);

            _Menu.DrawText(RectText.X, RectText.Y,
                ((int)Math.Ceiling(CJeu.JeuEnCour.Joueur.Vaisseau.PV)).ToString(), false);
            // The slash and the maximum are placed at fixed offsets of 25 and 33 pixels from where
            // the current value starts.
            _Menu.DrawText(RectText.X + 25, RectText.Y, "/", false);
            _Menu.DrawText(RectText.X + 33, RectText.Y,
                (CJeu.JeuEnCour.Joueur.Vaisseau.PVMax).ToString(), false);

            RectSource.Width = (int)(_BarrePV.Width * (CJeu.JeuEnCour.Joueur.Vaisseau.PV / CJeu.JeuEnCour.Joueur.Vaisseau.PVMax));
            RectImg.Width = RectSource.Width;

            // A zero width skips the copy, leaving only the cleared background.
            if (RectImg.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarrePV.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// The three skill bars share one texture and sit 16 pixels apart (rows 247, 263, 279);
        /// each is filled by level over maximum level, so level 3 of 10 on a 100-pixel texture
        /// draws 30 pixels.
        /// </summary>
        private void BarreCompetanceNivPV()
        {
            Rectangle RectSource = new Rectangle(74, 247, _BarreCompetance.Width, _BarreCompetance.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreCompetance.Width, _BarreCompetance.Height);

            PaintFondMenu(RectSource);

            RectSource.Width = (int)(_BarreCompetance.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.NivPV / (double)CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxPV));
            RectImg.Width = RectSource.Width;

            if (RectSource.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarreCompetance.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void BarreCompetanceNivEnergie()
        {
            Rectangle RectSource = new Rectangle(74, 263, _BarreCompetance.Width, _BarreCompetance.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreCompetance.Width, _BarreCompetance.Height);

            PaintFondMenu(RectSource);

            RectSource.Width = RectImg.Width = (int)(_BarreCompetance.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.NivEnergie / (double)CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxEnergie));

            if (RectSource.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarreCompetance.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void BarreCompetanceNivVitesse()
        {
            Rectangle RectSource = new Rectangle(74, 279, _BarreCompetance.Width, _BarreCompetance.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreCompetance.Width, _BarreCompetance.Height);

            PaintFondMenu(RectSource);

            RectSource.Width = RectImg.Width = (int)(_BarreCompetance.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.NivVitesse / (double)CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxVitesse));

            if (RectSource.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarreCompetance.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Shows the slot indicator only when the slot holds a weapon; the area is cleared either
        /// way, so removing a weapon hides the indicator on the next redraw.
        /// </summary>
        private void PresenceArmePrincipale()
        {
            Rectangle RectSource = new Rectangle(23, 337, _PresenceArmePrincipale.Width, _PresenceArmePrincipale.Height);
            Rectangle RectImg = new Rectangle(0, 0, _PresenceArmePrincipale.Width, _PresenceArmePrincipale.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme == null)
            {
                return;
            }
            _Menu.Draw(RectSource, _PresenceArmePrincipale.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void PresenceArmeSecondaireGauche()
        {
            Rectangle RectSource = new Rectangle(23, 354, _PresenceArmeSecondaireGauche.Width, _PresenceArmeSecondaireGauche.Height);
            Rectangle RectImg = new Rectangle(0, 0, _PresenceArmeSecondaireGauche.Width, _PresenceArmeSecondaireGauche.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme == null)
            {
                return;
            }
            _Menu.Draw(RectSource, _PresenceArmeSecondaireGauche.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void PresenceArmeSecondaireDroite()
        {
            Rectangle RectSource = new Rectangle(23, 370, _PresenceArmeSecondaireDroite.Width, _PresenceArmeSecondaireDroite.Height);
            Rectangle RectImg = new Rectangle(0, 0, _PresenceArmeSecondaireDroite.Width, _PresenceArmeSecondaireDroite.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme == null)
            {
                return;
            }
            _Menu.Draw(RectSource, _PresenceArmeSecondaireDroite.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Fire-rate bar for the main weapon: it is cleared first, left empty when the slot has no
        /// weapon, and otherwise filled by NivVitesseTir over NivMaxVitesseTir like the skill bars.
        /// </summary>
        private void BarreCompetanceNivVitesseTirArmePrincipale()
        {
            Rectangle RectSource = new Rectangle(74, 334, _BarreCompetance.Width, _BarreCompetance.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreCompetance.Width, _BarreCompetance.Height);


            PaintFondMenu(RectSource);

            // Returning before the ratio avoids reading a weapon that is not there.
            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme == null)
            {
                return;
            }
            RectSource.Width = RectImg.Width = (int)(_BarreCompetance.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.NivVitesseTir / (double)CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.NivMaxVitesseTir));

            if (RectSource.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarreCompetance.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Same layout for the left secondary slot, 16 pixels lower, reading that slot's weapon.
        /// </summary>
        private void BarreCompetanceNivVitesseTirArmeSecondaireGauche()
        {
            Rectangle RectSource = new Rectangle(74, 350, _BarreCompetance.Width, _BarreCompetance.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreCompetance.Width, _BarreCompetance.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme == null)
            {
                return;
            }
            RectSource.Width = RectImg.Width = (int)(_BarreCompetance.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.NivVitesseTir / (double)CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.NivMaxVitesseTir));

            if (RectSource.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarreCompetance.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void BarreCompetanceNivVitesseTirArmeSecondaireDroite()
        {
            Rectangle RectSource = new Rectangle(74, 366, _BarreCompetance.Width, _BarreCompetance.Height);
            Rectangle RectImg = new Rectangle(0, 0, _BarreCompetance.Width, _BarreCompetance.Height);


            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme == null)
            {
                return;
            }
            RectSource.Width = RectImg.Width = (int)(_BarreCompetance.Width * ((double)CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.NivVitesseTir / (double)CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.NivMaxVitesseTir));

            if (RectSource.Width == 0)
            {
                return;
            }
            _Menu.Draw(RectSource, _BarreCompetance.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Draws the large logo of the main weapon's type. The rectangles are sized from the
        /// standard logo and reused for whichever logo is chosen; an empty slot leaves only the
        /// cleared background.
        /// </summary>
        private void LogoArmePrincipale()
        {
            CTexture Temp = _LogoGrosArmeStandard;
            Rectangle RectSource = new Rectangle(46, 530, Temp.Width, Temp.Height);
            Rectangle RectImg = new Rectangle(0, 0, Temp.Width, Temp.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme == null)
            {
                return;
            }

            // Each of the five handled types has its own logo; a type outside these keeps the
            // standard logo.
            switch (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.Type)
            {
                case TypeArme.STANDARD:
                    Temp = _LogoGrosArmeStandard;
                    break;
                case TypeArme.NUCLEAIRE:
                    Temp = _LogoGrosArmeNucleaire;
                    break;
                case TypeArme.TETE_CHERCHEUSE:
                    Temp = _LogoGrosArmeTeteChercheuse;
                    break;
                case TypeArme.FRAGMENTATION:
                    Temp = _LogoGrosArmeFragmentation;
                    break;
                case TypeArme.GENERATEUR_SONDE:
                    Temp = _LogoGrosArmeGenerateurSonde;
                    break;
            }
            _Menu.Draw(RectSource, Temp.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void LogoArmeSecondaireGauche()
        {
            CTexture Temp = _LogoPetitArmeGaucheStandard;
            Rectangle RectSource = new Rectangle(19, 554, Temp.Width, Temp.Height);
            Rectangle RectImg = new Rectangle(0, 0, Temp.Width, Temp.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme == null)
            {
                return;
            }

            // Only STANDARD and TETE_CHERCHEUSE have small left logos; every other type falls back
            // to the standard one.
            switch (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.Type)
            {
                case TypeArme.STANDARD:
                    Temp = _LogoPetitArmeGaucheStandard;
                    break;
                case TypeArme.TETE_CHERCHEUSE:
                    Temp = _LogoPetitArmeGaucheTeteChercheuse;
                    break;
            }
            _Menu.Draw(RectSource, Temp.Surface, RectImg, DrawFlags.DoNotWait);
        }
        private void LogoArmeSecondaireDroite()
        {
            CTexture Temp = _LogoPetitArmeDroiteStandard;
            // Mirror of the left logo at x 107, using its own right-side textures.
            Rectangle RectSource = new Rectangle(107, 554, Temp.Width, Temp.Height);
            Rectangle RectImg = new Rectangle(0, 0, Temp.Width, Temp.Height);

            PaintFondMenu(RectSource);

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme == null)
            {
                return;
            }

            switch (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.Type)
            {
                case TypeArme.STANDARD:
                    Temp = _LogoPetitArmeDroiteStandard;
                    break;
                case TypeArme.TETE_CHERCHEUSE:
                    Temp = _LogoPetitArmeDroiteTeteChercheuse;
                    break;
            }
            _Menu.Draw(RectSource, Temp.Surface, RectImg, DrawFlags.DoNotWait);
        }
        /// <summary>
        /// Copies the inventory surface into the panel only when RefreshInventaireMenuJoueur
        /// returns true. The same rectangle is used as source and destination, so the inventory
        /// surface is laid out in panel coordinates. Nothing is erased here first.
        /// </summary>
        private void Inventaire()
        {
            if (!_Inventaire.RefreshInventaireMenuJoueur())
            {
                return;
            }
            _Menu.Draw(_Inventaire.GetRectangleInventaire(), _Inventaire.GetInventaire(), _Inventaire.GetRectangleInventaire(), DrawFlags.DoNotWait);
        }
        #endregion

        /// <summary>
        /// Repaints the whole panel: the full background goes down first so every element starts
        /// from a clean image, then each element is drawn whether it changed or not.
        /// </summary>
        public void RestoreMenuJoueur()
        {
            try
            {
                PaintFondMenu();
                Score ();
                BarrePV ();
                BarreEnergie ();
                Ultimate ();
                BarreCompetanceNivPV ();
                BarreCompetanceNivEnergie () ;
                BarreCompetanceNivVitesse ();

                PresenceArmePrincipale ();
                BarreCompetanceNivVitesseTirArmePrincipale ();

                // RestoreInventaireMenuJoueur is called on the inventory before Inventaire copies
                // it, and the main weapon logo is drawn after that copy, so the logo stays on top
                // wherever the two overlap.
                _Inventaire.RestoreInventaireMenuJoueur();
                Inventaire ();
                LogoArmePrincipale ();

                PresenceArmeSecondaireGauche ();
                BarreCompetanceNivVitesseTirArmeSecondaireGauche ();
                LogoArmeSecondaireGauche ();

                PresenceArmeSecondaireDroite ();
                BarreCompetanceNivVitesseTirArmeSecondaireDroite();
                LogoArmeSecondaireDroite ();
            }
            catch (Exception e)
            {
                Console.WriteLine("RestoreMenuJoueur() : " + e.Message);
                Console.WriteLine(e.StackTrace);
                throw e;
            }
        }
        /// <summary>
        /// Partial update: each element is redrawn only when its CCheckModificationMenu check
        /// returns true. Ultimate and Inventaire run on every call, and Inventaire decides for
        /// itself through RefreshInventaireMenuJoueur.
        /// </summary>
        public void RefreshMenuJoueur()
        {
            try
            {
                if (_CheckModificationMenu.CheckModificationScore())
                {
                    Score ();
                }
                if (_CheckModificationMenu.CheckModificationPV())
                {
                    BarrePV ();
                }
                if (_CheckModificationMenu.CheckModificationEnergie())
                {
                    BarreEnergie ();
                }
                Ultimate ();
                if (_CheckModificationMenu.CheckModificationNivPV())
                {
                    BarreCompetanceNivPV ();
                }
                if (_CheckModificationMenu.CheckModificationNivEnergie())
                {
                    BarreCompetanceNivEnergie ();
                }
                if (_CheckModificationMenu.CheckModificationNivVitesse())
                {
                    BarreCompetanceNivVitesse ();
                }

                Inventaire ();

                // A change in a weapon slot redraws its indicator, fire-rate bar and logo
                // together, since all three read that slot's weapon.
                if (_CheckModificationMenu.CheckModificationArmePrincipale())
                {
                    PresenceArmePrincipale ();
                    BarreCompetanceNivVitesseTirArmePrincipale ();
                    LogoArmePrincipale ();
                }
                if (_CheckModificationMenu.CheckModificationArmeSecondaireGauche())
                {
                    PresenceArmeSecondaireGauche ();
                    BarreCompetanceNivVitesseTirArmeSecondaireGauche ();
                    LogoArmeSecondaireGauche ();
                }
                if (_CheckModificationMenu.CheckModificationArmeSecondaireDroite())
                {
                    PresenceArmeSecondaireDroite ();
                    BarreCompetanceNivVitesseTirArmeSecondaireDroite ();
                    LogoArmeSecondaireDroite ();
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("RestoreMenuJoueur() : " + e.Message);
                Console.WriteLine(e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Hands out the panel surface itself; it remains owned by this instance and becomes
        /// unusable after Dispose.
        /// </summary>
        public Surface GetMenu()
        {
            return _Menu;
        }
        /// <summary>
        /// The panel's full extent, equal to the size of the background image the surface was
        /// created from.
        /// </summary>
        public Rectangle GetRectangleMenu()
        {
            return new Rectangle(0, 0, _FondMenu.Width, _FondMenu.Height);
        }

        /// <summary>
        /// Releases the inventory and the panel surface; the shared static textures are left alone.
        /// </summary>
        public void Dispose()
        {
            _Inventaire.Dispose();
            _Menu.Dispose();
        }
    }
}
