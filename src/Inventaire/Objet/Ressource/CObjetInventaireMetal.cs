/*
 * Metal inventory resource: the constructor passes a fixed name, description, texture and a 0.50
 * probability to the base, together with the given element count.
 */
using System;
using System.Collections.Generic;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireMetal : CObjetInventaireRessource
    {
        protected const string _NomMetal = "Métal";
        protected const string _InformationMetal = "Le métal est une structure résistante et bon marché.";
        protected const Jeu.Enum.Texture _SkinMetal = Jeu.Enum.Texture.OBJET_INVENTAIRE_METAL;
        protected const double _ProbabiliteMetal = 0.50;

        public CObjetInventaireMetal(int NbElement) :
            base(Enum.TypeObjetInventaire.METAL, NbElement, _NomMetal, _InformationMetal, _SkinMetal, _ProbabiliteMetal)
        {
            
        }

        /// <summary>
        /// Destroying metal yields no further objects; a new empty list is returned on each call.
        /// </summary>
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            return new List<CObjetInventaire>();
        }
    }
}
