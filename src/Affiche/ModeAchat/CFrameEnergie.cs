/*
 * Purchase-screen panel for the ship's energy. One half raises the energy level and the other
 * produces 10 energy points, each paid with the resource list CRessourcePourConstruction gives for
 * the current level. Each half has a label, a button and a stack of CNeedRessource components
 * showing the cost. The fields cache the last level and energy read from the ship so the Set
 * methods skip work when nothing changed. Refresh re-reads them and recomputes whether each button
 * is enabled.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectDraw;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Inventaire.Objet.Ressource;
using System.Drawing;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameEnergie : CFrameRetourRessource
    {
        #region Champs

        #region Niveau

        /// <summary>
        /// Cached ship energy level. It is also the index into the
        /// CRessourcePourConstruction.Energie and ProductionEnergie tables.
        /// </summary>
        protected int _NivEnergie;
        /// <summary>
        /// Level at which the label shows "MAX" and level-up is disabled. It is read once in the
        /// constructor.
        /// </summary>
        protected int _NivMaxEnergie;
        protected CLabel _LabelNivEnergie;

        protected CButton _NivSuivant;
        protected List<CNeedRessource> _NeedRessourceNivUp;

        #endregion

        #region Energie

        protected int _Energie;
        /// <summary>
        /// Read from the ship before the first SetEnergie call, so that call sees no change of
        /// maximum.
        /// </summary>
        protected int _EnergieMax;
        protected CLabel _LabelProduire;

        protected CButton _Produire;
        protected List<CNeedRessource> _NeedRessourceProduire;

        #endregion

        protected Device _displayDevice;

        #endregion

        public CFrameEnergie(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Jeu.Enum.Texture.FENETRE_MODE_ACHAT_ENERGIE))
        {
            #region Variable

            _NeedRessourceNivUp = new List<CNeedRessource>();
            _NeedRessourceProduire = new List<CNeedRessource>();
            _displayDevice = displayDevice;

            #endregion

            #region Niveau

            _NivMaxEnergie = CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxEnergie;
            _LabelNivEnergie = new CLabel(_Frame, new Rectangle(205, 264, 100, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14)), Color.FromArgb(0, 255, 0));
            // Runs before any cost is looked up because it sets _NivEnergie, which indexes both
            // tables. When the level differs from the initial 0, it also builds the level-up cost
            // stack.
            SetNivEnergie();

            _NivSuivant = new CButton(_Frame, new Rectangle(435, 271, 107, 20), "Niveau suivant", new Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _NivSuivant.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NivSuivant_OnComposantClicked);
            SetEnableNivUp();

            #endregion

            #region Energie

            _EnergieMax = CJeu.JeuEnCour.Joueur.Vaisseau.EnergieMax;
            _LabelProduire = new CLabel(_Frame, new Rectangle(180, 413, 100, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14)), Color.FromArgb(0, 255, 0));
            // Only the label is filled here. _EnergieMax already equals the ship's value, so
            // SetEnergie does not call SetNeedRessourceProduire.
            SetEnergie();

            _Produire = new CButton(_Frame, new Rectangle(435, 420, 107, 20), "Produire 10pts", new Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _Produire.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_Produire_OnComposantClicked);
            SetEnableProduire();

            #endregion

            ListeComposant.Add(_LabelNivEnergie);
            ListeComposant.Add(_NivSuivant);
            ListeComposant.Add(_LabelProduire);
            ListeComposant.Add(_Produire);

            // Builds the production cost stack explicitly, since SetEnergie skips it during
            // construction.
            SetNeedRessourceProduire();
        }

        #region Function

        /// <summary>
        /// Level comes before its enable state, and energy before its enable state, because each
        /// SetEnable method reads the cached values the preceding call updated.
        /// </summary>
        public override void Refresh()
        {
            SetNivEnergie();
            SetEnableNivUp();
            SetEnergie();
            SetEnableProduire();
            base.Refresh();
        }

        /// <summary>
        /// Pays the next level's cost from the inventory, then raises the level. If payment fails,
        /// nothing changes. SetNivEnergie then rebuilds the cost stack for the new level.
        /// </summary>
        private void _NivSuivant_OnComposantClicked(CComposant Source)
        {
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.Energie[_NivEnergie])) return;
            CJeu.JeuEnCour.Joueur.AddNivEnergie();
            SetNivEnergie();
            SetEnableNivUp();
        }

        private void _Produire_OnComposantClicked(CComposant Source)
        {
            // The cost depends on the current level: at level 2, the list in ProductionEnergie[2]
            // is charged.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.ProductionEnergie[_NivEnergie])) return;
            // A successful payment adds 10 points, matching the button text.
            CJeu.JeuEnCour.Joueur.Vaisseau.AddEnergie(10);
            SetEnergie();
            SetEnableProduire();
        }

        /// <summary>
        /// Reads the ship level. On a change it updates the label ("MAX" at the maximum, otherwise
        /// the number) and rebuilds the level-up cost stack.
        /// </summary>
        private void SetNivEnergie()
        {
            int Value = CJeu.JeuEnCour.Joueur.Vaisseau.NivEnergie;
            if (_NivEnergie == Value) return;

            _NivEnergie = Value;
            if (_NivEnergie == _NivMaxEnergie)
                _LabelNivEnergie.setTexte("MAX");
            else
                _LabelNivEnergie.setTexte(_NivEnergie.ToString());

            SetNeedRessourceNivUp();
        }

        private void SetEnergie()
        {
            int Value = CJeu.JeuEnCour.Joueur.Vaisseau.Energie;
            int ValueMax = CJeu.JeuEnCour.Joueur.Vaisseau.EnergieMax;

            // Nothing to do when neither value moved. A new maximum rebuilds the production cost
            // stack before the cache is updated.
            if (_Energie == Value && _EnergieMax == ValueMax) return;
            if (_EnergieMax != ValueMax) SetNeedRessourceProduire();

            _Energie = Value;
            _EnergieMax = ValueMax;

            // Full energy shows "MAX"; otherwise the label shows current over maximum, so 40 and
            // 100 give "40/100".
            if (_Energie == _EnergieMax)
                _LabelProduire.setTexte("MAX");
            else
                _LabelProduire.setTexte(_Energie + "/" + _EnergieMax);
        }

        private void SetEnableNivUp()
        {
            // At the maximum level the button is disabled without indexing Energie, so that table
            // needs no entry for the last level.
            if (_NivEnergie == _NivMaxEnergie)
                _NivSuivant.Desactive = true;
            else
                _NivSuivant.Desactive = !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.Energie[_NivEnergie]);
        }

        private void SetEnableProduire()
        {
            // Disabled when energy is full or when the inventory lacks the production cost for the
            // current level.
            if (_Energie == _EnergieMax)
                _Produire.Desactive = true;
            else
                _Produire.Desactive = !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.ProductionEnergie[_NivEnergie]);
        }

        /// <summary>
        /// Replaces the level-up cost stack, which stays empty at the maximum level. Entries start
        /// at (80, 300), each 5 pixels below the previous one's height.
        /// </summary>
        private void SetNeedRessourceNivUp()
        {
            ClearNeedRessource(_NeedRessourceNivUp);
            if (_NivEnergie == _NivMaxEnergie) return;

            Point pt = new Point(80, 300);
            CNeedRessource cmp;
            
            foreach (CObjetInventaireRessource objInv in CRessourcePourConstruction.Energie[_NivEnergie])
            {
                cmp = new CNeedRessource(_Frame, objInv, pt, new Font("Arial", CUtilAffiche.GetTailleFont(12)), Color.FromArgb(255, 255, 0));
                _NeedRessourceNivUp.Add(cmp);
                pt.Y += cmp.GetRectangleComposant().Height + 5;
            }

            foreach (CNeedRessource comp in _NeedRessourceNivUp)
            {
                ListeComposant.Add(comp);
            }
        }

        /// <summary>
        /// Same layout from (80, 450) for the production cost. There is no maximum check here, so
        /// ProductionEnergie needs an entry for every reachable level, the maximum included.
        /// </summary>
        private void SetNeedRessourceProduire()
        {
            ClearNeedRessource(_NeedRessourceProduire);

            Point pt = new Point(80, 450);
            CNeedRessource cmp;

            foreach (CObjetInventaireRessource objInv in CRessourcePourConstruction.ProductionEnergie[_NivEnergie])
            {
                cmp = new CNeedRessource(_Frame, objInv, pt, new Font("Arial", CUtilAffiche.GetTailleFont(12)), Color.FromArgb(255, 255, 0));
                _NeedRessourceProduire.Add(cmp);
                pt.Y += cmp.GetRectangleComposant().Height + 5;
            }

            foreach (CNeedRessource comp in _NeedRessourceProduire)
            {
                ListeComposant.Add(comp);
            }
        }

        /// <summary>
        /// Takes the given components out of the frame and empties the list, so the next build
        /// starts from an empty stack.
        /// </summary>
        private void ClearNeedRessource(List<CNeedRessource> lr)
        {
            foreach (CNeedRessource comp in lr) Remove(comp);
            lr.Clear();
        }

        #endregion
    }
}
