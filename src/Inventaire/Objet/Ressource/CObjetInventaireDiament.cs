/*
 * Basic resource item with a 0.1 drop chance that yields nothing when destroyed.
 */
using System.Collections.Generic;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireDiament : CObjetInventaireRessource
    {
        protected const string _NomDiament = "Diament";
        protected const string _InformationDiament = "Le diament est une structure très résistante mais rare.";
        protected const Texture _SkinDiament = Texture.OBJET_INVENTAIRE_DIAMENT;
        protected const double _ProbabiliteDiament = 0.1;
        public CObjetInventaireDiament(int NbElement)
            : base(TypeObjetInventaire.DIAMENT, NbElement, _NomDiament, _InformationDiament, _SkinDiament, _ProbabiliteDiament)
        { }
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            // A new empty list on each call: destroying a Diament gives back no items.
            return new List<CObjetInventaire>();
        }
    }
}
