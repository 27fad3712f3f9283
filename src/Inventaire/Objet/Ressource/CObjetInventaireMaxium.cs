/*
 * Maxium resource for the inventory. It passes its type, count, name, description, texture and the
 * 0.01 value to the resource base class. It lists what it breaks down into and what building it
 * takes, as a new list of new objects on each call.
 */
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireMaxium : CObjetInventaireRessource
    {
        protected const string _NomMaxium = "Maxium";
        protected const string _InformationMaxium = "Materiau réputé pour être indestructible grâce à son subtile mélange entre le métal et le diament. Malheureusement son coût de fabrication dépasse de loin le budjet d'un vaisseau spacial dernier cris.";
        protected const Texture _SkinMaxium = Texture.OBJET_INVENTAIRE_MAXIUM;
        protected const double _ProbabiliteMaxium = 0.01;

        public CObjetInventaireMaxium(int NbElement)
            : base(TypeObjetInventaire.MAXIUM, NbElement, _NomMaxium, _InformationMaxium, _SkinMaxium, _ProbabiliteMaxium)
        {
        }

        /// <summary>
        /// Destroying gives back two thirds of the build cost: 8 of 12 Diament and 16 of 24 metal.
        /// </summary>
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();

            lst.Add(new CObjetInventaireDiament(8));
            lst.Add(new CObjetInventaireMetal(16));

            return lst;
        }

        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();

            lst.Add(new CObjetInventaireDiament(12));
            lst.Add(new CObjetInventaireMetal(24));

            return lst;
        }
    }
}
