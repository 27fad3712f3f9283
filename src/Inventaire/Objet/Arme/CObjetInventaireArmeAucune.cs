/*
 * Inventory object for the "Aucune" weapon entry. It wraps a new CArmeAucune with type ARME_AUCUNE
 * and reuses the large-calibre weapon texture.
 */
using Jeu.Arme;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Arme
{
    class CObjetInventaireArmeAucune : CObjetInventaireArme
    {
        protected const Texture _SkinArmeAucune = Texture.OBJET_INVENTAIRE_ARME_GROS_CALIBRE;

        public CObjetInventaireArmeAucune()
            : base(new CArmeAucune(), TypeObjetInventaire.ARME_AUCUNE, _SkinArmeAucune)
        {
        }
    }
}
