/*
 * Base for purchase frames that share two top-corner buttons: the left one at (18,21) returns to
 * the ship-plan frame and the right one at (541,21) opens the resource frame. The buttons have no
 * text, so the frame's background supplies their look. They are added before any subclass
 * component, so they take click priority over anything that overlaps them.
 */
using System.Drawing;
using Microsoft.DirectX.DirectDraw;
using Jeu.GestionTexture;
using Jeu.Enum;
using Jeu.Affiche.ModeAchat.Composant;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameRetourRessource : CFrame
    {
        public CFrameRetourRessource(Device displayDevice, CTexture Fond)
            : base(displayDevice, Fond)
        {
            CButton BoutonRetour = new CButton(_Frame, new Rectangle(18, 21, 40, 38), "");
            CButton BoutonRessource = new CButton(_Frame, new Rectangle(541, 21, 40, 38), "");
            BoutonRetour.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Retour_OnComposantClicked);
            BoutonRessource.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Ressource_OnComposantClicked);
            _ListeComposant.Add(BoutonRetour);
            _ListeComposant.Add(BoutonRessource);
        }

        void Ressource_OnComposantClicked(CComposant Source)
        {
            MainFrame = FrameRessource;
        }

        void Retour_OnComposantClicked(CComposant Source)
        {
            MainFrame = FramePlanVaisseau;
        }
    }
}
