/*
 * Same screen as the right-slot one, driven by the left secondary weapon slot. It shows the name,
 * description and fire-rate level, lists the next level's resource cost, and spends the resources
 * when the upgrade button is clicked. SetArmeEquipe rebuilds everything when the mounted weapon
 * object changes. SetNivVitesseTir rebuilds the level label and cost lines when only the level
 * changes. Refresh checks the weapon before SetEnable, so the button reflects the current weapon
 * and inventory. Clicking the name opens the left-slot non-selection frame.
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
    class CFrameArmeSecondaireGaucheSelection : CFrameRetourRessource
    {
        /// <summary>
        /// Compared by reference to the slot's weapon; its initial null forces a rebuild at
        /// construction whenever a weapon is already mounted.
        /// </summary>
        protected CArme _ArmeEquipee;
        protected bool _IsArmeEquipeNull;
        /// <summary>
        /// Shown level, and the index into CRessourcePourConstruction.VitesseTir for the next
        /// level's cost.
        /// </summary>
        protected int _NivVitesseTir;
        /// <summary>
        /// Updated only while a weapon is mounted; once the slot is emptied the stale value doesn't
        /// matter, because SetEnable disables the button on the no-weapon test.
        /// </summary>
        protected int _NivMaxVitesseTir;

        protected CLabel _LabelArme;
        protected CLabel _LabelDescription;
        protected CLabel _LabelNivVitesseTir;

        protected CButton _NivSuivant;

        /// <summary>
        /// Cost lines currently placed on the frame, removed from it by ClearNeedRessource.
        /// </summary>
        protected List<CNeedRessource> _NeedRessource;

        protected Device _displayDevice;

        public CFrameArmeSecondaireGaucheSelection(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_ARME_SECONDAIRE_GAUCHE_SELECTION))
        {
            _ArmeEquipee = null;
            _IsArmeEquipeNull = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme == null;
            _NeedRessource = new List<CNeedRessource>();

            _displayDevice = displayDevice;

            if (!_IsArmeEquipeNull) _NivMaxVitesseTir = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.NivMaxVitesseTir;

            _LabelArme = new CLabel(_Frame, new System.Drawing.Rectangle(225, 210, 327, 30), "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(18)), System.Drawing.Color.FromArgb(255, 255, 0));
            _LabelArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_LabelArme_OnComposantClicked);
            SetLabelArme();

            _LabelDescription = new CLabel(_Frame, new System.Drawing.Rectangle(68, 293, 464, 40), "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(12)), System.Drawing.Color.FromArgb(0, 255, 0));
            SetDescription();
 
            _LabelNivVitesseTir = new CLabel(_Frame, new System.Drawing.Rectangle(215, 398, 100, 25), "", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(12)), System.Drawing.Color.FromArgb(0, 255, 0));
            // With a weapon already mounted, this passes the null reference check and builds the
            // level label and cost lines; an empty slot returns immediately with the level left at
            // 0.
            SetArmeEquipe();
            // Once SetArmeEquipe has run, the level already matches the weapon or the label is
            // blank, so this call returns at its first check.
            SetNivVitesseTir();

            _NivSuivant = new CButton(_Frame, new System.Drawing.Rectangle(410, 404, 107, 20), "Niveau suivant", new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _NivSuivant.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NivSuivant_OnComposantClicked);
            // Placed after the button is created, since it sets the button's Desactive flag.
            SetEnable();

            ListeComposant.Add(_LabelArme);
            ListeComposant.Add(_LabelDescription);
            ListeComposant.Add(_LabelNivVitesseTir);
            ListeComposant.Add(_NivSuivant);
        }
        public override void  Refresh()
        {
            // The weapon check must come first so SetEnable compares against the current weapon's
            // level and max; SetEnable runs every time because resources may have changed.
            SetArmeEquipe();
            SetEnable();
            base.Refresh();
        }

        void _NivSuivant_OnComposantClicked(CComposant Source) 
        {
            // Nothing else happens unless this payment for VitesseTir[_NivVitesseTir] succeeds.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.VitesseTir[_NivVitesseTir]))
            return;
            CJeu.JeuEnCour.Joueur.AddNivVitTirArmeSecondaireGauche();
            // Reads the raised level back; for example, a level of 4 with max 5 shows "4" and the
            // VitesseTir[4] lines, while level 5 shows "MAX" and no lines.
            SetNivVitesseTir();
            SetEnable();
        }
        void _LabelArme_OnComposantClicked(CComposant Source) 
        { 
            CFrame.MainFrame=CFrame.FrameArmeSecondaireGaucheNonSelection; 
        }

        void SetArmeEquipe()
        {
            CArme ArmeEquipeCour = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme;
            if (ArmeEquipeCour == _ArmeEquipee) return;
            _ArmeEquipee = ArmeEquipeCour;
            _IsArmeEquipeNull = _ArmeEquipee == null;
            // The new weapon's max is read and the stored level cleared first, so its level and
            // resource lines are always rebuilt against its own max.
            if (!_IsArmeEquipeNull) _NivMaxVitesseTir = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.NivMaxVitesseTir;
            // -1 cannot equal a level of 0 or above, so the refresh in SetNivVitesseTir runs even
            // when both weapons share a level.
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
                _LabelArme.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.Nom);
        }
        void SetDescription()
        {
            if (_IsArmeEquipeNull)
                _LabelDescription.setTexte("Aucune arme équipée...");
            else
                _LabelDescription.setTexte(CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.Information);
        }
        void SetNivVitesseTir()
        {
            if (_IsArmeEquipeNull)
            {
                // A blank label means the empty-slot state has already been applied.
                if (_LabelNivVitesseTir.getTexte().Equals("")) return;

                _NivVitesseTir = 0;
                _LabelNivVitesseTir.setTexte("");
                ClearNeedRessource();
            }
            else
            {
                int NivCour = CJeu.JeuEnCour.Joueur.Vaisseau.ConteneurArmeSecondaireGauche.Arme.NivVitesseTir;
                // The level hasn't moved, so the label and cost lines stay as they are.
                if (_NivVitesseTir == NivCour) return;

                _NivVitesseTir = NivCour;
                if (_NivVitesseTir == _NivMaxVitesseTir)
                    _LabelNivVitesseTir.setTexte("MAX");
                else
                    _LabelNivVitesseTir.setTexte(_NivVitesseTir + "");
                SetNeedRessource(); 
            }
        }
        void SetEnable()
        {
            // Desactive is set to true at max level or with no weapon, and otherwise to the inverse
            // of having enough resources.
            if(_NivVitesseTir==_NivMaxVitesseTir || _IsArmeEquipeNull)
                _NivSuivant.Desactive=true;
            else
                _NivSuivant.Desactive = !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.VitesseTir[_NivVitesseTir]);
        }
        void SetNeedRessource() 
        {
            ClearNeedRessource();
            // At max, the old lines are cleared and no new ones are built.
            if (_NivVitesseTir == _NivMaxVitesseTir) return;

            System.Drawing.Point Pos = new System.Drawing.Point(105, 430);
            CNeedRessource Ligne;

            foreach (CObjetInventaireRessource i in CRessourcePourConstruction.VitesseTir[_NivVitesseTir])
            {
                Ligne = new CNeedRessource(_Frame, i, Pos, new System.Drawing.Font("Arial", CUtilAffiche.GetTailleFont(12)), System.Drawing.Color.FromArgb(255, 255, 0));
                _NeedRessource.Add(Ligne);
                // Lines stack downward from Y 430 with a 5 px gap: for 18 px lines, Y is 430, 453,
                // 476.
                Pos.Y=Pos.Y+Ligne.GetRectangleComposant().Height+5;
            }
            foreach(CNeedRessource b in _NeedRessource) ListeComposant.Add(b);
        }
        void ClearNeedRessource()
        { 
            foreach(CNeedRessource i in _NeedRessource) Remove(i);
            // Clearing the list after removal keeps a later call from removing the same lines
            // twice.
            _NeedRessource.Clear();
        }
    }
}
