using System;
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
	/// <summary>
	/// Cooling system resource, with a drop probability of 0.06.
	/// </summary>
	class CObjetInventaireSystemeRefroidissement : CObjetInventaireRessource
	{
		protected const String _NomSystemeRefroidissement = "Système de refroidissement";
		protected const String _InformationSystemeRefroidissement = "Les systèmes de refroidissement permettent d'éviter toute surchauffe. Rendant ainsi possible l'augmentation de la puissance des équipements.";
		protected const Texture _SkinSystemeRefroidissement = Texture.OBJET_INVENTAIRE_SYSTEME_REFROIDISSEMENT;
		protected const double _ProbabiliteSystemeRefroidissement = 0.06;
		// Constructeur avec le nombre d'éléments
		public CObjetInventaireSystemeRefroidissement(int NbElement) :
			base(TypeObjetInventaire.SYSTEME_REFROIDISSEMENT, NbElement, _NomSystemeRefroidissement, _InformationSystemeRefroidissement, _SkinSystemeRefroidissement, _ProbabiliteSystemeRefroidissement)
		{
			
		}

		
		// Retourne la liste des objets pouvant être récupéré quand l'objet courant est détruit ( Chance de récupération )
		public override List<CObjetInventaire> GetListObjQuandDetruit()
		{
			// Destroying yields fewer items than building costs: 2 of 3 diamonds, 1 of 2
			// batteries, 4 of 6 metal.
			List<CObjetInventaire> R = new List<CObjetInventaire>();
			R.Add(new CObjetInventaireDiament(2));
			R.Add(new CObjetInventaireBatterie(1));
			R.Add(new CObjetInventaireMetal(4));
			return R;
		}

		// Retourne la liste des objets ncessaire pour fabriquer l'objet courant
		public override List<CObjetInventaire> GetListObjPourConstruire()
		{
			// Construire refuses to build when this list is empty, so it must stay non-empty for
			// the item to be buildable.
			List<CObjetInventaire> R = new List<CObjetInventaire>();
			R.Add(new CObjetInventaireDiament(3));
			R.Add(new CObjetInventaireBatterie(2));
			R.Add(new CObjetInventaireMetal(6));
			return R;
		}
	}
}
