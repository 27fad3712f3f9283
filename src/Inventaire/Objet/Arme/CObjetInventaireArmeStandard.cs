using System.Collections.Generic;
using Jeu.Enum;
using Jeu.Arme.PetitCalibre;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Inventaire.Objet.Arme
{
	class CObjetInventaireArmeStandard: CObjetInventaireArme
	{
		protected const Texture _SkinArmeStandard = Texture.OBJET_INVENTAIRE_ARME_PETIT_CALIBRE;
		// Constructeur avec l'arme
		public CObjetInventaireArmeStandard(CArmeStandard Arme):
			base(Arme, TypeObjetInventaire.ARME_STANDARD, _SkinArmeStandard)
		{
			
		}

		// Retourne la liste des objets pouvant être récupéré quand l'objet courant est détruit ( Chance de récupération )
		public override List<CObjetInventaire> GetListObjQuandDetruit()
		{
			// Recovery is about half the build cost: 1 of 2 diamonds, 4 of 8 metal, 2 of 4
			// deuterium.
			List<CObjetInventaire> R = new List<CObjetInventaire>();
			R.Add(new CObjetInventaireDiament(1));
			R.Add(new CObjetInventaireMetal(4));
			R.Add(new CObjetInventaireDeuterium(2));
			return R;
		}

		// Retourne la liste des objets ncessaire pour fabriquer l'objet courant
		public override List<CObjetInventaire> GetListObjPourConstruire()
		{
			List<CObjetInventaire> R = new List<CObjetInventaire>();
			R.Add(new CObjetInventaireDiament(2));
			R.Add(new CObjetInventaireMetal(8));
			R.Add(new CObjetInventaireDeuterium(4));
			return R;
		}
	}
}
