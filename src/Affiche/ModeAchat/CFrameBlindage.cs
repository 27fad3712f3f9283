/*
 * A shop panel built on CFrameRetourRessource. It shows the hull level with a next-level button,
 * and the hull points with a repair button, each followed by the resource lines it costs. Refresh
 * re-reads the ship, rebuilds labels and cost lines only when their values moved, and disables a
 * button at its maximum or when the inventory lacks the cost. Click handlers consume the cost,
 * apply the upgrade or the 10-point repair, then refresh. Both cost tables are indexed by the
 * current hull level.
 */
using System.Collections.Generic;
using System.Drawing;
using Microsoft.DirectX.DirectDraw;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.GestionTexture;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Affiche.ModeAchat
{
    /// <summary>
    /// Shop panel for the armour: raising the hull level, and repairing the hull in steps of 10,
    /// each paid with the resources listed for the current level.
    /// </summary>
    class CFrameBlindage : CFrameRetourRessource
    {
        protected int _NivBlindage;
        protected int _NivMaxBlindage;
        protected CLabel _LabelNivBlindage;
        protected CButton _NivSuivant;
        /// <summary>
        /// Kept apart from ListeComposant so these lines can be found and removed when the level
        /// changes.
        /// </summary>
        protected List<CNeedRessource> _NeedRessourceNivUp;

        protected double _PV;
        protected double _PVMax;
        protected CLabel _LabelReparer;
        protected CButton _Reparer;
        protected List<CNeedRessource> _NeedRessourceReparer;

        public CFrameBlindage(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Enum.Texture.FENETRE_MODE_ACHAT_BLINDAGE))
        {
            _NeedRessourceNivUp = new List<CNeedRessource>();
            _NeedRessourceReparer = new List<CNeedRessource>();

            _NivMaxBlindage = CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxPV;
            _LabelNivBlindage = new CLabel(_Frame, new Rectangle(205, 264, 100, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14)), Color.FromArgb(0, 255, 0));
            _NivSuivant = new CButton(_Frame, new Rectangle(435, 271, 107, 20), "Niveau suivant", new Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _NivSuivant.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NivSuivant_OnComposantClicked);

            _LabelReparer = new CLabel(_Frame, new Rectangle(180, 413, 100, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14)), Color.FromArgb(0, 255, 0));
            _Reparer = new CButton(_Frame, new Rectangle(435, 420, 107, 20), "Réparer 10pts", new Font("Arial", CUtilAffiche.GetTailleFont(11)));
            _Reparer.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_Reparer_OnComposantClicked);

            ListeComposant.Add(_LabelNivBlindage);
            ListeComposant.Add(_NivSuivant);
            ListeComposant.Add(_LabelReparer);
            ListeComposant.Add(_Reparer);
            // Runs after every component exists; it fills the labels, the cost lines and the
            // button states.
            Refresh();
        }

        public override void Refresh()
        {
            SetNivBlindage();
            SetPV();
            _NivSuivant.Desactive = _NivBlindage == _NivMaxBlindage || !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.Blindage[_NivBlindage]);
            // Repair is offered whenever PV is below PVMax by any amount. At 95/100 the full cost
            // is still charged and AddPV(10) is called.
            _Reparer.Desactive = _PV == _PVMax || !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(CRessourcePourConstruction.ReparerBlindage[_NivBlindage]);
            base.Refresh();
        }

        private void _NivSuivant_OnComposantClicked(CComposant Source)
        {
            // The inventory call returns false when the cost cannot be taken, and the handler then
            // changes nothing. The Desactive flag set in Refresh is a separate guard.
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.Blindage[_NivBlindage])) return;
            CJeu.JeuEnCour.Joueur.AddNivPV();
            // Refresh reads the new NivPV, which rebuilds the label and both cost lists for that
            // level.
            Refresh();
        }

        private void _Reparer_OnComposantClicked(CComposant Source)
        {
            if (!CJeu.JeuEnCour.Joueur.Inventaire.EssayeConsommerListeObjet(CRessourcePourConstruction.ReparerBlindage[_NivBlindage])) return;
            CJeu.JeuEnCour.Joueur.Vaisseau.AddPV(10);
            Refresh();
        }

        /// <summary>
        /// Label and costs are rebuilt only when the ship's level differs from the cached one.
        /// </summary>
        private void SetNivBlindage()
        {
            int Value = CJeu.JeuEnCour.Joueur.Vaisseau.NivPV;
            if (_NivBlindage == Value) return;
            _NivBlindage = Value;
            _LabelNivBlindage.setTexte(_NivBlindage == _NivMaxBlindage ? "MAX" : _NivBlindage.ToString());
            SetNeedRessource(_NeedRessourceNivUp, _NivBlindage == _NivMaxBlindage ? new List<CObjetInventaireRessource>() : CRessourcePourConstruction.Blindage[_NivBlindage], new Point(80, 300));
            SetNeedRessource(_NeedRessourceReparer, CRessourcePourConstruction.ReparerBlindage[_NivBlindage], new Point(80, 450));
        }

        private void SetPV()
        {
            double Value = CJeu.JeuEnCour.Joueur.Vaisseau.PV;
            double ValueMax = CJeu.JeuEnCour.Joueur.Vaisseau.PVMax;
            if (_PV == Value && _PVMax == ValueMax) return;
            _PV = Value;
            _PVMax = ValueMax;
            // Ceiling rounds partial points up: 42.3 of 100 shows "43/100". PVMax is printed as a
            // plain double.
            _LabelReparer.setTexte(_PV == _PVMax ? "MAX" : (int)System.Math.Ceiling(_PV) + "/" + _PVMax);
        }

        /// <summary>
        /// Replaces the cost lines of a section, stacked down from Pt 5 pixels apart.
        /// </summary>
        private void SetNeedRessource(List<CNeedRessource> Lignes, List<CObjetInventaireRessource> Cout, Point Pt)
        {
            // Old lines leave the frame through the base Remove before the list is cleared, so
            // none stays drawn.
            foreach (CNeedRessource c in Lignes) Remove(c);
            Lignes.Clear();
            foreach (CObjetInventaireRessource o in Cout)
            {
                CNeedRessource c = new CNeedRessource(_Frame, o, Pt, new Font("Arial", CUtilAffiche.GetTailleFont(12)), Color.FromArgb(255, 255, 0));
                Lignes.Add(c);
                ListeComposant.Add(c);
                Pt.Y += c.GetRectangleComposant().Height + 5;
            }
        }
    }
}
