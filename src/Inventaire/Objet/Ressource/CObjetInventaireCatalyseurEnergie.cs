/*
 * Rare resource item that passes its name, text, texture and drop chance of 0.01 to the base
 * class. It also defines what it breaks into and what it costs to build.
 */
using System.Collections.Generic;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireCatalyseurEnergie : CObjetInventaireRessource
    {
        protected const string _NomCatalyseurEnergie = "Catalyseur d'énergie";
        protected const string _InformationCatalyseurEnergie = "Les catalyseur d'énergie permettent de concentrer une quantité incroyable d'énergie en un même point.";
        protected const Texture _SkinCatalyseurEnergie = Texture.OBJET_INVENTAIRE_CATALYSEUR_ENERGIE;
        /// <summary>
        /// Lowest chance among these resources: Diament has 0.1 and PanneauSolaire 0.05.
        /// </summary>
        protected const double _ProbabiliteCatalyseurEnergie = 0.01;
        public CObjetInventaireCatalyseurEnergie(int NbElement)
            : base(TypeObjetInventaire.CATALYSEUR_ENERGIE, NbElement, _NomCatalyseurEnergie, _InformationCatalyseurEnergie, _SkinCatalyseurEnergie, _ProbabiliteCatalyseurEnergie)
        { }
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // A new list of new items is built on every call, so callers can change the returned
            // items freely.
            List<CObjetInventaire> Liste = new List<CObjetInventaire>();
            Liste.Add(new CObjetInventaireDiament(4));
            Liste.Add(new CObjetInventaireBatterie(2));
            Liste.Add(new CObjetInventaireMetal(8));
            return Liste;
        }
        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            // Building costs more than destroying returns: 6/4/16 Diament, Batterie and Metal
            // against 4/2/8.
            List<CObjetInventaire> Liste = new List<CObjetInventaire>();
            Liste.Add(new CObjetInventaireDiament(6));
            Liste.Add(new CObjetInventaireBatterie(4));
            Liste.Add(new CObjetInventaireMetal(16));
            return Liste;
        }
    }
}
