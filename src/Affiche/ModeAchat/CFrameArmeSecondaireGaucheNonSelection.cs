/*
 * Shows the left secondary weapon slot of the player's ship in the purchase screen and lets the
 * player swap it for a small-calibre weapon from the inventory, or empty it. A label names the
 * equipped weapon, and below it a list holds an "Aucune" entry plus one entry per small-calibre
 * inventory weapon. Each click handler moves weapons between the ship's container and the
 * inventory, then sets MainFrame to FrameArmeSecondaireGaucheSelection. Refresh re-reads the
 * container and the inventory and rebuilds the label or the list only when they changed.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectDraw;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.GestionTexture;
using Jeu.Inventaire.Objet.Arme;
using System.Drawing;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameArmeSecondaireGaucheNonSelection : CFrameRetourRessource
    {
        #region Champs

        /// <summary>
        /// Last weapon seen in the left secondary container. SetArmeEquipe compares it by reference
        /// to detect a change.
        /// </summary>
        protected CArme _ArmeEquipee;
        /// <summary>
        /// Drives SetLabelArme: true shows "Aucune", false shows the equipped weapon's name.
        /// </summary>
        protected bool _IsArmeEquipeNull;
        protected CLabel _LabelArme;
        /// <summary>
        /// Components of the weapon list. Index 0 is the "Aucune" entry, so the count is one more
        /// than the number of small-calibre weapons listed.
        /// </summary>
        protected List<CCmpObjInv> _ListeArme;

        protected Device _displayDevice;

        #endregion

        public CFrameArmeSecondaireGaucheNonSelection(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Jeu.Enum.Texture.FENETRE_MODE_ACHAT_ARME_SECONDAIRE_GAUCHE_NON_SELECTION))
        {
            _ArmeEquipee = null;
            // Set before SetLabelArme runs, because the label text depends on it.
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme == null;
            _ListeArme = new List<CCmpObjInv>();

            _displayDevice = displayDevice;

            _LabelArme = new CLabel(_Frame, new Rectangle(225, 210, 327, 30), "", new Font("Arial", CUtilAffiche.GetTailleFont(18)), Color.FromArgb(255, 255, 0));
            _LabelArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_LabelArme_OnComposantClicked);
            // The label is filled here because SetArmeEquipe returns early when the container is
            // empty. ReferenceEquals(null, null) is true against the initial null _ArmeEquipee, so
            // that call would leave the text unset.
            SetLabelArme();
            SetArmeEquipe();
            // _ListeArme is still empty here, so NeedRefreshListeArme returns true and the list is
            // built on construction.
            SetListeArme();

            ListeComposant.Add(_LabelArme);
        }

        #region Function

        /// <summary>
        /// Label first, then list, then the base refresh. Each step rebuilds its components only
        /// when the underlying data changed.
        /// </summary>
        public override void Refresh()
        {
            SetArmeEquipe();
            SetListeArme();
            base.Refresh();
        }

        #region Event
        
        /// <summary>
        /// Clicking the weapon name switches to the selection frame without changing the equipment.
        /// </summary>
        private void _LabelArme_OnComposantClicked(CComposant Source)
        {
            MainFrame = FrameArmeSecondaireGaucheSelection;
        }

        /// <summary>
        /// Handler of the "Aucune" entry. It turns the equipped weapon back into an inventory
        /// object, empties the container, then shows the selection frame. With nothing equipped it
        /// only switches frames.
        /// </summary>
        private void Aucune_OnComposantClicked(CComposant Source)
        {
            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme != null)
            {
                CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(CObjetInventaireArme.GetObjInvArmeByArme(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme));
                CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme = null;
            }

            MainFrame = FrameArmeSecondaireGaucheSelection;
        }

        /// <summary>
        /// Handler of each small-calibre entry: it equips the clicked inventory weapon and returns
        /// any previous one to the inventory.
        /// </summary>
        private void c_OnComposantClicked(CComposant Source)
        {
            CCmpObjInv cmpObjInv = (CCmpObjInv)Source;
            CObjetInventaireArme objInvArme = (CObjetInventaireArme)cmpObjInv.ObjetInventaire;
            // When the inventory cannot give up the object, nothing changes and the frame stays as
            // it is.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerObjet(objInvArme)) return;

            // The previous weapon is put back as an inventory object so the assignment below does
            // not simply overwrite it.
            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme != null)
            {
                CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(CObjetInventaireArme.GetObjInvArmeByArme(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme));
            }
            
            // The cast holds because SetListeArme attaches this handler only to PETIT_CALIBRE
            // entries.
            CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme = (CArmePetitCalibre)objInvArme.Arme;

            MainFrame = FrameArmeSecondaireGaucheSelection;
        }

        #endregion

        #region Label

        /// <summary>
        /// Syncs the cache with the container and rewrites the label only when a different weapon
        /// instance is equipped.
        /// </summary>
        private void SetArmeEquipe()
        {
            CArme Value = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme;
            if (ReferenceEquals(Value,_ArmeEquipee)) return;
            _ArmeEquipee = Value;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme == null;
            SetLabelArme();
        }

        private void SetLabelArme()
        {
            if (_IsArmeEquipeNull)
                _LabelArme.setTexte("Aucune");
            else
                _LabelArme.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.Nom);
        }

        #endregion

        /// <summary>
        /// Returns true when the list was never built, when the number of small-calibre inventory
        /// weapons differs from the listed count, or when one of them is not found by reference
        /// among the listed entries.
        /// </summary>
        private bool NeedRefreshListeArme()
        {
            if (_ListeArme.Count == 0) return true;

            List<CObjetInventaireArme> lst = CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme();
            int NbPetitCalibre = 0;

            foreach (CObjetInventaireArme objInv in lst)
            {
                if (objInv.Arme.TypeCalibre == TypeCalibre.PETIT_CALIBRE) NbPetitCalibre++;
            }

            // Subtracting one skips the "Aucune" entry. For example, 4 components and 3
            // small-calibre weapons match, while 4 components and 2 weapons do not.
            if (_ListeArme.Count - 1 != NbPetitCalibre) return true;

            int NbPetitCalibreCorrespondant = 0;
            foreach (CObjetInventaireArme objInv in lst)
            {
                if (objInv.Arme.TypeCalibre != TypeCalibre.PETIT_CALIBRE) continue;

                foreach (CCmpObjInv cmpObjInv in _ListeArme)
                {
                    // Matching is by reference, so an inventory object replaced by a different
                    // instance forces a rebuild.
                    if (ReferenceEquals(cmpObjInv.ObjetInventaire, objInv))
                    {
                        NbPetitCalibreCorrespondant++;
                        continue;
                    }
                }
            }

            return NbPetitCalibreCorrespondant != NbPetitCalibre;
        }

        /// <summary>
        /// Rebuilds the list from scratch: old components are removed first, then the "Aucune"
        /// entry and the small-calibre weapons are laid out top to bottom.
        /// </summary>
        private void SetListeArme()
        {
            if (!NeedRefreshListeArme()) return;
            ClearListeArme();
            
            Font font = new Font("Arial", CUtilAffiche.GetTailleFont(12));
            // Top-left of the first entry. Each next entry starts 5 pixels below the previous
            // one's height, so entries 20 high start at y 250, 275, 300.
            Point pt = new Point(60, 250);

            CCmpObjInv cmp = new CCmpObjInv(_Frame, new CObjetInventaireArmeAucune(), pt, font, Color.FromArgb(255, 255, 0));
            _ListeArme.Add(cmp);
            pt.Y += cmp.GetRectangleComposant().Height + 5;
            cmp.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Aucune_OnComposantClicked);

            CCmpObjInv c;
            foreach (CObjetInventaireArme objInv in CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme())
            {
                if (objInv.Arme.TypeCalibre != Jeu.Enum.TypeCalibre.PETIT_CALIBRE) continue;
                
                c = new CCmpObjInv(_Frame, objInv, pt, font, Color.FromArgb(255, 255, 0));
                _ListeArme.Add(c);
                pt.Y += c.GetRectangleComposant().Height + 5;
                c.OnComposantClicked += new CComposant.ComposantClickedEventHandler(c_OnComposantClicked);
            }

            // Components are registered with the frame only after all of them are created, in list
            // order.
            foreach (CCmpObjInv cmpobj in _ListeArme) ListeComposant.Add(cmpobj);
        }

        /// <summary>
        /// Takes the components out of the frame as well as out of the list, so a rebuild does not
        /// keep the old entries in the frame.
        /// </summary>
        private void ClearListeArme()
        {
            foreach (CCmpObjInv comp in _ListeArme) Remove(comp);
            _ListeArme.Clear();
        }

        #endregion
    }
}
