using Jeu.Enum;
using Jeu.Inventaire.Objet.Ressource;
using System.Collections.Generic;
using Jeu.Arme.GrosCalibre;
using Jeu.Arme;

namespace Jeu.Inventaire.Objet.Arme
{
    /// <summary>
    /// Arme nucléaire
    /// </summary>
    class CObjetInventaireArmeNucleaire : CObjetInventaireArme
    {
        /// <summary>
        /// The nuclear item reuses the large-calibre inventory texture.
        /// </summary>
        protected const Texture _SkinArmeNucleaire = Texture.OBJET_INVENTAIRE_ARME_GROS_CALIBRE;

        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="Arme">Arme Enfant</param>
        public CObjetInventaireArmeNucleaire(CArmeNucleaire Arme)
            : base(Arme, TypeObjetInventaire.ARME_NUCLEAIRE, _SkinArmeNucleaire)
        { }

        /// <summary>
        /// Récupère la liste des objet obtenu quand un vaisseau est détruit avec ce module.
        /// </summary>
        /// <returns></returns>
        override public List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // Every call builds new objects, so callers may change the counts without touching
            // what later calls return.
            List<CObjetInventaire> lst = new List<CObjetInventaire>();
            lst.Add(new CObjetInventaireDiament(4));
            lst.Add(new CObjetInventaireDeuterium(8));
            return lst;
        }

        /// <summary>
        /// Renvoi la liste des objet nécessaire pour construire ce module
        /// </summary>
        /// <returns>Liste des objets</returns>
        override public List<CObjetInventaire> GetListObjPourConstruire()
        {
            // Build cost is twice the diamond and deuterium given back on destruction, plus one
            // Maxium that destruction never returns.
            List<CObjetInventaire> lst = new List<CObjetInventaire>();
            lst.Add(new CObjetInventaireMaxium(1));
            lst.Add(new CObjetInventaireDiament(8));
            lst.Add(new CObjetInventaireDeuterium(16));
            return lst;
        }


    }
}
