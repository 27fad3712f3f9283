/*
 * Resource item with a 0.05 drop chance, defining its yield when destroyed and its cost to build.
 */
using System.Collections.Generic;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventairePanneauSolaire : CObjetInventaireRessource
    {
        protected const string _NomPanneauSolaire = "Panneau solaire";
        protected const string _InformationPanneauSolaire = "Les panneaux solaire transforment l'énergie lumineuse en électricité.";
        protected const Texture _SkinPanneauSolaire = Texture.OBJET_INVENTAIRE_PANNEAU_SOLAIRE;
        protected const double _ProbabilitePanneauSolaire = 0.05;
        public CObjetInventairePanneauSolaire(int NbElement)
            : base(TypeObjetInventaire.PANNEAU_SOLAIRE, NbElement, _NomPanneauSolaire, _InformationPanneauSolaire, _SkinPanneauSolaire, _ProbabilitePanneauSolaire)
        { }
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // Destroying gives 2 Diament, 4 Batterie and 8 Metal, each time as new objects.
            List<CObjetInventaire> Liste = new List<CObjetInventaire>();
            Liste.Add(new CObjetInventaireDiament(2));
            Liste.Add(new CObjetInventaireBatterie(4));
            Liste.Add(new CObjetInventaireMetal(8));
            return Liste;
        }
        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            // Building takes 3 Diament, 8 Batterie and 12 Metal, more of each than destroying
            // gives back.
            List<CObjetInventaire> Liste = new List<CObjetInventaire>();
            Liste.Add(new CObjetInventaireDiament(3));
            Liste.Add(new CObjetInventaireBatterie(8));
            Liste.Add(new CObjetInventaireMetal(12));
            return Liste;
        }
    }
}
