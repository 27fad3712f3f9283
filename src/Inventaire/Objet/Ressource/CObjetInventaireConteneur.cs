/*
 * Container resource for the inventory. Destroying it yields exactly one CObjetInventaireRandom.
 */
using System;
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireConteneur : CObjetInventaireRessource
    {
        protected const String _NomConteneur = "Conteneur";
        protected const String _InformationConteneur = "Les conteneurs peuvent renfermer toutes sorte de ressources.";
        protected const Texture _SkinConteneur = Texture.OBJET_INVENTAIRE_CONTENEUR;
        protected const double _ProbabiliteConteneur = 0; //Plus la probabilité est grande, plus on Choisir CET objet

        public CObjetInventaireConteneur(int NbElement) 
            : base(TypeObjetInventaire.CONTENEUR, NbElement, _NomConteneur, _InformationConteneur, _SkinConteneur, _ProbabiliteConteneur)
        {
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. In the shop window this
        /// gives a yield count of 1, which enables the destroy button.
        /// </summary>
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            List<CObjetInventaire> ret = new List<CObjetInventaire>();

            ret.Add(new CObjetInventaireRandom());

            return ret;
        }
    }
}
