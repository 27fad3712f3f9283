/*
 * Inventory entry wrapping a CArmeGenerateurSonde, shown with the large-calibre weapon skin.
 * Destroying it gives back 2 Diament and 4 Deuterium, half of the 4 Diament and 8 Deuterium it
 * takes to build.
 */
using System.Collections.Generic;

using Jeu.Enum;
using Jeu.Arme.GrosCalibre;
using Jeu.Inventaire.Objet.Ressource;
using Jeu.GestionTexture;

namespace Jeu.Inventaire.Objet.Arme
{
    class CObjetInventaireArmeGenerateurSonde : CObjetInventaireArme
    {
        protected const Texture _SkinArmeGenerateurSonde = Texture.OBJET_INVENTAIRE_ARME_GROS_CALIBRE;

        public CObjetInventaireArmeGenerateurSonde(CArmeGenerateurSonde Arme)
            : base(Arme, TypeObjetInventaire.ARME_GENERATEUR_SONDE, _SkinArmeGenerateurSonde){}

        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // Each call builds a new list, so a caller may change the result without affecting
            // later calls.
            List<CObjetInventaire> lList = new List<CObjetInventaire>();
            lList.Add(new CObjetInventaireDiament(2));
            lList.Add(new CObjetInventaireDeuterium(4));
            return lList;
        }

        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            List<CObjetInventaire> lList = new List<CObjetInventaire>();
            lList.Add(new CObjetInventaireDiament(4));
            lList.Add(new CObjetInventaireDeuterium(8));
            return lList;
        }
    }
}
