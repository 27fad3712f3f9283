/*
 * Main-weapon detail screen. It shows the equipped weapon's name, its description, its fire-rate
 * level, the resources needed for the next level, and a "Niveau suivant" button that buys that
 * level. SetArmeEquipe detects a weapon change and cascades into the level label, the cost lines,
 * the name and the description. SetEnable then decides whether the button can be used, and Refresh
 * runs both before the base redraw. The level number doubles as the index into
 * CRessourcePourConstruction.VitesseTir, so the entry at level n is the cost of going from n to
 * n+1.
 */
using System;
using System.Collections.Generic;
using Jeu.GestionTexture;
using Jeu.Enum;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Inventaire.Objet.Ressource;
using Jeu.Arme;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameArmePrincipaleSelection : CFrameRetourRessource
    {
        protected CArme _ArmeEquipee;
        protected bool _IsArmeEquipeNull;
        /// <summary>
        /// Current fire-rate level as last displayed. SetArmeEquipe sets it to -1 so the next
        /// SetNivVitesseTir always rebuilds.
        /// </summary>
        protected int _NivVitesseTir;
        /// <summary>
        /// Highest fire-rate level of the equipped weapon. At this level the label reads "MAX" and
        /// no cost is shown.
        /// </summary>
        protected int _NivMaxVitesseTir;
        protected CLabel _LabelArme;
        protected CLabel _LabelDescription;
        protected CLabel _LabelNivVitesseTir;
        protected CButton _NivSuivant;
        /// <summary>
        /// Cost lines for the next level, owned by this frame and also present in the component
        /// list.
        /// </summary>
        protected List<CNeedRessource> _NeedRessource;
        protected Device _displayDevice;

        public CFrameArmePrincipaleSelection(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_ARME_PRINCIPALE_SELECTION))
        {
            _ArmeEquipee = null;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme == null;
            _NeedRessource = new List<CNeedRessource>();
            _displayDevice = displayDevice;

            // The max must be known before SetArmeEquipe runs the level logic.
            if (!_IsArmeEquipeNull)
                _NivMaxVitesseTir = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.NivMaxVitesseTir;

            _LabelArme = new CLabel(_Frame, new Rectangle(225, 210, 327, 30), "", new Font("Arial", CUtilAffiche.GetTailleFont(18)), Color.FromArgb(255, 255, 0));
            _LabelArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_LabelArme_OnComposantClicked);
            SetLabelArme();

            _LabelDescription = new CLabel(_Frame, new Rectangle(68, 293, 464, 40), "", new Font("Arial", CUtilAffiche.GetTailleFont(12)), Color.FromArgb(0, 255, 0));
            SetDescription();

            _LabelNivVitesseTir = new CLabel(_Frame, new Rectangle(215, 398, 100, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(12)), Color.FromArgb(0, 255, 0));
            // _ArmeEquipee starts null, so with no weapon equipped this returns at once. In that
            // case the level label stays empty and _NivVitesseTir keeps its default 0.
            SetArmeEquipe();

            // The button is created after the level is set so that SetEnable, called next, sees
            // the correct level.
            _NivSuivant = new CButton(_Frame, new Rectangle(410, 404, 107, 20), "Niveau suivant", new Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _NivSuivant.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NivSuivant_OnComposantClicked);
            SetEnable();

            ListeComposant.Add(_LabelArme);
            ListeComposant.Add(_LabelDescription);
            ListeComposant.Add(_LabelNivVitesseTir);
            ListeComposant.Add(_NivSuivant);
        }

        public override void Refresh()
        {
            SetArmeEquipe();
            SetEnable();
            base.Refresh();
        }

        /// <summary>
        /// Pays the cost at the current level index. If the inventory lacks any item, nothing
        /// changes.
        /// </summary>
        void _NivSuivant_OnComposantClicked(CComposant Source)
        {
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.VitesseTir[_NivVitesseTir]))
                return;

            // Raising the level changes the weapon's NivVitesseTir, so the following
            // SetNivVitesseTir sees a new value and rebuilds the label and cost lines.
            CJeu.JeuEnCour.Joueur.AddNivVitTirArmePrincipale();
            SetNivVitesseTir();
            SetEnable();
        }

        /// <summary>
        /// Switches to the choice frame to pick another weapon.
        /// </summary>
        void _LabelArme_OnComposantClicked(CComposant Source)
        {
            MainFrame = FrameArmePrincipaleNonSelection;
        }

        private void SetArmeEquipe()
        {
            CArme Arme = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme;
            if (Arme == _ArmeEquipee) return;

            _ArmeEquipee = Arme;
            _IsArmeEquipeNull = _ArmeEquipee == null;
            // The selection is set only for a STANDARD weapon; otherwise it is left as it was.
            if (_ArmeEquipee != null && _ArmeEquipee.Type == TypeArme.STANDARD)
                _Selection = SelectionMenuAchat.ARME_STANDARD;
            // The new weapon's max is read and the stored level cleared first, so its level and cost
            // lines are always rebuilt against its own max.
            if (!_IsArmeEquipeNull) _NivMaxVitesseTir = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.NivMaxVitesseTir;
            _NivVitesseTir = -1;
            SetNivVitesseTir();
            SetLabelArme();
            SetDescription();
        }

        private void SetLabelArme()
        {
            if (_IsArmeEquipeNull) _LabelArme.setTexte("Aucune");
            else _LabelArme.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.Nom);
        }

        private void SetDescription()
        {
            if (_IsArmeEquipeNull) _LabelDescription.setTexte("Aucune arme équipée...");
            else _LabelDescription.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.Information);
        }

        /// <summary>
        /// With no weapon, an already empty label means the frame is already cleared, so nothing is
        /// done. Otherwise the level, label and cost lines are reset.
        /// </summary>
        private void SetNivVitesseTir()
        {
            if (_IsArmeEquipeNull)
            {
                if (_LabelNivVitesseTir.getTexte().Equals("")) return;
                _NivVitesseTir = 0;
                _LabelNivVitesseTir.setTexte("");
                ClearNeedRessource();
            }
            else
            {
                int Niv = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmePrincipal.Arme.NivVitesseTir;
                // Unchanged level means the cost lines already match.
                if (_NivVitesseTir == Niv) return;
                _NivVitesseTir = Niv;
                // Example: a weapon with max 3 at level 3 shows "MAX", and at level 1 shows "1"
                // with the costs for reaching level 2.
                if (_NivVitesseTir == _NivMaxVitesseTir) _LabelNivVitesseTir.setTexte("MAX");
                else _LabelNivVitesseTir.setTexte(_NivVitesseTir.ToString());
                SetNeedRessource();
            }
        }

        /// <summary>
        /// The button is disabled at max level, with no weapon, or when resources are short, and
        /// enabled only when the next level can be paid.
        /// </summary>
        private void SetEnable()
        {
            // The max and no-weapon checks come first, so VitesseTir is only indexed when a weapon
            // is equipped below its max.
            if (_NivVitesseTir == _NivMaxVitesseTir || _IsArmeEquipeNull)
                _NivSuivant.Desactive = true;
            else
                _NivSuivant.Desactive = !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.VitesseTir[_NivVitesseTir]);
        }

        /// <summary>
        /// Always clears the old lines. At max level it stops there, so no cost is shown.
        /// </summary>
        private void SetNeedRessource()
        {
            ClearNeedRessource();
            if (_NivVitesseTir == _NivMaxVitesseTir) 
                return;
            // Cost lines stack from (105,430), each placed 5 pixels below the previous one's
            // bottom.
            Point Pos = new Point(105, 430);
            CNeedRessource tmp;
            foreach (CObjetInventaireRessource o in CRessourcePourConstruction.VitesseTir[_NivVitesseTir])
            {
                tmp = new CNeedRessource(_Frame, o, Pos, new Font("Arial", CUtilAffiche.GetTailleFont(12)), Color.FromArgb(255, 255, 0));
                _NeedRessource.Add(tmp);
                Pos.Y += tmp.GetRectangleComposant().Height + 5;
            }
            // The lines join the frame's components only after all are built.
            foreach (CNeedRessource n in _NeedRessource)
            {
                ListeComposant.Add(n);
            }
        }

        /// <summary>
        /// Remove repaints the background over each line's area, and then the owned list is
        /// emptied.
        /// </summary>
        private void ClearNeedRessource()
        {
            foreach (CNeedRessource i in _NeedRessource)
            {
                Remove(i);
            }
            _NeedRessource.Clear();
        }
    }
}
