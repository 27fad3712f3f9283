/*
 * Shows the weapon in the ship's right secondary slot, followed by a clickable list made of a
 * "none" entry and one entry per small-calibre weapon in the inventory. Clicking the label
 * switches MainFrame to the selection frame. Clicking an entry swaps weapons between the inventory
 * and the slot, then also switches. Refresh re-reads the slot and rebuilds the list only when the
 * inventory's small-calibre weapons no longer match the entries shown. Every component is
 * registered in the inherited ListeComposant, and list entries are removed from it before each
 * rebuild.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameArmeSecondaireDroiteNonSelection : CFrameRetourRessource
    {
        /// <summary>
        /// Last weapon seen in the slot, compared by reference so the label is rewritten only when
        /// the slot changes.
        /// </summary>
        protected Arme.CArme _ArmeEquipee;
        /// <summary>
        /// True when the slot is empty. SetLabelArme reads it to pick between "Aucune" and the
        /// weapon name.
        /// </summary>
        protected bool _IsArmeEquipeNull;
        protected Composant.CLabel _LabelArme;
        /// <summary>
        /// Entry 0 is always the "none" entry, followed by one entry per small-calibre inventory
        /// weapon. NeedRefreshListeArme relies on this layout when it compares Count - 1 with the
        /// inventory count.
        /// </summary>
        protected List<Composant.CCmpObjInv> _ListeArme;


        protected Device _displayDevice;
        public CFrameArmeSecondaireDroiteNonSelection(Device displayDevice)
            : base(displayDevice, GestionTexture.CAllTexture.GetTexture(Enum.Texture.FENETRE_MODE_ACHAT_ARME_SECONDAIRE_DROITE_NON_SELECTION))
        {
            _ArmeEquipee = null;
            // Must be set before SetLabelArme below. With an empty slot, SetArmeEquipe sees null
            // == null, returns early, and never sets the label itself.
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme == null;
            _ListeArme = new List<Composant.CCmpObjInv>();

            _displayDevice = displayDevice;

            _LabelArme = new Composant.CLabel(_Frame, new System.Drawing.Rectangle(225, 210, 327, 30),
                "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(18f)), System.Drawing.Color.FromArgb(255, 255, 0));
            _LabelArme.OnComposantClicked += new Composant.CComposant.ComposantClickedEventHandler(_LabelArme_OnComposantClicked);
            SetLabelArme();

            SetArmeEquipe();
            SetListeArme();

            // The label is added after the list entries, which SetListeArme has already put into
            // ListeComposant.
            ListeComposant.Add(_LabelArme);
        }

        public override void Refresh()
        {
            // The slot is read first so the label is up to date. The list is then rebuilt if
            // needed before the base refresh.
            SetArmeEquipe();
            SetListeArme();

            base.Refresh();
        }

        private void _LabelArme_OnComposantClicked(Composant.CComposant Source)
        {
            CFrame.MainFrame = CFrame.FrameArmeSecondaireDroiteSelection;
        }

        /// <summary>
        /// If a weapon is equipped, it goes back to the inventory and the slot is emptied. With an
        /// empty slot nothing changes, but the frame still switches.
        /// </summary>
        private void Aucune_OnComposantClicked(Composant.CComposant Source)
        {
            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme != null)
            {
                CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(Inventaire.Objet.Arme.CObjetInventaireArme.GetObjInvArmeByArme(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme));
                CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme = null;
            }

            CFrame.MainFrame = CFrame.FrameArmeSecondaireDroiteSelection;
            
        }

        private void c_OnComposantClicked(Composant.CComposant Source)
        {
            // Only entries built in the loop of SetListeArme subscribe here, and each of them
            // wraps a CObjetInventaireArme.
            Composant.CCmpObjInv c = (Composant.CCmpObjInv)Source;
            Inventaire.Objet.Arme.CObjetInventaireArme oiai = (Inventaire.Objet.Arme.CObjetInventaireArme)c.ObjetInventaire;
            // One copy is taken out of the inventory first. If that fails, the slot and frame stay
            // as they are.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerObjet(oiai))
                return;

            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme != null)
            {
                // The previously equipped weapon returns to the inventory before the slot is
                // overwritten, so it is not lost.
                CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(Inventaire.Objet.Arme.CObjetInventaireArme.GetObjInvArmeByArme(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme));
            }
            // The list holds only PETIT_CALIBRE weapons, which is what the cast to
            // CArmePetitCalibre relies on.
            CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme = (Arme.PetitCalibre.CArmePetitCalibre)oiai.Arme;

            CFrame.MainFrame = CFrame.FrameArmeSecondaireDroiteSelection;
        }


        private void SetArmeEquipe()
        {
            Arme.CArme ArmeEquipee = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme;
            if (ArmeEquipee == _ArmeEquipee)
                return;

            _ArmeEquipee = ArmeEquipee;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme == null;

            SetLabelArme();
        }

        private void SetLabelArme()
        {
            if (_IsArmeEquipeNull)
                _LabelArme.setTexte("Aucune");
            else
                _LabelArme.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.Nom);
        }

        /// <summary>
        /// Returns true when the list is empty, when the entry count no longer matches, or when
        /// some small-calibre inventory weapon has no entry. Example: 2 such weapons and 3 entries
        /// pass the count check, then both weapons must be found among the entries.
        /// </summary>
        private bool NeedRefreshListeArme()
        {
            if (_ListeArme.Count == 0)
                return true;

            List<Inventaire.Objet.Arme.CObjetInventaireArme> LOIA = CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme();
            int Nb = 0;

            foreach (Inventaire.Objet.Arme.CObjetInventaireArme oiai in LOIA)
            {
                if (oiai.Arme.TypeCalibre == Enum.TypeCalibre.PETIT_CALIBRE)
                    Nb++;
            }

            // One is subtracted for the "none" entry, which has no inventory counterpart.
            if (_ListeArme.Count - 1 != Nb)
                return true;

            int NbValide = 0;
            foreach (Inventaire.Objet.Arme.CObjetInventaireArme oiai in LOIA)
            {
                if (oiai.Arme.TypeCalibre != Enum.TypeCalibre.PETIT_CALIBRE)
                    continue;

                // Matching is by reference. The "none" entry wraps its own new object, so it never
                // matches an inventory weapon.
                foreach (Composant.CCmpObjInv c in _ListeArme)
                    if (c.ObjetInventaire == oiai)
                    {
                        NbValide++;
                    }
            }

            return NbValide != Nb;
        }

        private void SetListeArme()
        {
            if (!NeedRefreshListeArme())
                return;

            ClearListeArme();

            Font font = new Font("Arial", CUtilAffiche.GetTailleFont(12f));
            // Entries stack downward from (60, 250), each placed below the previous one's height
            // plus a 5 pixel gap.
            Point p = new Point(60, 250);

            Composant.CCmpObjInv ComposantObjetInventaire = new Composant.CCmpObjInv(_Frame, new Inventaire.Objet.Arme.CObjetInventaireArmeAucune(),
                p, font, Color.FromArgb(255, 255, 0));
            _ListeArme.Add(ComposantObjetInventaire);

            p.Y += ComposantObjetInventaire.GetRectangleComposant().Height + 5;
            ComposantObjetInventaire.OnComposantClicked += new Composant.CComposant.ComposantClickedEventHandler(Aucune_OnComposantClicked);

            Composant.CCmpObjInv c;
            foreach (Inventaire.Objet.Arme.CObjetInventaireArme oiai in CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme())
            {
                if (oiai.Arme.TypeCalibre != Enum.TypeCalibre.PETIT_CALIBRE)
                    continue;

                c = new Composant.CCmpObjInv(_Frame, oiai, p, font, Color.FromArgb(255, 255, 0));
                _ListeArme.Add(c);

                p.Y += c.GetRectangleComposant().Height + 5;
                c.OnComposantClicked += new Composant.CComposant.ComposantClickedEventHandler(c_OnComposantClicked);
            }

            // The new entries are registered only now, after all of them have been built and
            // positioned.
            foreach (Composant.CCmpObjInv c1 in _ListeArme)
                ListeComposant.Add(c1);
        }

        private void ClearListeArme()
        {
            // Old entries are removed from the inherited component list first. Clearing only
            // _ListeArme would leave them registered there.
            foreach (Composant.CCmpObjInv c in _ListeArme)
                Remove(c);
            _ListeArme.Clear();
        }
    }
}
