/*
 * Runs the shipyard window of the purchase menu. It shows a paged list of six resources and a
 * paged list of six weapons, both built from fresh catalog objects. Clicking an entry selects its
 * object, which fills the name and description labels and a paged list of the resources needed to
 * build it. Every page change, selection change or pending inventory change goes through
 * SetEnable, which recomputes the page counts and greys out the arrows and the build button.
 * Inventory events only raise a flag, which the next Refresh applies. A successful build clears
 * the selection, refreshes both catalogs and records a construction action.
 */
using System.Collections.Generic;
using System.Drawing;
using Jeu.Affiche.ModeAchat.Composant;
using Jeu.Arme.GrosCalibre;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Inventaire.Objet;
using Jeu.Inventaire.Objet.Arme;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Affiche.ModeAchat
{
  internal class CFrameChantier : CFrameRetourRessource
  {
    /// <summary>
    /// The selected object, or null. _IsObjetNull must be updated with it, because the label,
    /// description, enable and list code test the flag and not the reference.
    /// </summary>
    protected CObjetInventaire _Objet;
    protected bool _IsObjetNull;
    protected CLabel _LabelObjet;
    protected CLabel _LabelDescription;

    protected CButton _PrevRessource;
    protected CButton _NextRessource;
    protected CButton _PrevArme;
    protected CButton _NextArme;
    protected CButton _PrevRessourcePourConstruire;
    protected CButton _NextRessourcePourConstruire;
    protected CButton _Construire;

    /// <summary>
    /// Page counts hold the highest zero-based page index, not a total: a single page gives 0, and
    /// Next is disabled once the current page reaches that value.
    /// </summary>
    protected int _NbPageListeRessource;
    protected int _NumPageCouranteListeRessource;

    protected int _NbPageListeArme;
    protected int _NumPageCouranteListeArme;

    protected int _NbPageListeRessourcePourConstruire;
    protected int _NumPageCouranteListeRessourcePourConstruire;

    protected List<CCmpObjInv> _ListeRessource;
    protected List<CCmpObjInv> _ListeArme;
    protected List<CNeedRessource> _ListeRessourcePourConstruire;

    /// <summary>
    /// Set by inventory events and at construction; Refresh clears it so that SetEnable reruns once
    /// per change instead of every frame.
    /// </summary>
    protected bool _IsChanged;

    protected Microsoft.DirectX.DirectDraw.Device _displayDevice;

    /// <summary>
    /// The order matters: labels exist before SetLabelObjet and SetDescription write to them, and
    /// every button exists before SetEnable reads and sets them.
    /// </summary>
    public CFrameChantier(Microsoft.DirectX.DirectDraw.Device displayDevice)
      : base(displayDevice, CAllTexture.GetTexture(Texture.FENETRE_MODE_ACHAT_CHANTIER))
    {
      _Objet = null;
      _IsObjetNull = _Objet == null;

      _ListeRessource = new List<CCmpObjInv>();
      _ListeArme = new List<CCmpObjInv>();
      _ListeRessourcePourConstruire = new List<CNeedRessource>();

      _displayDevice = displayDevice;

      _LabelObjet = new CLabel(_Frame, new Rectangle(37, 370, 378, 25), "", new Font("Arial", CUtilAffiche.GetTailleFont(14)), Color.FromArgb(255, 255, 0));
      SetLabelObjet();

      _LabelDescription = new CLabel(_Frame, new Rectangle(68, 426, 464, 40), "", new Font("Arial", CUtilAffiche.GetTailleFont(8)), Color.FromArgb(0, 255, 0));
      SetDescription();

      _Construire = new CButton(_Frame, new Rectangle(465, 376, 95, 20), "Construire", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _Construire.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_Construire_OnComposantClicked);

      _PrevRessource = new CButton(_Frame, new Rectangle(251, 326, 20, 20), "<", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _PrevRessource.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_PrevRessource_OnComposantClicked);

      _NextRessource = new CButton(_Frame, new Rectangle(274, 326, 20, 20), ">", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _NextRessource.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NextRessource_OnComposantClicked);

      _PrevArme = new CButton(_Frame, new Rectangle(515, 326, 20, 20), "<", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _PrevArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_PrevArme_OnComposantClicked);

      _NextArme = new CButton(_Frame, new Rectangle(538, 326, 20, 20), ">", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _NextArme.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NextArme_OnComposantClicked);

      _PrevRessourcePourConstruire = new CButton(_Frame, new Rectangle(500, 527, 20, 20), "<", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _PrevRessourcePourConstruire.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_PrevRessourcePourConstruire_OnComposantClicked);

      _NextRessourcePourConstruire = new CButton(_Frame, new Rectangle(523, 527, 20, 20), ">", new Font("Arial", CUtilAffiche.GetTailleFont(12)));
      _NextRessourcePourConstruire.OnComposantClicked += new CComposant.ComposantClickedEventHandler(_NextRessourcePourConstruire_OnComposantClicked);

      _IsChanged = true;

      // Builds the first page of each list; the page fields are still at their default of 0 here,
      // and the assignments below keep them there.
      SetListeRessource();
      SetListeArme();
      SetListeRessourcePourConstruire();

      _NumPageCouranteListeRessourcePourConstruire = 0;
      _NumPageCouranteListeRessource = 0;
      _NumPageCouranteListeArme = 0;

      SetEnable();

      // The handler only marks the window stale, so inventory changes from elsewhere reach the
      // build button on the next Refresh.
      CJeu.JeuEnCour.Joueur.Inventaire.OnInventaireChanged += new Inventaire.CInventaire.InventaireChangedEventHandler(Inventaire_OnInventaireChanged);

      ListeComposant.Add(_LabelObjet);
      ListeComposant.Add(_LabelDescription);
      ListeComposant.Add(_Construire);
      ListeComposant.Add(_PrevRessource);
      ListeComposant.Add(_NextRessource);
      ListeComposant.Add(_PrevArme);
      ListeComposant.Add(_NextArme);
      ListeComposant.Add(_PrevRessourcePourConstruire);
      ListeComposant.Add(_NextRessourcePourConstruire);
    }

    private void Inventaire_OnInventaireChanged()
    {
      _IsChanged = true;
    }

    /// <summary>
    /// Each arrow handler moves its page by one, lets SetEnable update the arrows for the new page,
    /// then rebuilds that list for it.
    /// </summary>
    private void _NextRessourcePourConstruire_OnComposantClicked(CComposant Source)
    {
      _NumPageCouranteListeRessourcePourConstruire += 1;
      SetEnable();
      SetListeRessourcePourConstruire();
    }

    private void _PrevRessourcePourConstruire_OnComposantClicked(CComposant Source)
    {
      _NumPageCouranteListeRessourcePourConstruire -= 1;
      SetEnable();
      SetListeRessourcePourConstruire();
    }

    private void _NextArme_OnComposantClicked(CComposant Source)
    {
      _NumPageCouranteListeArme++;
      SetEnable();
      SetListeArme();
    }

    private void _PrevArme_OnComposantClicked(CComposant Source)
    {
      _NumPageCouranteListeArme--;
      SetEnable();
      SetListeArme();
    }

    private void _NextRessource_OnComposantClicked(CComposant Source)
    {
      _NumPageCouranteListeRessource++;
      SetEnable();
      SetListeRessource();
    }

    private void _PrevRessource_OnComposantClicked(CComposant Source)
    {
      _NumPageCouranteListeRessource--;
      SetEnable();
      SetListeRessource();
    }

    /// <summary>
    /// The inventory decides whether the build happens; on false nothing on screen changes.
    /// </summary>
    private void _Construire_OnComposantClicked(CComposant Source)
    {
      if (!CJeu.JeuEnCour.Joueur.Inventaire.Construire(_Objet))
        return;
      // Clearing the selection also empties the needed list and disables the build button.
      SetObjetSelection(null);
      // Refreshes in place rather than rebuilding: the existing components keep their positions
      // and click handlers and receive new catalog objects.
      RefreshListeArme();
      RefreshListeRessource();
      SetEnable();

      // Lets the purchase menu know a construction took place.
      _Action = ActionMenuAchat.CONSTRUCTION;
    }

    /// <summary>
    /// Applies a pending inventory change once, so the build button reflects the player's current
    /// stock before the frame is drawn.
    /// </summary>
    public override void Refresh()
    {
      if (_IsChanged)
      {
        _IsChanged = false;
        SetEnable();
      }
      base.Refresh();
    }

    private void SetLabelObjet()
    {
      if (_IsObjetNull)
        _LabelObjet.setTexte("");
      else
      {
        // Weapons get their fire speed level appended, e.g. Nom + " (Niv 3)" when NivVitesseTir is
        // 3; other objects show the name alone.
        if (_Objet.SousTypeObjetInventaire == TypeObjetInventaire.ARME)
        {
          _LabelObjet.setTexte(_Objet.Nom + " (Niv " + ((CObjetInventaireArme)_Objet).Arme.NivVitesseTir + ")");
        }
        else
          _LabelObjet.setTexte(_Objet.Nom);
      }
    }

    private void SetDescription()
    {
      if (_IsObjetNull)
        _LabelDescription.setTexte("");
      else
        _LabelDescription.setTexte(_Objet.Information);
    }

    /// <summary>
    /// Reselecting the current object returns early, so its needed list keeps its page.
    /// </summary>
    private void SetObjetSelection(CObjetInventaire o)
    {
      if (o == _Objet)
        return;
      // Only the ARME_STANDARD inventory type sets a dedicated selection; every other object, and
      // null, gives NO_SELECTION.
      if (o != null && o.TypeObjetInventaire == TypeObjetInventaire.ARME_STANDARD)
        _Selection = SelectionMenuAchat.ARME_STANDARD;
      else
        _Selection = SelectionMenuAchat.NO_SELECTION;
      _Objet = o;
      _IsObjetNull = _Objet == null;
      SetLabelObjet();
      SetDescription();
      // The new object's needed list may be shorter, so its page restarts at 0 before the arrows
      // and the list are recomputed.
      _NumPageCouranteListeRessourcePourConstruire = 0;
      SetEnable();
      SetListeRessourcePourConstruire();
    }

    private void SetNumPage()
    {
      // Integer division gives the last page index: 6 weapons give (6 - 1) / 8 = 0, a single page;
      // 9 would give 1. An empty list gives -1 / 8 = 0.
      _NbPageListeArme = (GetListObjInvArme().Count - 1) / 8;
      _NbPageListeRessource = (GetListObjInvRessource().Count - 1) / 8;
      // The needed list shows two per page, so 5 needed resources give (5 - 1) / 2 = 2, pages 0 to
      // 2.
      _NbPageListeRessourcePourConstruire = _IsObjetNull ? 0 : (_Objet.GetListObjPourConstruire().Count - 1) / 2;
    }

    private void SetEnable()
    {
      // The short-circuit keeps _Objet from being dereferenced when nothing is selected. Otherwise
      // the inventory must hold enough of each needed resource.
      _Construire.Desactive = _IsObjetNull || !CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(_Objet.GetListObjPourConstruire());
      SetNumPage();
      _NextArme.Desactive = _NbPageListeArme <= _NumPageCouranteListeArme;
      _PrevArme.Desactive = 0 >= _NumPageCouranteListeArme;
      _NextRessource.Desactive = _NbPageListeRessource <= _NumPageCouranteListeRessource;
      _PrevRessource.Desactive = 0 >= _NumPageCouranteListeRessource;
      _NextRessourcePourConstruire.Desactive = _NbPageListeRessourcePourConstruire <= _NumPageCouranteListeRessourcePourConstruire;
      _PrevRessourcePourConstruire.Desactive = 0 >= _NumPageCouranteListeRessourcePourConstruire;
    }

    /// <summary>
    /// Builds new instances on every call; their order here is the display order on which
    /// RefreshListeRessource relies.
    /// </summary>
    private List<CObjetInventaireRessource> GetListObjInvRessource()
    {
      List<CObjetInventaireRessource> l = new List<CObjetInventaireRessource>();
      l.Add(new CObjetInventaireBatterie(1));
      l.Add(new CObjetInventairePanneauSolaire(1));
      l.Add(new CObjetInventaireSystemeRefroidissement(1));
      l.Add(new CObjetInventaireCatalyseurEnergie(1));
      l.Add(new CObjetInventaireCapteurMouvement(1));
      l.Add(new CObjetInventaireMaxium(1));
      return l;
    }

    private List<CObjetInventaireArme> GetListObjInvArme()
    {
      List<CObjetInventaireArme> l = new List<CObjetInventaireArme>();
      l.Add(new CObjetInventaireArmeStandard(new CArmeStandard(Possession.JOUEUR, 1)));
      l.Add(new CObjetInventaireArmeStandardAvecViseur(new CArmeStandardAvecViseur(Possession.JOUEUR, 1)));
      l.Add(new CObjetInventaireArmeTeteChercheuse(new CArmeTeteChercheuse(Possession.JOUEUR, 1)));
      l.Add(new CObjetInventaireArmeNucleaire(new CArmeNucleaire(Possession.JOUEUR, 1)));
      l.Add(new CObjetInventaireArmeFragmentation(new CArmeFragmentation(Possession.JOUEUR, 1)));
      l.Add(new CObjetInventaireArmeGenerateurSonde(new CArmeGenerateurSonde(1, CJeu.JeuEnCour.Joueur.Vaisseau)));
      return l;
    }

    /// <summary>
    /// Assigns by index, so the object at index i must already have a component at
    /// _ListeRessource[i]. This holds while all six resources fit on page 0.
    /// </summary>
    private void RefreshListeRessource()
    {
      int i = 0;
      foreach (CObjetInventaireRessource o in GetListObjInvRessource())
        _ListeRessource[i++].ObjetInventaire = o;
    }

    private void RefreshListeArme()
    {
      int i = 0;
      foreach (CObjetInventaireArme o in GetListObjInvArme())
        _ListeArme[i++].ObjetInventaire = o;
    }

    private void SetListeRessource()
    {
      ClearListeCmpObj(_ListeRessource);
      List<CObjetInventaireRessource> lo = GetListObjInvRessource();
      Point p = new Point(50, 150);
      int cpt = 0;
      foreach (CObjetInventaireRessource o in lo)
      {
        // cpt is the zero-based index before the increment, so page 1 keeps indexes 8 to 15. Index
        // 16 gives cpt 17 > 16 and is skipped.
        if (cpt++ < _NumPageCouranteListeRessource * 8 || cpt > (_NumPageCouranteListeRessource + 1) * 8)
          continue;
        CCmpObjInv n = new CCmpObjInv(_Frame, o, p, new Font("Arial", CUtilAffiche.GetTailleFont(10)), Color.FromArgb(255, 255, 0));
        n.OnComposantClicked += new CComposant.ComposantClickedEventHandler(n_OnComposantClicked);
        _ListeRessource.Add(n);
        // Stacks the entries downward with a 5-pixel gap below each component's own height.
        p.Y += n.GetRectangleComposant().Height + 5;
      }
      // The old components were removed by ClearListeCmpObj, so each visible entry is registered
      // exactly once.
      foreach (CCmpObjInv n in _ListeRessource)
        ListeComposant.Add(n);
    }

    /// <summary>
    /// Shared by the resource and weapon entries, so clicking either kind selects the object shown
    /// in that component.
    /// </summary>
    private void n_OnComposantClicked(CComposant Source)
    {
      SetObjetSelection(((CCmpObjInv)Source).ObjetInventaire);
    }

    private void SetListeArme()
    {
      ClearListeCmpObj(_ListeArme);
      List<CObjetInventaireArme> lo = GetListObjInvArme();
      Point p = new Point(315, 150);
      int cpt = 0;
      foreach (CObjetInventaireArme o in lo)
      {
        if (cpt++ < _NumPageCouranteListeArme * 8 || cpt > (_NumPageCouranteListeArme + 1) * 8)
          continue;
        CCmpObjInv n = new CCmpObjInv(_Frame, o, p, new Font("Arial", CUtilAffiche.GetTailleFont(10)), Color.FromArgb(255, 255, 0));
        n.OnComposantClicked += new CComposant.ComposantClickedEventHandler(n_OnComposantClicked);
        _ListeArme.Add(n);
        p.Y += n.GetRectangleComposant().Height + 5;
      }
      foreach (CCmpObjInv n in _ListeArme)
        ListeComposant.Add(n);
    }

    /// <summary>
    /// Nothing is shown when no object is selected. The entries get no click handler, because they
    /// only display needs.
    /// </summary>
    private void SetListeRessourcePourConstruire()
    {
      ClearListeCmpObj(_ListeRessourcePourConstruire);
      if (_IsObjetNull)
        return;
      Point p = new Point(80, 500);
      int cpt = 0;
      foreach (CObjetInventaireRessource o in _Objet.GetListObjPourConstruire())
      {
        // Same filter with two per page: page 1 keeps indexes 2 and 3.
        if (cpt++ < _NumPageCouranteListeRessourcePourConstruire * 2 || cpt > (_NumPageCouranteListeRessourcePourConstruire + 1) * 2)
          continue;
        CNeedRessource nc = new CNeedRessource(_Frame, o, p, new Font("Arial", CUtilAffiche.GetTailleFont(10)), Color.FromArgb(255, 255, 0));
        _ListeRessourcePourConstruire.Add(nc);
        p.Y += nc.GetRectangleComposant().Height + 5;
      }
      foreach (CCmpObjInv n in _ListeRessourcePourConstruire)
        ListeComposant.Add(n);
    }

    /// <summary>
    /// Removes each component from the frame before emptying the list, so entries from the previous
    /// page are no longer drawn.
    /// </summary>
    private void ClearListeCmpObj(List<CCmpObjInv> lo)
    {
      foreach (CCmpObjInv o in lo)
        Remove(o);
      lo.Clear();
    }

    private void ClearListeCmpObj(List<CNeedRessource> lo)
    {
      foreach (CNeedRessource o in lo)
        Remove(o);
      lo.Clear();
    }
  }
}
