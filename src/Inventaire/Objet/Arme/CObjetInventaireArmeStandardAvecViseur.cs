/*
 * Inventory object for the standard aimed weapon, with type ARME_STANDARD_VISEE and the
 * small-calibre texture. It defines what destroying it gives back and what building it costs, and
 * each call returns a new list of new objects.
 */
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Arme
{
    class CObjetInventaireArmeStandardAvecViseur : CObjetInventaireArme
    {
        protected const Texture _SkinArmeStandardAvecViseur = Texture.OBJET_INVENTAIRE_ARME_PETIT_CALIBRE;

        public CObjetInventaireArmeStandardAvecViseur(Jeu.Arme.PetitCalibre.CArmeStandardAvecViseur Arme)
            : base(Arme, TypeObjetInventaire.ARME_STANDARD_VISEE, _SkinArmeStandardAvecViseur)
        {
        }

        /// <summary>
        /// Destroying yields half the Diament and Deuterium of the build cost (1 of 2, 2 of 4) and
        /// no motion sensor.
        /// </summary>
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();

            lst.Add(new Ressource.CObjetInventaireDiament(1));
            lst.Add(new Ressource.CObjetInventaireDeuterium(2));

            return lst;
        }

        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();

            lst.Add(new Ressource.CObjetInventaireCapteurMouvement(1));
            lst.Add(new Ressource.CObjetInventaireDiament(2));
            lst.Add(new Ressource.CObjetInventaireDeuterium(4));

            return lst;
        }
    }
}
