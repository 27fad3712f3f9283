using System;
using System.Collections.Generic;
using Jeu.Inventaire.Objet;
using Jeu.Inventaire.Objet.Ressource;
using Jeu.Inventaire.Objet.Arme;
using Jeu.Enum;

namespace Jeu.Inventaire
{
	class CInventaire
	{
		// Délégué pour l'évènement lorsque l'inventaire est modifié
		public delegate void InventaireChangedEventHandler();
		public event InventaireChangedEventHandler OnInventaireChanged;
		// Caractère pour indiquer qu'il n'y a pas de sélection
		private const int _NoSelection = -1;

		// Liste des objets de l'inventaires
		protected List<CObjetInventaire> _ListeObjetInventaire;
		// Numéro de l'objet courant selectionné dans l'inventaire
		protected int _ObjetSelectionne;

		// Constructeur initialisant les listes d'objet dans l'inventaire
		public CInventaire()
		{
			_ListeObjetInventaire = new List<CObjetInventaire>();
			_ObjetSelectionne = _NoSelection;
		}

		
		// Essaye de consommer la liste d'objet => Retourne True si tout à pu être consomé
		//   sinon, il n'y a rien de consommé ( S'il n'y a pas assez d'objet )
		public bool EssayeConsommerListeObjet(List<CObjetInventaire> ListeObj)
		{
			if (!ContientAssezListeObjet(ListeObj)) return false;

			foreach (CObjetInventaire Obj in ListeObj)
				ConsommerObjet(Obj);

			return true;
		}

		public bool EssayeConsommerListeObjet(List<CObjetInventaireRessource> ListeObj)
		{
			if (!ContientAssezListeObjet(ListeObj)) return false;

			foreach (CObjetInventaire Obj in ListeObj)
				ConsommerObjet(Obj);

			return true;
		}

		// Essaye de consommer l'objet => Retourne True si tout à pu être consomé sinon, il n'y a rien de consommé 
		//   ( S'il n'y a pas assez d'objet )
		public bool EssayeConsommerObjet(CObjetInventaire Obj)
		{
			if (!ContientAssezObjet(Obj)) return false;
			ConsommerObjet(Obj);
			return true;
		}
		
		// Consomme un objet ( Marche sans si la quantité est suffisante )
		protected void ConsommerObjet(CObjetInventaire Obj)
		{
			if (Obj.SousTypeObjetInventaire == TypeObjetInventaire.RESSOURCE)
				ConsommerObjet((CObjetInventaireRessource)Obj);
			else if (Obj.SousTypeObjetInventaire == TypeObjetInventaire.ARME)
				ConsommerObjet((CObjetInventaireArme)Obj);

			TryOnInventaireChange();
		}

		// Consomme un objet ( Marche sans si la quantité est suffisante )
		protected void ConsommerObjet(CObjetInventaireArme Obj)
		{
			foreach (CObjetInventaire im in GetListeObjetInventaireArme())
			{
				// Weapons match on both type and the exact weapon instance, unlike resources,
				// which match on type alone.
				if (im.TypeObjetInventaire != Obj.TypeObjetInventaire) continue;
				if (((CObjetInventaireArme)im).Arme != Obj.Arme) continue;
				im.Consomer();
				// Removing inside the foreach is allowed because the loop walks a copy from
				// GetListeObjetInventaireArme and returns immediately.
				RemoveEmpty(im);
				return;
			}
		}

		// Consomme un objet ( Marche sans si la quantité est suffisante )
		protected void ConsommerObjet(CObjetInventaireRessource Obj)
		{
			// Consomme l'objet dans l'inventaire
			foreach (CObjetInventaireRessource im in GetListeObjetInventaireRessource())
			{
				if (im.TypeObjetInventaire != Obj.TypeObjetInventaire) continue;
				// No quantity check here; callers must first pass ContientAssezObjet or the count
				// may go negative or stay nonzero.
				im.Consomer(Obj.NbElement);
				RemoveEmpty(im);
				return;
			}
		}

		// Retourne True si l'inventaire contient la liste d'objet
		public bool ContientAssezListeObjet(List<CObjetInventaire> ListeObj)
		{
			foreach (CObjetInventaire Obj in ListeObj)
				if (!ContientAssezObjet(Obj)) return false;

			return true;
		}

		public bool ContientAssezListeObjet(List<CObjetInventaireRessource> ListeObj)
		{
			foreach (CObjetInventaire Obj in ListeObj)
				if (!ContientAssezObjet(Obj)) return false;

			return true;
		}
		
		// Retourne True si l'inventaire contient l'objet
		public bool ContientAssezObjet(CObjetInventaire Obj)
		{
			if (Obj.SousTypeObjetInventaire == TypeObjetInventaire.RESSOURCE)
				return ContientAssezObjet((CObjetInventaireRessource)Obj);
			else if (Obj.SousTypeObjetInventaire == TypeObjetInventaire.ARME)
				return ContientAssezObjet((CObjetInventaireArme)Obj);
			else
				return false;
		}

		// Retourne True si l'inventaire contient l'objet
		protected bool ContientAssezObjet(CObjetInventaireRessource Obj)
		{
			foreach (CObjetInventaireRessource im in GetListeObjetInventaireRessource())
			{
				if (im.TypeObjetInventaire != Obj.TypeObjetInventaire) continue;
				// Only the first stack of a type is looked at; AddObjet keeps one stack per
				// resource type.
				return im.NbElement >= Obj.NbElement;
			}
			return false;
		}

		// Retourne True si l'inventaire contient l'objet
		protected bool ContientAssezObjet(CObjetInventaireArme Obj)
		{
			foreach (CObjetInventaireArme im in GetListeObjetInventaireArme())
			{
				if (im.TypeObjetInventaire != Obj.TypeObjetInventaire) continue;
				if (im.Arme != Obj.Arme) continue;
				return true;
			}

			return false;
		}

		// Retourne l'objet actuellement sélectionné
		public CObjetInventaire GetObjetSelection()
		{
			return GetObjetAt(_ObjetSelectionne);
		}

		// Retourne l'index d'un objet dans l'inventaire
		public int GetIndexObjet(CObjetInventaire Obj)
		{
			// When the object is absent this returns Count, which is one past the last index, not
			// -1.
			int i = 0;
			foreach (CObjetInventaire im in _ListeObjetInventaire)
			{
				if (im == Obj) return i;
				i++;
			}
			return i;
		}

		// Retourne l'objet à la position demandée
		public CObjetInventaire GetObjetAt(int Num)
		{
			if (IsOutOfRange(Num)) return null;
			return _ListeObjetInventaire[Num];
		}

		// Retourne la liste des objets ressource dans l'inventaire
		public List<CObjetInventaireRessource> GetListeObjetInventaireRessource()
		{
			List<CObjetInventaireRessource> R = new List<CObjetInventaireRessource>();

			foreach (CObjetInventaire im in _ListeObjetInventaire)
				if (im.SousTypeObjetInventaire == TypeObjetInventaire.RESSOURCE)
					R.Add((CObjetInventaireRessource)im);

			return R;
		}

		// Retourne la liste des objets arme dans l'inventaire
		public List<CObjetInventaireArme> GetListeObjetInventaireArme()
		{
			List<CObjetInventaireArme> R = new List<CObjetInventaireArme>();

			foreach (CObjetInventaire im in _ListeObjetInventaire)
				if (im.SousTypeObjetInventaire == TypeObjetInventaire.ARME)
					R.Add((CObjetInventaireArme)im);

			return R;
		}

		// Modifie la selection => Retourne True si l'indice est valide sinon False
		public bool SetSelection(int Num)
		{
			if (IsOutOfRange(Num)) return false;
			_ObjetSelectionne = Num;
			return true;
		}

		// Retourne True si l'indice est en dehors de l'inventaire
		protected bool IsOutOfRange(int Num)
		{
			return !(0 <= Num && Num < _ListeObjetInventaire.Count);
		}

		// Réalise aucune sélection ( somme -1 )
		public void SetNoSelection()
		{
			// Same value as _NoSelection.
			_ObjetSelectionne = -1;
		}

		// Détruit l'objet sélectionné
		public void DetruireSelection()
		{
			DetruireAt(_ObjetSelectionne);
		}

		// Retourne la liste des objets qu'on peut retrouver en détruisant l'objet selectionné
		public List<CObjetInventaire> GetListeObjetQuandDetruitSelection()
		{
			return GetListeObjetQuandDetruitAt(_ObjetSelectionne);
		}
		// Détruit l'objet à la position demandée
		//   Si l'index est invalide, il n'y a rien qui se passe
		//   Ajoute les objets qu'on peut récuperer en détruisant l'objet
		//   Met une sélection nulle si l'objet qui est détuit est l'objet séléctionné
		public bool DetruireAt(int Num)
		{
			if (IsOutOfRange(Num)) return false;
			// Recovered items are added before removal, so Num still points at the destroyed item
			// when RemoveEmpty runs.
			AddListeObjet(_ListeObjetInventaire[Num].Detruire());

			// RemoveEmpty keeps the selection on its item, or clears it when that item goes.
			RemoveEmpty(_ListeObjetInventaire[Num]);

			TryOnInventaireChange();
			return true;
		}

		public bool Construire(CObjetInventaire Obj)
		{
			List<CObjetInventaire> LObj = Obj.GetListObjPourConstruire();

			// Si on n'arrive pas à consommer on retourn false
			if (LObj.Count == 0 || !EssayeConsommerListeObjet(LObj)) return false;

			// The built item itself is added, so callers must pass a new instance and not one
			// already in the inventory.
			AddObjet(Obj);

			return true;
		}


		// Retire l'objet s'il ne contient rien
		protected bool RemoveEmpty(CObjetInventaire Obj)
		{
			if (Obj.SousTypeObjetInventaire == TypeObjetInventaire.RESSOURCE)
				return RemoveEmpty((CObjetInventaireRessource)Obj);
			else if (Obj.SousTypeObjetInventaire == TypeObjetInventaire.ARME)
				return RemoveEmpty((CObjetInventaireArme)Obj);
			else
				return false;
		}
		
		// Retire l'objet s'il ne contient rien
		protected bool RemoveEmpty(CObjetInventaireRessource Obj)
		{
			if (Obj.NbElement != 0) return false;
			return Retirer(Obj);
		}
		
		// Retire l'objet s'il ne contient rien
		protected bool RemoveEmpty(CObjetInventaireArme Obj)
		{
			if (!Obj.IsConsome) return false;
			return Retirer(Obj);
		}

		// Retire l'objet ; la sélection suit son objet, et devient nulle si c'est lui qui est retiré
		protected bool Retirer(CObjetInventaire Obj)
		{
			CObjetInventaire Selection = GetObjetSelection();
			if (!_ListeObjetInventaire.Remove(Obj)) return false;
			_ObjetSelectionne = _ListeObjetInventaire.IndexOf(Selection);
			return true;
		}

		// Retourne la liste d'objet que l'ont peut récuperer en detruisant l'objet à la position demandée
		//   Si l'indice est invalide retourne null
		public List<CObjetInventaire> GetListeObjetQuandDetruitAt(int Num)
		{
			if (IsOutOfRange(Num)) return null;
			return _ListeObjetInventaire[Num].GetListObjQuandDetruit();
		}

		// Ajoute une liste d'objet dans l'inventaire
		public void AddListeObjet(List<CObjetInventaire> ListeObjet)
		{
			foreach (CObjetInventaire Objet in ListeObjet)
				AddObjet(Objet);
		}

		// Ajoute un objet dans l'inventaire
		public void AddObjet(CObjetInventaire Objet)
		{
			if (Objet.SousTypeObjetInventaire == TypeObjetInventaire.RESSOURCE)
				AddObjet((CObjetInventaireRessource)Objet);
			else if (Objet.SousTypeObjetInventaire == TypeObjetInventaire.ARME)
				AddObjet((CObjetInventaireArme)Objet);

			TryOnInventaireChange();
		}

		// Ajoute un objet dans l'inventaire
		protected void AddObjet(CObjetInventaireRessource Objet)
		{
			// RANDOM resources are never stored; they are broken down at once and their results
			// added instead.
			if (Objet.TypeObjetInventaire == TypeObjetInventaire.RANDOM)
			{
				AddListeObjet(Objet.Detruire());
				return;
			}

			// Cherche l'objet dans la liste
			foreach (CObjetInventaireRessource im in GetListeObjetInventaireRessource())
			{
				if (im.TypeObjetInventaire != Objet.TypeObjetInventaire) continue; // L'objet n'est pas similaire
				// Merges into the existing stack, so the passed object is not kept when a stack of
				// that type already exists.
				im.AddElement(Objet.NbElement);
				return;
			}

			// L'objet n'a pas été trouvé dans la liste
			_ListeObjetInventaire.Add(Objet);
		}
		
		// Ajoute un objet dans l'inventaire
		protected void AddObjet(CObjetInventaireArme Objet)
		{
			// Normalement, un objet de type Arme ne peut se retrouver en double dans l'inventaire
			_ListeObjetInventaire.Add(Objet);
		}

		// Essaye d'envoyer l'évènement lorsque l'inventaire est modifié
		protected void TryOnInventaireChange()
		{
			// With no subscriber the event is null and the call throws; the empty catch covers
			// that case and also hides any handler exception.
			try
			{
				OnInventaireChanged();
			}
			catch (Exception)
			{
			}
		}

	}
}
