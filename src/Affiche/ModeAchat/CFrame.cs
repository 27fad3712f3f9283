/*
 * Builds and switches the purchase-menu screens ("frames"). Each frame is a DirectDraw surface
 * with a background texture and an ordered list of components. InitFrames creates one instance of
 * each of the twelve subclasses into shared static fields and shows the ship-plan frame first.
 * After that, the current frame receives clicks, Refresh and Restore calls. Component click
 * handlers switch screens by assigning MainFrame, and SetMainFrame and GetMainFrame translate
 * between those instances and the FrameMenuAchat enum. RestoreFrames and DisposeFrames walk the
 * same twelve fields, so InitFrames must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Affiche.ModeAchat.Composant;

namespace Jeu.Affiche.ModeAchat
{
    class CFrame
    {
        #region Variable

        /// <summary>
        /// The frame currently shown. It is static, so every subclass reads and replaces the same
        /// value. It stays null until InitFrames or a setter assigns it.
        /// </summary>
        protected static CFrame _MainFrame = null;

        /// <summary>
        /// Surface that this frame's background and all its components are drawn onto. Components
        /// receive it in their constructors.
        /// </summary>
        protected Surface _Frame;
        /// <summary>
        /// Background texture. It supplies both the initial image and the pixels used to erase
        /// areas later.
        /// </summary>
        protected CTexture _FondFrame;
        /// <summary>
        /// Frame bounds, anchored at (0,0) with the texture's width and height. The full-frame
        /// repaint uses it as both source and destination rectangle.
        /// </summary>
        protected Rectangle _Rectangle;
        /// <summary>
        /// Components in insertion order. Click stops at the first one that reports a hit, so
        /// components added earlier win where they overlap.
        /// </summary>
        protected List<CComposant> _ListeComposant;
        /// <summary>
        /// Starts at NO_SELECTION. Only subclasses change it, and callers read it through
        /// GetSelection.
        /// </summary>
        protected SelectionMenuAchat _Selection;
        /// <summary>
        /// Starts at NO_ACTION and is exposed read-only through GetAction.
        /// </summary>
        protected ActionMenuAchat _Action;

        /// <summary>
        /// Frame Toutes les Frames seront des instances de CFrame
        /// </summary>
        protected static CFrame FramePlanVaisseau;
        protected static CFrame FrameReacteur;
        protected static CFrame FrameEnergie;
        protected static CFrame FrameBlindage;
        protected static CFrame FrameArmeSecondaireDroiteSelection;
        protected static CFrame FrameArmeSecondaireDroiteNonSelection;
        protected static CFrame FrameArmeSecondaireGaucheSelection;
        protected static CFrame FrameArmeSecondaireGaucheNonSelection;
        protected static CFrame FrameChantier;
        protected static CFrame FrameRessource;
        protected static CFrame FrameArmePrincipaleSelection;
        protected static CFrame FrameArmePrincipaleNonSelection;

        #endregion

        #region Constructeur

        /// <summary>
        /// The base constructor runs before any subclass constructor body, so _Frame and
        /// _ListeComposant already exist when subclasses add their components.
        /// </summary>
        public CFrame(Device displayDevice, CTexture Fond)
        {
            _Selection = SelectionMenuAchat.NO_SELECTION;
            _Action = ActionMenuAchat.NO_ACTION;

            _FondFrame = Fond;
            // The bitmap is only needed while the surface is built from it, and the using block
            // disposes it right after.
            using (Bitmap Img = new Bitmap(_FondFrame.Path))
                _Frame = new Surface(Img, new SurfaceDescription(), displayDevice);
            _Rectangle = new Rectangle(0,0,_FondFrame.Width,_FondFrame.Height);

            _ListeComposant = new List<CComposant>();

            // Fills the new surface with the texture so the frame starts with its full background
            // before any component draws.
            PaintFondFrame();

        }
        
        /// <summary>
        /// Subclass constructors read the running game (CJeu.JeuEnCour), so the player and ship
        /// must exist before this is called.
        /// </summary>
        public static void InitFrames(Device displayDevice)
        {
            FramePlanVaisseau = new CFramePlanVaisseau(displayDevice);
            FrameReacteur = new CFrameReacteur(displayDevice);
            FrameEnergie = new CFrameEnergie(displayDevice);
            FrameBlindage = new CFrameBlindage(displayDevice);
            FrameArmeSecondaireDroiteSelection = new CFrameArmeSecondaireDroiteSelection(displayDevice);
            FrameArmeSecondaireDroiteNonSelection = new CFrameArmeSecondaireDroiteNonSelection(displayDevice);
            FrameArmeSecondaireGaucheSelection = new CFrameArmeSecondaireGaucheSelection(displayDevice);
            FrameArmeSecondaireGaucheNonSelection = new CFrameArmeSecondaireGaucheNonSelection(displayDevice);
            FrameChantier = new CFrameChantier(displayDevice);
            FrameRessource = new CFrameRessource(displayDevice);
            FrameArmePrincipaleSelection = new CFrameArmePrincipaleSelection(displayDevice);
            FrameArmePrincipaleNonSelection = new CFrameArmePrincipaleNonSelection(displayDevice);
            // The ship-plan frame is the first one shown.
            MainFrame = FramePlanVaisseau;
        }

        /// <summary>
        /// Repaints every frame's background and components, for example after the display surfaces
        /// need rebuilding. It touches all twelve fields, so InitFrames must have run.
        /// </summary>
        public static void RestoreFrames()
        {
            FramePlanVaisseau.Restore();
            FrameReacteur.Restore();
            FrameEnergie.Restore();
            FrameBlindage.Restore();
            FrameArmeSecondaireDroiteSelection.Restore();
            FrameArmeSecondaireDroiteNonSelection.Restore();
            FrameArmeSecondaireGaucheSelection.Restore();
            FrameArmeSecondaireGaucheNonSelection.Restore();
            FrameChantier.Restore();
            FrameRessource.Restore();
            FrameArmePrincipaleSelection.Restore();
            FrameArmePrincipaleNonSelection.Restore();
        }

        /// <summary>
        /// Releases each frame's surface. Frames are not usable for drawing after this.
        /// </summary>
        public static void DisposeFrames()
        {
            FramePlanVaisseau.Dispose();
            FrameReacteur.Dispose();
            FrameEnergie.Dispose();
            FrameBlindage.Dispose();
            FrameArmeSecondaireDroiteSelection.Dispose();
            FrameArmeSecondaireDroiteNonSelection.Dispose();
            FrameArmeSecondaireGaucheSelection.Dispose();
            FrameArmeSecondaireGaucheNonSelection.Dispose();
            FrameChantier.Dispose();
            FrameRessource.Dispose();
            FrameArmePrincipaleSelection.Dispose();
            FrameArmePrincipaleNonSelection.Dispose();
        }
        #endregion

        #region Gestion MainFrame

        /// <summary>
        /// Maps an enum value to its frame instance. Any value not listed, such as NO_FRAME, leaves
        /// the current frame unchanged.
        /// </summary>
        public static void SetMainFrame(FrameMenuAchat Frame)
        {
            switch (Frame)
            {
                case FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION:
                    _MainFrame = FrameArmePrincipaleNonSelection;
                    break;
                case FrameMenuAchat.ARME_PRINCIPALE_SELECTION:
                    _MainFrame = FrameArmePrincipaleSelection;
                    break;
                case FrameMenuAchat.ARME_SECONDAIRE_DROITE_NON_SELECTION:
                    _MainFrame = FrameArmeSecondaireDroiteNonSelection;
                    break;
                case FrameMenuAchat.ARME_SECONDAIRE_DROITE_SELECTION:
                    _MainFrame = FrameArmeSecondaireDroiteSelection;
                    break;
                case FrameMenuAchat.ARME_SECONDAIRE_GAUCHE_NON_SELECTION:
                    _MainFrame = FrameArmeSecondaireGaucheNonSelection;
                    break;
                case FrameMenuAchat.ARME_SECONDAIRE_GAUCHE_SELECTION:
                    _MainFrame = FrameArmeSecondaireGaucheSelection;
                    break;
                case FrameMenuAchat.BLINDAGE:
                    _MainFrame = FrameBlindage;
                    break;
                case FrameMenuAchat.CHANTIER:
                    _MainFrame = FrameChantier;
                    break;
                case FrameMenuAchat.ENERGIE:
                    _MainFrame = FrameEnergie;
                    break;
                case FrameMenuAchat.PLAN_VAISSEAU:
                    _MainFrame = FramePlanVaisseau;
                    break;
                case FrameMenuAchat.REACTEUR:
                    _MainFrame = FrameReacteur;
                    break;
                case FrameMenuAchat.RESSOURCE:
                    _MainFrame = FrameRessource;
                    break;
            }
        }

        /// <summary>
        /// Reverse of SetMainFrame by reference comparison. It returns NO_FRAME when no frame is
        /// set or the current one is not among the twelve fields.
        /// </summary>
        public static FrameMenuAchat GetMainFrame()
        {
            if (_MainFrame == FrameArmePrincipaleNonSelection) return FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION;
            else if (_MainFrame == FrameArmePrincipaleSelection) return FrameMenuAchat.ARME_PRINCIPALE_SELECTION;
            else if (_MainFrame == FrameArmeSecondaireDroiteNonSelection) return FrameMenuAchat.ARME_SECONDAIRE_DROITE_NON_SELECTION;
            else if (_MainFrame == FrameArmeSecondaireDroiteSelection) return FrameMenuAchat.ARME_SECONDAIRE_DROITE_SELECTION;
            else if (_MainFrame == FrameArmeSecondaireGaucheNonSelection) return FrameMenuAchat.ARME_SECONDAIRE_GAUCHE_NON_SELECTION;
            else if (_MainFrame == FrameArmeSecondaireGaucheSelection) return FrameMenuAchat.ARME_SECONDAIRE_GAUCHE_SELECTION;
            else if (_MainFrame == FrameBlindage) return FrameMenuAchat.BLINDAGE;
            else if (_MainFrame == FrameChantier) return FrameMenuAchat.CHANTIER;
            else if (_MainFrame == FrameEnergie) return FrameMenuAchat.ENERGIE;
            else if (_MainFrame == FramePlanVaisseau) return FrameMenuAchat.PLAN_VAISSEAU;
            else if (_MainFrame == FrameReacteur) return FrameMenuAchat.REACTEUR;
            else if (_MainFrame == FrameRessource) return FrameMenuAchat.RESSOURCE;
            else  return FrameMenuAchat.NO_FRAME;
        }

        /// <summary>
        /// Plain get/set with no checks. Subclass click handlers assign frame fields here directly
        /// to change screens.
        /// </summary>
        public static CFrame MainFrame
        {
            get 
            { 
                return _MainFrame; 
            }
            set 
            { 
                _MainFrame = value; 
            }
        }

        #endregion
        #region Getter/Setter

        public List<CComposant> ListeComposant
        {
            get 
            { 
                return _ListeComposant; 
            }
        }

        public SelectionMenuAchat GetSelection
        {
            get
            {
                return _Selection;
            }
        }

        public ActionMenuAchat GetAction
        {
            get
            {
                return _Action;
            }
        }
        #endregion
        #region Method Public

        /// <summary>
        /// Passes the point to each component in list order and stops at the first one whose Click
        /// returns true. A miss on every component does nothing.
        /// </summary>
        public void Click(Point p)
        {
            try
            {
                foreach(CComposant c in _ListeComposant)   
                    if (c.Click(p)) return;
            }
            catch (Exception e)
            {
                // Logs the message and stack before rethrowing, so the caller still sees the
                // failure.
                Console.Out.WriteLine(e.Message);
                Console.Out.WriteLine(e.StackTrace);
                throw e;
            }
        }

        #endregion

        #region Method Protected

        /// <summary>
        /// Returns false without drawing when the component was not in the list. Otherwise it
        /// erases the component by copying the background back over its rectangle.
        /// </summary>
        protected bool Remove(CComposant c)
        {
            if (!_ListeComposant.Remove(c)) return false;
            PaintFondFrame(c.GetRectangleComposant());
            return true;
        }
        #endregion

        #region Method Private

        private void PaintFondFrame()
        {
            PaintFondFrame(_Rectangle);
        }

        /// <summary>
        /// Copies the given rectangle from the background texture onto the same rectangle of the
        /// frame surface. This works because both surfaces have the texture's size. DrawFlags.Wait
        /// makes the blit wait until it can be performed.
        /// </summary>
        private void PaintFondFrame(Rectangle Rect)
        {
            try
            {
                Surface Texture = _FondFrame.Surface;

                _Frame.Draw(
                    Rect,
                    Texture,
                    Rect,
                    DrawFlags.Wait);
            }
            catch (Exception e)
            {
                Console.Out.WriteLine(e.Message);
                Console.Out.WriteLine(e.StackTrace);
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// Subclasses override this to resync with game state first, then call it so every
        /// component redraws itself.
        /// </summary>
        public virtual void Refresh()
        {
            try
            {
                foreach (CComposant c in _ListeComposant)
                    c.Refresh();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine(e.Message);
                Console.Out.WriteLine(e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Background first, then components, so the components end up drawn on top of it.
        /// </summary>
        public virtual void Restore()
        {
            try
            {
                PaintFondFrame();

                foreach (CComposant c in _ListeComposant)
                    c.Restore();
            }
            catch (Exception e)
            {
                Console.Out.WriteLine(e.Message);
                Console.Out.WriteLine(e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Surface the caller blits to the screen for this frame.
        /// </summary>
        public Surface GetFrame()
        {
            return _Frame;
        }

        public Rectangle GetRectangleFrame()
        {
            return _Rectangle;
        }

        /// <summary>
        /// Releases the frame surface itself. Only _Frame is disposed here.
        /// </summary>
        public void Dispose()
        {
            _Frame.Dispose();
        }
    }
}
