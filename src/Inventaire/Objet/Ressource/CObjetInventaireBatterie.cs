/*
 * Battery resource for the inventory, with a fixed name, description, skin and a probability of
 * 0.2 passed to the resource base. Destroying it gives 4 metal and building it takes 8, so half
 * the building cost comes back.
 */
using System.Collections.Generic;

using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireBatterie : CObjetInventaireRessource
    {
        protected const string _NomBatterie = "Batterie";
        protected const string _InformationBatterie = "Les batteries permettent de stocker de grande quantité d'énergie éléctrique.";
        protected const Texture _SkinBatterie = Texture.OBJET_INVENTAIRE_BATTERIE;
        /// <summary>
        /// Stored by the resource base; how it is used is decided there.
        /// </summary>
        protected const double _ProbabiliteBatterie = 0.2;

        public CObjetInventaireBatterie(int NbElement)
            : base(TypeObjetInventaire.BATTERIE, NbElement, _NomBatterie, _InformationBatterie, _SkinBatterie, _ProbabiliteBatterie) { }

        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // Like the building list below, a new list is made on each call.
            List<CObjetInventaire> lList = new List<CObjetInventaire>();
            lList.Add(new CObjetInventaireMetal(4));
            return lList;
        }

        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            List<CObjetInventaire> lList = new List<CObjetInventaire>();
            lList.Add(new CObjetInventaireMetal(8));
            return lList;
        }
    }
}
