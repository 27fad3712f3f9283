/*
 * Ship-plan screen of the purchase mode. The constructor lays ten unlabelled buttons over the
 * frame texture, and a click sends the interface to the matching sub-frame by replacing the static
 * CFrame.MainFrame. The frame holds no state of its own; navigation goes only through that shared
 * static, so the new screen appears wherever MainFrame is read.
 */
using Jeu.Enum;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX.DirectDraw;
using Microsoft.DirectX.AudioVideoPlayback;
using SD = System.Drawing;

using Jeu.Affiche.ModeAchat.Composant;
using Jeu.GestionTexture;


namespace Jeu.Affiche.ModeAchat
{
	/// <summary>
	/// Description résumée de CFramePlanVaisseau.
	/// </summary>
	class CFramePlanVaisseau : CFrame
	{


		public CFramePlanVaisseau(Microsoft.DirectX.DirectDraw.Device displayDevice) :
			base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_PLAN_VAISSEAU))
		{
			// Each button gets an empty caption, so only its rectangle on _Frame defines where it
			// responds.
			CButton ButtonArmePrincipale = new CButton(_Frame, new SD.Rectangle(439, 163, 133, 18), "");
			CButton ButtonRessource = new CButton(_Frame, new SD.Rectangle(66, 185, 106, 18), "");
			// Resources and shipyard each have two zones, a 38 by 38 square and an 18-pixel-high
			// strip starting at its right edge (x 66), wired to one shared handler.
			CButton ButtonRessource2 = new CButton(_Frame, new SD.Rectangle(28, 163, 38, 38), "");
			CButton ButtonChantier = new CButton(_Frame, new SD.Rectangle(66, 235, 77, 18), "");
			CButton ButtonChantier2 = new CButton(_Frame, new SD.Rectangle(28, 213, 38, 38), "");
			CButton ButtonArmeSecondaireGauche = new CButton(_Frame, new SD.Rectangle(28, 304, 209, 18), "");
			CButton ButtonArmeSecondaireDroite = new CButton(_Frame, new SD.Rectangle(377, 276, 196, 18), "");
			CButton ButtonBlindage = new CButton(_Frame, new SD.Rectangle(498, 375, 75, 18), "");
			CButton ButtonEnergie = new CButton(_Frame, new SD.Rectangle(27, 427, 65, 18), "");
			CButton ButtonReacteur = new CButton(_Frame, new SD.Rectangle(495, 528, 78, 18), "");

			// Two handlers are attached twice across the ten buttons, so eight distinct target
			// frames can be reached.
			ButtonArmePrincipale.OnComposantClicked += new CComposant.ComposantClickedEventHandler(ArmePrincipale_OnComposantClicked);
			ButtonRessource.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Ressource_OnComposantClicked);
			ButtonRessource2.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Ressource_OnComposantClicked);
			ButtonChantier.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Chantier_OnComposantClicked);
			ButtonChantier2.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Chantier_OnComposantClicked);
			ButtonArmeSecondaireGauche.OnComposantClicked += new CComposant.ComposantClickedEventHandler(ArmeSecondaireGauche_OnComposantClicked);
			ButtonArmeSecondaireDroite.OnComposantClicked += new CComposant.ComposantClickedEventHandler(ArmeSecondaireDroite_OnComposantClicked);
			ButtonBlindage.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Blindage_OnComposantClicked);
			ButtonEnergie.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Energie_OnComposantClicked);
			ButtonReacteur.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Reacteur_OnComposantClicked);

			// Every button is also stored in the inherited _ListeComposant, the frame's collection
			// of components.
			_ListeComposant.Add(ButtonArmePrincipale);
			_ListeComposant.Add(ButtonRessource);
			_ListeComposant.Add(ButtonRessource2);
			_ListeComposant.Add(ButtonChantier);
			_ListeComposant.Add(ButtonChantier2);
			_ListeComposant.Add(ButtonArmeSecondaireGauche);
			_ListeComposant.Add(ButtonArmeSecondaireDroite);
			_ListeComposant.Add(ButtonBlindage);
			_ListeComposant.Add(ButtonEnergie);
			_ListeComposant.Add(ButtonReacteur);
		}

		/// <summary>
		/// Each handler ignores Source and only swaps the static MainFrame for one of CFrame's
		/// static frames, so the change applies to the whole purchase mode, not just this instance.
		/// </summary>
		private void Reacteur_OnComposantClicked(CComposant Source)
		{
			CFrame.MainFrame = CFrame.FrameReacteur;
		}

		private void Energie_OnComposantClicked(CComposant Source)
		{
			CFrame.MainFrame = CFrame.FrameEnergie;
		}

		private void Blindage_OnComposantClicked(CComposant Source)
		{
			CFrame.MainFrame = CFrame.FrameBlindage;
		}

		private void ArmeSecondaireDroite_OnComposantClicked(CComposant Source)
		{
			CFrame.MainFrame = CFrame.FrameArmeSecondaireDroiteSelection;
		}

		private void ArmeSecondaireGauche_OnComposantClicked(CComposant Source)
		{
			CFrame.MainFrame = CFrame.FrameArmeSecondaireGaucheSelection;
		}

		private void Chantier_OnComposantClicked(CComposant Source)
		{
			// This handler is reached from both shipyard zones.
			CFrame.MainFrame = CFrame.FrameChantier;
		}

		private void Ressource_OnComposantClicked(CComposant Source)
		{
			// This handler is reached from both resource zones.
			CFrame.MainFrame = CFrame.FrameRessource;
		}

		private void ArmePrincipale_OnComposantClicked(CComposant Source)
		{
			CFrame.MainFrame = CFrame.FrameArmePrincipaleSelection;
		}
	}
}
