/*
 * Base for shop frames that adds two blank-labelled buttons in the top corners. The left one, at
 * (18,21), sets CFrame.MainFrame to CFrame.FramePlanVaisseau. The right one, at (541,21), sets it
 * to CFrame.FrameChantier.
 */
using Jeu.Affiche.ModeAchat;
using Microsoft.DirectX.DirectDraw;
using Jeu.GestionTexture;
using Jeu.Affiche.ModeAchat.Composant;
using System.Drawing;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameRetourChantier : CFrame
    {

        public CFrameRetourChantier(Device displayDevice, CTexture Fond)
            : base(displayDevice, Fond)
        {
            CButton BoutonRetour = new CButton(_Frame, new Rectangle(18, 21, 40, 38), "");
            CButton BoutonChantier = new CButton(_Frame, new Rectangle(541, 21, 40, 38), "");

            BoutonRetour.OnComposantClicked += Retour_OnComposantClicked;
            BoutonChantier.OnComposantClicked += Chantier_OnComposantClicked;

            _ListeComposant.Add(BoutonRetour);
            _ListeComposant.Add(BoutonChantier);
        }

        void Chantier_OnComposantClicked(CComposant Source)
        {
            CFrame.MainFrame = CFrame.FrameChantier;
        }

        void Retour_OnComposantClicked(CComposant Source)
        {
            CFrame.MainFrame = CFrame.FramePlanVaisseau;
        }
    }
}
