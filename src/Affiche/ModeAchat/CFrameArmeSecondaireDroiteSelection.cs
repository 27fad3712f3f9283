/*
 * Screen for the ship's right secondary weapon slot. It shows the mounted weapon's name,
 * description and fire-rate level, lists the resources the next level costs, and lets the player
 * spend them to raise that level. Every value is read again from CJeu.JeuEnCour. SetArmeEquipe
 * spots a swapped weapon by reference and rebuilds the name, description, level and cost lines.
 * SetNivVitesseTir rebuilds only when the level itself changes. Refresh runs SetArmeEquipe and
 * then SetEnable, so the upgrade button follows both the weapon and the current inventory.
 * Clicking the weapon name switches the main frame to this slot's non-selection frame.
 */
using System;
using System.Collections.Generic;
using Jeu.GestionTexture;
using Microsoft.DirectX.DirectDraw;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Affiche;
using Jeu.Enum;
using Jeu.Arme;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameArmeSecondaireDroiteSelection : CFrameRetourRessource
    {
        /// <summary>
        /// Last weapon object seen in the slot, compared by reference in SetArmeEquipe; it starts
        /// null so a weapon mounted at construction still triggers one full rebuild.
        /// </summary>
        protected CArme _ArmeEquipee;
        protected bool _IsArmeEquipeNull;
        /// <summary>
        /// Level on display, and also the index into CRessourcePourConstruction.VitesseTir that
        /// gives the cost of the next level.
        /// </summary>
        protected int _NivVitesseTir;
        /// <summary>
        /// Written only while a weapon is mounted, so after removal it keeps the old weapon's max;
        /// SetEnable then disables the button through the no-weapon test anyway.
        /// </summary>
        protected int _NivMaxVitesseTir;

        protected CLabel _LabelArme;
        protected CLabel _LabelDescription;
        protected CLabel _LabelNivVitesseTir;

        protected CButton _NivSuivant;

        /// <summary>
        /// Cost lines now on the frame; ClearNeedRessource takes them off the frame before emptying
        /// this list.
        /// </summary>
        protected List<CNeedRessource> _NeedRessource;

        protected Device _displayDevice;

        public CFrameArmeSecondaireDroiteSelection(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_ARME_SECONDAIRE_DROITE_SELECTION))
        {
            _ArmeEquipee = null;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme == null;
            _NeedRessource = new List<CNeedRessource>();

            _displayDevice = displayDevice;

            if (!_IsArmeEquipeNull) _NivMaxVitesseTir = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.NivMaxVitesseTir;

            _LabelArme = new CLabel(_Frame, new System.Drawing.Rectangle(225, 210, 327, 30), "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(18)), System.Drawing.Color.FromArgb(255, 255, 0));
            _LabelArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_LabelArme_OnComposantClicked);
            SetLabelArme();

            _LabelDescription = new CLabel(_Frame, new System.Drawing.Rectangle(68, 293, 464, 40), "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(12)), System.Drawing.Color.FromArgb(0, 255, 0));
            SetDescription();
 
            _LabelNivVitesseTir = new CLabel(_Frame, new System.Drawing.Rectangle(215, 398, 100, 25), "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(12)), System.Drawing.Color.FromArgb(0, 255, 0));
            // With a mounted weapon this gets past the reference check, because the field is still
            // null, and fills the level label and cost lines; with none it returns at once and the
            // level stays at its default 0.
            SetArmeEquipe();

            _NivSuivant = new CButton(_Frame, new System.Drawing.Rectangle(410, 404, 107, 20), "Niveau suivant", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _NivSuivant.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NivSuivant_OnComposantClicked);
            // Runs only after the button exists, because SetEnable writes its Desactive flag.
            SetEnable();

            ListeComposant.Add(_LabelArme);
            ListeComposant.Add(_LabelDescription);
            ListeComposant.Add(_LabelNivVitesseTir);
            ListeComposant.Add(_NivSuivant);
        }
        public override void  Refresh()
        {
            // The weapon is checked first so SetEnable tests the level and max of the weapon now
            // mounted; SetEnable runs even when nothing was swapped, because the inventory may
            // have changed.
            SetArmeEquipe();
            SetEnable();
            base.Refresh();
        }

        void _NivSuivant_OnComposantClicked(CComposant Source) 
        {
            // Paying the current level's cost comes first; when the call returns false, the level
            // and the panel are left untouched.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.VitesseTir[_NivVitesseTir]))
            return;
            CJeu.JeuEnCour.Joueur.AddNivVitTirArmeSecondaireDroite();
            // The level is read back from the weapon. Going from 2 to 3 shows the VitesseTir[3]
            // lines, or "MAX" with no lines when 3 is the max.
            SetNivVitesseTir();
            SetEnable();
        }
        void _LabelArme_OnComposantClicked(CComposant Source) 
        { 
            CFrame.MainFrame=CFrame.FrameArmeSecondaireDroiteNonSelection; 
        }

        void SetArmeEquipe()
        {
            CArme ArmeEquipeCour = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme;
            if (ArmeEquipeCour == _ArmeEquipee) return;
            _ArmeEquipee = ArmeEquipeCour;
            _IsArmeEquipeNull = _ArmeEquipee == null;
            // The new weapon's max is read and the stored level cleared first, so its level and
            // resource lines are always rebuilt against its own max.
            if (!_IsArmeEquipeNull) _NivMaxVitesseTir = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.NivMaxVitesseTir;
            // -1 differs from any level of 0 or more, so SetNivVitesseTir cannot skip its refresh
            // when the new weapon has the same level as the old one.
            _NivVitesseTir = -1;
            SetNivVitesseTir();
            SetLabelArme();
            SetDescription();
        }

        void SetLabelArme()
        {
            if (_IsArmeEquipeNull)
                _LabelArme.setTexte("Aucune");
            else
                _LabelArme.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.Nom);
        }
        void SetDescription()
        {
            if (_IsArmeEquipeNull)
                _LabelDescription.setTexte("Aucune arme équipée...");
            else
                _LabelDescription.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.Information);
        }
        void SetNivVitesseTir()
        {
            if (_IsArmeEquipeNull)
            {
                // A blank level label means the no-weapon state is already on screen, so nothing
                // is cleared a second time.
                if (_LabelNivVitesseTir.getTexte().Equals("")) return;

                _NivVitesseTir = 0;
                _LabelNivVitesseTir.setTexte("");
                ClearNeedRessource();
            }
            else
            {
                int NivCour = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireDroite.Arme.NivVitesseTir;
                // Same level as shown: the label and cost lines are already current.
                if (_NivVitesseTir == NivCour) return;

                _NivVitesseTir = NivCour;
                if (_NivVitesseTir == _NivMaxVitesseTir)
                    _LabelNivVitesseTir.setTexte("MAX");
                else
                    _LabelNivVitesseTir.setTexte(_NivVitesseTir + "");
                SetNeedRessource(); 
            }
        }
        /// <summary>
        /// Desactive becomes true at max level or with no weapon; otherwise it is true only when
        /// resources are short.
        /// </summary>
        void SetEnable()
        {
            // The short-circuit keeps VitesseTir from being indexed at the max level, or with no
            // weapon, when the stored level can be -1.
            if(_NivVitesseTir==_NivMaxVitesseTir || _IsArmeEquipeNull)
                _NivSuivant.Desactive=true;
            else
                _NivSuivant.Desactive = !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.VitesseTir[_NivVitesseTir]);
        }
        void SetNeedRessource() 
        {
            ClearNeedRessource();
            // At max, no cost lines are shown, and VitesseTir is never read with the max level as
            // index.
            if (_NivVitesseTir == _NivMaxVitesseTir) return;

            System.Drawing.Point Pos = new System.Drawing.Point(105, 430);
            CNeedRessource Ligne;

            foreach (CObjetInventaireRessource i in CRessourcePourConstruction.VitesseTir[_NivVitesseTir])
            {
                Ligne = new CNeedRessource(_Frame, i, Pos, new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(12)), System.Drawing.Color.FromArgb(255, 255, 0));
                _NeedRessource.Add(Ligne);
                // Each line starts 5 px below the bottom of the one before it; with 20 px lines, Y
                // runs 430, 455, 480.
                Pos.Y=Pos.Y+Ligne.GetRectangleComposant().Height+5;
            }
            foreach(CNeedRessource b in _NeedRessource) ListeComposant.Add(b);
        }
        void ClearNeedRessource()
        { 
            foreach(CNeedRessource i in _NeedRessource) Remove(i);
            // Emptying the list after the removal stops a later clear from removing the same lines
            // again.
            _NeedRessource.Clear();
        }
    }
}
