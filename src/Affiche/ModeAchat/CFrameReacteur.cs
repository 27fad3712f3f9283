/*
 * Shows the ship's reactor level, a "Niveau suivant" button and the resources needed for the next
 * level. Costs come from CRessourcePourConstruction.Reacteur, indexed by the current level. The
 * level and cost lines are rebuilt only when the ship's NivVitesse differs from the cached value.
 * The button is disabled at the maximum level or when the inventory lacks the resources.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameReacteur : CFrameRetourRessource
    {
        /// <summary>
        /// Cached level compared with the ship's in SetNivReacteur. It is also the index into the
        /// Reacteur cost table.
        /// </summary>
        protected int _NivReacteur;
        protected int _NivMaxReacteur;
        protected Composant.CLabel _LabelNivReacteur;
        protected Composant.CButton _NivSuivant;

        protected List<Composant.CNeedRessource> _NeedRessource;

        protected Device _displayDevice;

        public CFrameReacteur(Device displayDevice) : base(displayDevice, GestionTexture.CAllTexture.GetTexture(Enum.Texture.FENETRE_MODE_ACHAT_REACTEUR))
        {
            _NeedRessource = new List<Composant.CNeedRessource>();

            _displayDevice = displayDevice;
            // The maximum level is read once, at construction.
            _NivMaxReacteur = CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxVitesse;
            _LabelNivReacteur = new Composant.CLabel(_Frame, new Rectangle(205, 264, 100, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14f)), Color.FromArgb(0, 255, 0));
            SetNivReacteur();

            _NivSuivant = new Composant.CButton(_Frame, new Rectangle(435, 271, 107, 20), "Niveau suivant", new Font("Arial", CUtilAffiche.GetTailleFont(11f)));
            _NivSuivant.OnComposantClicked += new Composant.CComposant.ComposantClickedEventHandler(_NivSuivant_OnComposantClicked);
            SetEnable();

            ListeComposant.Add(_LabelNivReacteur);
            ListeComposant.Add(_NivSuivant);
        }

        public override void Refresh()
        {
            SetNivReacteur();
            SetEnable();

            base.Refresh();
        }

        private void _NivSuivant_OnComposantClicked(Composant.CComposant Source)
        {
            // The resources for the current level are consumed as one list. If that fails, nothing
            // changes.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.Reacteur[_NivReacteur]))
                return;

            CJeu.JeuEnCour.Joueur.AddNivVitesse();

            // The display is updated right away rather than waiting for the next Refresh.
            SetNivReacteur();
            SetEnable();
        }

        private void SetNivReacteur()
        {
            int NivReacteur = CJeu.JeuEnCour.Joueur.Vaisseau.NivVitesse;
            if (_NivReacteur == NivReacteur)
                return;

            _NivReacteur = NivReacteur;
            // At the maximum level "MAX" is shown. No cost table entry is read in that case,
            // because SetEnable and SetNeedRessource both check for it first.
            if (_NivReacteur == _NivMaxReacteur)
                _LabelNivReacteur.setTexte("MAX");
            else
                _LabelNivReacteur.setTexte(_NivReacteur.ToString());

            SetNeedRessource();
        }

        private void SetEnable()
        {
            // The button is disabled at the maximum level, or when the inventory does not hold
            // every resource the current level's cost lists.
            if (_NivReacteur == _NivMaxReacteur)
                _NivSuivant.Desactive = true;
            else
                _NivSuivant.Desactive = !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.Reacteur[_NivReacteur]);
        }

        private void SetNeedRessource()
        {
            // Old lines are cleared first, so at the maximum level the frame shows no cost lines.
            ClearNeedRessource();
            if (_NivReacteur == _NivMaxReacteur)
                return;

            Point p = new Point(80, 300);
            Composant.CNeedRessource Ligne;
            foreach (Inventaire.Objet.Ressource.CObjetInventaireRessource o in CRessourcePourConstruction.Reacteur[_NivReacteur])
            {
                Ligne = new Composant.CNeedRessource(_Frame, o, p, new Font("Arial", CUtilAffiche.GetTailleFont(12f)), Color.FromArgb(255, 255, 0));
                _NeedRessource.Add(Ligne);

                p.Y += Ligne.GetRectangleComposant().Height + 5;
            }

            foreach (Composant.CNeedRessource c in _NeedRessource)
            {
                ListeComposant.Add(c);
            }
        }

        private void ClearNeedRessource()
        {
            // Each line is removed from the inherited component list before the local list is
            // emptied.
            foreach (Composant.CNeedRessource c in _NeedRessource)
                Remove(c);
            _NeedRessource.Clear();
        }
    }
}
