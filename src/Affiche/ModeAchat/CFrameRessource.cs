/*
 * Shop-mode inventory window with two paged columns, the player's resources at x=50 and weapons at
 * x=315, 8 entries per page. Below them are the selected object's name and description and the
 * objects it yields when destroyed, 2 per page. Clicking an entry selects it in the player's
 * inventory through SetObjetSelection, which mirrors the selection into _Objet and rebuilds the
 * yield list. The "Détruire" button destroys the selection. Inventory events only set _IsChanged,
 * and Refresh then rebuilds both columns and the button states. Every page change runs SetEnable,
 * which recomputes the last page index of each list, then rebuilds the affected list.
 */
using System;
using System.Collections.Generic;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Inventaire.Objet;
using System.Drawing;
using Jeu.Inventaire.Objet.Ressource;
using Jeu.Objet;
using Jeu.Inventaire.Objet.Arme;
using Microsoft.DirectX.DirectDraw;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Affiche.ModeAchat
{
    class CFrameRessource : CFrameRetourChantier
    {
        /// <summary>
        /// The object selected in the inventory, as last read back by SetObjetSelection.
        /// _IsObjetNull must be updated with it, because every display method tests the flag rather
        /// than _Objet.
        /// </summary>
        protected CObjetInventaire _Objet;
        protected Boolean _IsObjetNull;

        protected CLabel _LabelObjet;
        protected CLabel _LabelDescription;

        protected CButton _PrevRessource;
        protected CButton _NextRessource;

        protected CButton _PrevArme;
        protected CButton _NextArme;

        protected CButton _PrevRessourceQuandDetruit;
        protected CButton _NextRessourceQuandDetruit;

        protected CButton _Detruire;

        /// <summary>
        /// Each _NbPage field holds the last valid zero-based page index, not a count. It comes
        /// from (Count-1)/per-page, so 8 entries give 0, 9 give 1, and 0 entries give 0 because C#
        /// integer division truncates -1/8 to 0.
        /// </summary>
        protected int _NbPageListeRessource;
        protected int _NumPageCouranteListeRessource;

        protected int _NbPageListeArme;
        protected int _NumPageCouranteListeArme;

        protected int _NbPageListeRessourceQuandDetruit;
        protected int _NumPageCouranteListeRessourceQuandDetruit;

        /// <summary>
        /// The entry components currently placed for each list, kept so a rebuild can remove them
        /// from the frame first.
        /// </summary>
        protected List<CCmpObjInv> _ListeRessource;
        protected List<CCmpObjInv> _ListeArme;
        protected List<CCmpObjInv> _ListeRessourceQuandDetruit;

        /// <summary>
        /// Set by the inventory event and cleared by Refresh, so several changes between two
        /// refreshes cause one rebuild.
        /// </summary>
        protected bool _IsChanged;

        protected Device _displayDevice = null;

        /// <summary>
        /// The order matters here. The labels must exist before SetLabelObjet and SetDescription,
        /// and every button must exist before SetEnable sets their Desactive flags. The page fields
        /// are still at their default 0 when the lists are first built.
        /// </summary>
        public CFrameRessource(Device displayDevice)
            : base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_RESSOURCES))
        {
            _Objet = null;
            _IsObjetNull = (_Objet == null);
            _ListeRessource = new List<CCmpObjInv>();
            _ListeArme = new List<CCmpObjInv>();
            _ListeRessourceQuandDetruit = new List<CCmpObjInv>();
            _displayDevice = displayDevice;

            _LabelObjet = new CLabel(_Frame, new Rectangle(37, 370, 378, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14)), Color.FromArgb(255, 255, 0));
            SetLabelObjet();

            _LabelDescription = new CLabel(_Frame, new Rectangle(68, 426, 464, 40), "", new Font("Arial", CUtilAffiche.GetTailleFont(8)), Color.FromArgb(0, 255, 0));
            SetDescription();

            _Detruire = new CButton(_Frame, new Rectangle(472, 376, 80, 20), "Détruire", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _Detruire.OnComposantClicked += _Detruire_OnComposantClicked;

            _PrevRessource = new CButton(_Frame, new Rectangle(251, 326, 20, 20), "<", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _PrevRessource.OnComposantClicked += _PrevRessource_OnComposantClicked;
            _NextRessource = new CButton(_Frame, new Rectangle(274, 326, 20, 20), ">", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _NextRessource.OnComposantClicked += _NextRessource_OnComposantClicked;

            _PrevArme = new CButton(_Frame, new Rectangle(515, 326, 20, 20), "<", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _PrevArme.OnComposantClicked += _PrevArme_OnComposantClicked;
            _NextArme = new CButton(_Frame, new Rectangle(538, 326, 20, 20), ">", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _NextArme.OnComposantClicked += _NextArme_OnComposantClicked;

            _PrevRessourceQuandDetruit = new CButton(_Frame, new Rectangle(500, 527, 20, 20), "<", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _PrevRessourceQuandDetruit.OnComposantClicked += _PrevRessourceQuandDetruit_OnComposantClicked;
            _NextRessourceQuandDetruit = new CButton(_Frame, new Rectangle(523, 527, 20, 20), ">", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
            _NextRessourceQuandDetruit.OnComposantClicked += _NextRessourceQuandDetruit_OnComposantClicked;

            // Makes the first Refresh rebuild the columns again.
            _IsChanged = true;

            SetListeRessource();
            SetListeArme();
            SetListeRessourceQuandDetruit();

            _NumPageCouranteListeRessourceQuandDetruit = 0;
            _NumPageCouranteListeRessource = 0;
            _NumPageCouranteListeArme = 0;
            SetEnable();

            // Subscribes to the inventory of the current player only, so a later change of game or
            // player is not followed.
            CJeu.JeuEnCour.Joueur.Inventaire.OnInventaireChanged += Inventaire_OnInventaireChanged;

            // Only the fixed controls are added here, because the SetListe methods add and remove
            // the list entries themselves.
            ListeComposant.Add(_LabelObjet);
            ListeComposant.Add(_LabelDescription);
            ListeComposant.Add(_Detruire);
            ListeComposant.Add(_PrevRessource);
            ListeComposant.Add(_NextRessource);
            ListeComposant.Add(_PrevArme);
            ListeComposant.Add(_NextArme);
            ListeComposant.Add(_PrevRessourceQuandDetruit);
            ListeComposant.Add(_NextRessourceQuandDetruit);
        }

        void Inventaire_OnInventaireChanged()
        {
            _IsChanged = true;
        }

        /// <summary>
        /// The page index has no bound here. The button's Desactive flag, set by SetEnable, is what
        /// marks the first and last page.
        /// </summary>
        void _NextRessourceQuandDetruit_OnComposantClicked(CComposant Source)
        {
            _NumPageCouranteListeRessourceQuandDetruit++;
            SetEnable();
            SetListeRessourceQuandDetruit();
        }

        void _PrevRessourceQuandDetruit_OnComposantClicked(CComposant Source)
        {
            _NumPageCouranteListeRessourceQuandDetruit--;
            SetEnable();
            SetListeRessourceQuandDetruit();
        }

        void _NextArme_OnComposantClicked(CComposant Source)
        {
            _NumPageCouranteListeArme++;
            SetEnable();
            SetListeArme();
        }

        void _PrevArme_OnComposantClicked(CComposant Source)
        {
            _NumPageCouranteListeArme--;
            SetEnable();
            SetListeArme();
        }

        void _NextRessource_OnComposantClicked(CComposant Source)
        {
            _NumPageCouranteListeRessource++;
            SetEnable();
            SetListeRessource();
        }

        void _PrevRessource_OnComposantClicked(CComposant Source)
        {
            _NumPageCouranteListeRessource--;
            SetEnable();
            SetListeRessource();
        }

        /// <summary>
        /// When DetruireSelection leaves a different object selected, for example because the stack
        /// is gone, the selection is cleared and SetObjetSelection(-1) empties the labels and the
        /// yield list.
        /// </summary>
        void _Detruire_OnComposantClicked(CComposant Source)
        {
            CJeu.JeuEnCour.Joueur.Inventaire.DetruireSelection();
            _Action = ActionMenuAchat.DESTRUCTION;
            if (CJeu.JeuEnCour.Joueur.Inventaire.GetObjetSelection() != _Objet)
            {
                CJeu.JeuEnCour.Joueur.Inventaire.SetNoSelection();
                SetObjetSelection(-1);
            }
            SetEnable();
            SetListeRessource();
            SetListeArme();
        }

        /// <summary>
        /// A rebuild runs only when the inventory has signalled a change since the last Refresh.
        /// </summary>
        public override void Refresh()
        {
            if (_IsChanged)
            {
                _IsChanged = false;
                SetListeRessource();
                SetListeArme();
                SetEnable();
            }

            base.Refresh();
        }

        private void SetLabelObjet()
        {
            if (_IsObjetNull) _LabelObjet.setTexte("");
            else
            {
                // Weapons add their NivVitesseTir level to the name shown, as "(Niv n)".
                if (_Objet.SousTypeObjetInventaire == Jeu.Enum.TypeObjetInventaire.ARME)
                    _LabelObjet.setTexte(_Objet.Nom + " (Niv " + ((CObjetInventaireArme)_Objet).Arme.NivVitesseTir + ")");
                else _LabelObjet.setTexte(_Objet.Nom);
            }
        }

        private void SetDescription()
        {
            if (_IsObjetNull) _LabelDescription.setTexte("");
            else _LabelDescription.setTexte(_Objet.Information);
        }

        /// <summary>
        /// Selects index Num in the inventory and reads the result back. When it is the object
        /// already shown, nothing is reset. Otherwise _Selection becomes CONTENEUR for a container
        /// and NO_SELECTION for anything else, including null. The yield list then goes back to its
        /// first page.
        /// </summary>
        private void SetObjetSelection(int Num)
        {
            CJeu.JeuEnCour.Joueur.Inventaire.SetSelection(Num);
            CObjetInventaire oi = CJeu.JeuEnCour.Joueur.Inventaire.GetObjetSelection();
            if (oi == _Objet) return;
            else if (oi != null && oi.TypeObjetInventaire == Jeu.Enum.TypeObjetInventaire.CONTENEUR)
                _Selection = Jeu.Enum.SelectionMenuAchat.CONTENEUR;
            else _Selection = Jeu.Enum.SelectionMenuAchat.NO_SELECTION;

            _Objet = oi;
            _IsObjetNull = (_Objet == null);

            SetLabelObjet();
            SetDescription();

            _NumPageCouranteListeRessourceQuandDetruit = 0;
            SetEnable();
            SetListeRessourceQuandDetruit();
        }

        /// <summary>
        /// For example, 17 weapons give (17-1)/8 = 2, so pages 0 to 2 exist. 3 destroy yields give
        /// (3-1)/2 = 1.
        /// </summary>
        private void SetNumPage()
        {
            _NbPageListeArme = ((CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme().Count - 1) / 8);
            _NbPageListeRessource = ((CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireRessource().Count - 1) / 8);
            _NbPageListeRessourceQuandDetruit = (_IsObjetNull ? 0 : (_Objet.GetListObjQuandDetruit().Count - 1) / 2);
        }

        private void SetEnable()
        {
            // Disabled when nothing is selected or when the selected object yields nothing.
            _Detruire.Desactive = (_IsObjetNull || (_Objet.GetListObjQuandDetruit().Count == 0));

            SetNumPage();

            // "Next" is enabled while the current page is below the last index, and "previous"
            // while it is above 0.
            _NextArme.Desactive = !(_NbPageListeArme > _NumPageCouranteListeArme);
            _PrevArme.Desactive = !(0 < _NumPageCouranteListeArme);

            _NextRessource.Desactive = !(_NbPageListeRessource > _NumPageCouranteListeRessource);
            _PrevRessource.Desactive = !(0 < _NumPageCouranteListeRessource);

            _NextRessourceQuandDetruit.Desactive = !(_NbPageListeRessourceQuandDetruit > _NumPageCouranteListeRessourceQuandDetruit);
            _PrevRessourceQuandDetruit.Desactive = !(0 < _NumPageCouranteListeRessourceQuandDetruit);
        }

        /// <summary>
        /// Removes the previous entries, then stacks the entries of the current page downward from
        /// (50,150), each 5 px below the one before.
        /// </summary>
        private void SetListeRessource()
        {
            ClearListeCmpObj(_ListeRessource);

            Point TopLeft = new Point(50, 150);
            int i = 0;
            CCmpObjInv l;
            // foreach casts each element to CObjetInventaireRessource, so any other type in this
            // list throws InvalidCastException.
            foreach (CObjetInventaireRessource o in CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireRessource())
            {
                // Because i is post-incremented, the entry with zero-based index k is kept when
                // page·8 ≤ k ≤ page·8+7. On page 1 that is k = 8 to 15, and the loop goes on
                // through the whole list.
                if (i++ < _NumPageCouranteListeRessource * 8 || i > (_NumPageCouranteListeRessource + 1) * 8) continue;
                l = new CCmpObjInv(_Frame, o, TopLeft, new Font("Arial", CUtilAffiche.GetTailleFont(10)), Color.FromArgb(255, 255, 0));
                l.OnComposantClicked += n_OnComposantClicked;
                _ListeRessource.Add(l);
                TopLeft.Y += (l.GetRectangleComposant().Height + 5);
            }
            foreach (CCmpObjInv o in _ListeRessource)
            {
                ListeComposant.Add(o);
            }
        }

        /// <summary>
        /// Shared by the resource and weapon entries. The clicked entry's object is mapped back to
        /// its inventory index. Yield entries get no handler, so they cannot be selected.
        /// </summary>
        void n_OnComposantClicked(CComposant Source)
        {
            SetObjetSelection(CJeu.JeuEnCour.Joueur.Inventaire.GetIndexObjet(((CCmpObjInv)Source).ObjetInventaire));
        }

        private void SetListeArme()
        {
            ClearListeCmpObj(_ListeArme);

            Point TopLeft = new Point(315, 150);
            int i = 0;
            CCmpObjInv l;
            foreach (CObjetInventaireArme o in CJeu.JeuEnCour.Joueur.Inventaire.GetListeObjetInventaireArme())
            {
                // Same paging test as the resource column, 8 entries per page.
                if (i++ < _NumPageCouranteListeArme * 8 || i > (_NumPageCouranteListeArme + 1) * 8) continue;
                l = new CCmpObjInv(_Frame, o, TopLeft, new Font("Arial", CUtilAffiche.GetTailleFont(10)), Color.FromArgb(255, 255, 0));
                l.OnComposantClicked += n_OnComposantClicked;
                _ListeArme.Add(l);
                TopLeft.Y += (l.GetRectangleComposant().Height + 5);
            }
            foreach (CCmpObjInv o in _ListeArme)
            {
                ListeComposant.Add(o);
            }
        }

        /// <summary>
        /// Lists what the selected object yields when destroyed, 2 per page from (80,500). With no
        /// selection it only clears the old entries.
        /// </summary>
        private void SetListeRessourceQuandDetruit()
        {
            ClearListeCmpObj(_ListeRessourceQuandDetruit);

            if (_IsObjetNull) return;

            Point TopLeft = new Point(80, 500);
            int i = 0;
            CCmpObjInv l;
            foreach (CObjetInventaireRessource o in _Objet.GetListObjQuandDetruit())
            {
                if (i++ < _NumPageCouranteListeRessourceQuandDetruit * 2 || i > (_NumPageCouranteListeRessourceQuandDetruit + 1) * 2) continue;
                l = new CCmpObjInv(_Frame, o, TopLeft, new Font("Arial", CUtilAffiche.GetTailleFont(10)), Color.FromArgb(255, 255, 0));
                _ListeRessourceQuandDetruit.Add(l);
                TopLeft.Y += (l.GetRectangleComposant().Height + 5);
            }
            foreach (CCmpObjInv o in _ListeRessourceQuandDetruit)
            {
                ListeComposant.Add(o);
            }
        }

        /// <summary>
        /// Each entry is removed from the frame before the tracking list is cleared. This keeps a
        /// rebuild from leaving stale components on screen.
        /// </summary>
        private void ClearListeCmpObj(List<CCmpObjInv> lo)
        {
            foreach (CCmpObjInv o in lo) this.Remove(o);
            lo.Clear();
        }
    }
}
