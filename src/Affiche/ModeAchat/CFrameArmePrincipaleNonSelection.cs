/*
 * Main-weapon choice screen. It shows the equipped weapon's name and a vertical list of choices:
 * an "Aucune" entry followed by every weapon object in the player's inventory. Picking an entry
 * either unequips the weapon or swaps it with an inventory weapon, returns any previously equipped
 * weapon to the inventory, and switches to the main-weapon detail frame. Refresh first resyncs the
 * label and rebuilds the list only when the inventory no longer matches it, then lets the base
 * class redraw the components.
 */
using System;
using System.Collections.Generic;
using Jeu.GestionTexture;
using Jeu.Enum;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Arme;
using Jeu.Inventaire.Objet.Arme;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameArmePrincipaleNonSelection : CFrameRetourRessource
    {
        /// <summary>
        /// Last weapon seen on the ship's main slot. It is compared by reference to detect changes.
        /// </summary>
        protected CArme _ArmeEquipee;
        protected bool _IsArmeEquipeNull;
        protected CLabel _LabelArme;
        /// <summary>
        /// Entries currently shown. Index 0 is always the "Aucune" entry, and the inventory weapons
        /// follow.
        /// </summary>
        protected List<CCmpObjInv> _ListeArme;
        protected Device _displayDevice;

        public CFrameArmePrincipaleNonSelection(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_ARME_PRINCIPALE_NON_SELECTION))
        {
            _ArmeEquipee = null;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme == null;
            _ListeArme = new List<CCmpObjInv>();
            _displayDevice = displayDevice;
            // Clicking the weapon name switches back to the detail frame without changing
            // anything.
            _LabelArme = new CLabel(_Frame, new Rectangle(225, 210, 327, 30), "", new Font("Arial", CUtilAffiche.GetTailleFont(18)), Color.FromArgb(255, 255, 0));
            _LabelArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_LabelArme_OnComposantClicked);
            // Order matters here: the label must exist before SetArmeEquipe and SetListeArme,
            // because both write its text or rely on the frame's component list.
            SetLabelArme();
            SetArmeEquipe();
            SetListeArme();
            ListeComposant.Add(_LabelArme);
        }

        /// <summary>
        /// Game state can change while this frame is hidden, so the label and list are resynced
        /// before components redraw.
        /// </summary>
        public override void Refresh()
        {
            SetArmeEquipe();
            SetListeArme();
            base.Refresh();
        }

        void _LabelArme_OnComposantClicked(CComposant Source)
        {
            MainFrame = FrameArmePrincipaleSelection;
        }

        /// <summary>
        /// Unequipping puts the current weapon back in the inventory as an object before clearing
        /// the slot. With nothing equipped it only switches frames.
        /// </summary>
        void Aucune_OnComposantClicked(CComposant Source)
        {
            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme != null)
            {
                CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(CObjetInventaireArme.GetObjInvArmeByArme(
                    CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme));
                CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme = null;
            }
            MainFrame = FrameArmePrincipaleSelection;
        }

        /// <summary>
        /// The weapon object must be consumed from the inventory first. If that fails, nothing is
        /// equipped and the frame stays.
        /// </summary>
        void c_OnComposantClicked(CComposant Source)
        {
            CCmpObjInv c = (CCmpObjInv)Source;
            CObjetInventaireArme Arme = (CObjetInventaireArme)c.ObjetInventaire;
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerObjet(Arme)) return;
            // The outgoing weapon goes back to the inventory so swapping never loses it.
            if (CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme != null)
            {
                CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(CObjetInventaireArme.GetObjInvArmeByArme(
                    CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme));
            }
            CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme = Arme.Arme;
            MainFrame = FrameArmePrincipaleSelection;
        }

        /// <summary>
        /// Compares references, so the label only changes when a different weapon, or none, is in
        /// the slot.
        /// </summary>
        private void SetArmeEquipe()
        {
            CArme Arme = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme;
            if (Arme == _ArmeEquipee) return;

            _ArmeEquipee = Arme;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme == null;
            SetLabelArme();
        }

        private void SetLabelArme()
        {
            if (_IsArmeEquipeNull) _LabelArme.setTexte("Aucune");
            else _LabelArme.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.Nom);
        }

        /// <summary>
        /// Decides whether the shown list is stale. An empty list always needs building.
        /// </summary>
        private bool NeedRefreshListeArme()
        {
            if (_ListeArme.Count == 0) return true;
            List<CObjetInventaireArme> tmpArme = CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme();
            // The shown list has one extra "Aucune" entry. For example, 3 inventory weapons match
            // 4 shown entries, and any other count forces a rebuild.
            if (_ListeArme.Count - 1!= tmpArme.Count) return true;
            int compteur = 0;
            // Counts inventory weapons that have a shown entry holding the same object. The list
            // is stale unless the count equals the inventory size.
            foreach (CObjetInventaireArme o in tmpArme)
            {
                foreach (CCmpObjInv c in _ListeArme)
                    if (c.ObjetInventaire == o)
                    {
                        compteur++;
                    }
            }
            if (compteur == tmpArme.Count) return false;
            return true;
        }

        /// <summary>
        /// Entries are stacked from (60,250), each placed 5 pixels below the previous one's bottom.
        /// With entries 20 pixels tall, they land at y = 250, 275, 300, and so on.
        /// </summary>
        private void SetListeArme()
        {
            if (!NeedRefreshListeArme()) return;
            ClearListeArme();
            Font f = new Font("Arial", CUtilAffiche.GetTailleFont(12));
            Point Pos = new Point(60, 250);
            CCmpObjInv tmp;
            // The "Aucune" entry is built first so it always sits at the top.
            tmp = new CCmpObjInv(_Frame, new CObjetInventaireArmeAucune(), Pos, f, Color.FromArgb(255,255,0));
            _ListeArme.Add(tmp);
            Pos.Y += tmp.GetRectangleComposant().Height + 5;
            tmp.OnComposantClicked += new CComposant.ComposantClickedEventHandler(Aucune_OnComposantClicked);
            foreach (CObjetInventaireArme o in CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme())
            {   
                tmp = new CCmpObjInv(_Frame, o, Pos, f, Color.FromArgb(255, 255, 0));
                _ListeArme.Add(tmp);
                Pos.Y += tmp.GetRectangleComposant().Height + 5;
                tmp.OnComposantClicked += new CComposant.ComposantClickedEventHandler(c_OnComposantClicked);
            }
            // The entries are added to the frame's components only after all are built, so clicks
            // reach them.
            foreach (CCmpObjInv c in _ListeArme)
                ListeComposant.Add(c);
        }

        /// <summary>
        /// Removing each entry through Remove also repaints the background over its old area before
        /// the list is emptied.
        /// </summary>
        private void ClearListeArme()
        {
            {
                foreach (CCmpObjInv c in _ListeArme)
                {
                    Remove(c);
                }
                _ListeArme.Clear();
            }
        }
    }
}
