/*
 * Models a container's unknown content as a one-unit resource with a chance of its own of 0. When
 * destroyed, it builds one unit of each of nine resource kinds and keeps each one by an
 * independent draw against that resource's chance. One container can therefore yield anywhere from
 * none to all nine of them.
 */
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    /// <summary>
    /// The unknown content of a container: destroyed, it gives one unit of each resource that
    /// its Probabilite draws, and may give nothing.
    /// </summary>
    class CObjetInventaireRandom : CObjetInventaireRessource
    {
        protected const string _NomRandom = "Inconnu";
        protected const string _InformationRandom = "Le contenu d'un conteneur.";
        protected const Texture _SkinRandom = Texture.OBJET_INVENTAIRE_RANDOM;
        /// <summary>
        /// Under the NextDouble() &lt; Probabilite test used below, a chance of 0 never passes,
        /// because NextDouble never returns a value below 0.
        /// </summary>
        protected const double _ProbabiliteRandom = 0;

        public CObjetInventaireRandom()
            : base(TypeObjetInventaire.RANDOM, 1, _NomRandom, _InformationRandom, _SkinRandom, _ProbabiliteRandom)
        {
        }

        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // New one-unit stacks are built on every call, so each destroyed container hands out
            // its own objects.
            List<CObjetInventaireRessource> Ressources = new List<CObjetInventaireRessource>();
            Ressources.Add(new CObjetInventaireDeuterium(1));
            Ressources.Add(new CObjetInventaireMetal(1));
            Ressources.Add(new CObjetInventaireBatterie(1));
            Ressources.Add(new CObjetInventairePanneauSolaire(1));
            Ressources.Add(new CObjetInventaireDiament(1));
            Ressources.Add(new CObjetInventaireSystemeRefroidissement(1));
            Ressources.Add(new CObjetInventaireCatalyseurEnergie(1));
            Ressources.Add(new CObjetInventaireCapteurMouvement(1));
            Ressources.Add(new CObjetInventaireMaxium(1));

            List<CObjetInventaire> Contenu = new List<CObjetInventaire>();
            // Each resource gets its own draw in [0, 1): deuterium, at 0.06, is kept in about 6
            // draws out of 100, whatever the other resources drew.
            foreach (CObjetInventaireRessource r in Ressources)
                if (CJeu.rnd.NextDouble() < r.Probabilite)
                    Contenu.Add(r);
            return Contenu;
        }
    }
}
