/*
 * Inventory entry for the fragmentation weapon, shown with the heavy-weapon inventory texture. It
 * lists the resources needed to build it and the smaller set returned when it is destroyed.
 */
using System;
using Jeu.Inventaire.Objet.Ressource;
using System.Collections.Generic;

namespace Jeu.Inventaire.Objet.Arme
{
	/// <summary>
	/// Description of CObjetInventaireArmeFragmentation.
	/// </summary>
	class CObjetInventaireArmeFragmentation : CObjetInventaireArme
	{
		protected const Enum.Texture _SkinArmeFragmentation= Enum.Texture.OBJET_INVENTAIRE_ARME_GROS_CALIBRE;
		
		public CObjetInventaireArmeFragmentation(Jeu.Arme.GrosCalibre.CArmeFragmentation Arme):base(Arme, Enum.TypeObjetInventaire.ARME_FRAGMENTATION, _SkinArmeFragmentation){}
		

		/// <summary>
		/// Each call builds a new list. Destroying the weapon returns half of its building cost: 2
		/// diamonds and 4 deuterium, against 4 and 8.
		/// </summary>
		public override List <CObjetInventaire> GetListObjQuandDetruit()
		{
			List<CObjetInventaire> l = new List<CObjetInventaire>();
			l.Add(new CObjetInventaireDiament(2));
			l.Add(new CObjetInventaireDeuterium(4));
			
			return l;
		}
		
		public override List <CObjetInventaire> GetListObjPourConstruire()
		{
			List<CObjetInventaire> l = new List<CObjetInventaire>();
			l.Add(new CObjetInventaireDiament(4));
			l.Add(new CObjetInventaireDeuterium(8));
			
			return l;
		}
	}
}
