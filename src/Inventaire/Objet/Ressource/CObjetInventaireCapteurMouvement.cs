/*
 * Motion-sensor resource for the inventory. It passes its type, count, name, description, texture
 * and the 0.01 value to the resource base class. It also lists the resources it breaks down into
 * and those needed to build it. Both methods create a new list of new objects on each call, so
 * callers never share an instance.
 */
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireCapteurMouvement : CObjetInventaireRessource
    {
        protected const string _NomCapteurMouvement = "Capteur de mouvement";
        protected const string _InformationCapteurMouvement = "Les capteurs de mouvement permettent de detecter precisément tout les mouvements dans un rayon de 1km.";
        protected const Texture _SkinCapteurMouvement = Texture.OBJET_INVENTAIRE_CAPTEUR_MOUVEMENT;
        protected const double _ProbabiliteCapteurMouvement = 0.01;

        public CObjetInventaireCapteurMouvement(int NbElement)
            : base(TypeObjetInventaire.CAPTEUR_MOUVEMENT, NbElement, _NomCapteurMouvement, _InformationCapteurMouvement, _SkinCapteurMouvement, _ProbabiliteCapteurMouvement)
        {
        }

        /// <summary>
        /// Destroying returns less than building costs: 1 of 2 solar panels, 4 of 6 Diament, 2 of 4
        /// batteries and 8 of 12 metal.
        /// </summary>
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();

            lst.Add(new CObjetInventairePanneauSolaire(1));
            lst.Add(new CObjetInventaireDiament(4));
            lst.Add(new CObjetInventaireBatterie(2));
            lst.Add(new CObjetInventaireMetal(8));

            return lst;
        }

        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();

            lst.Add(new CObjetInventairePanneauSolaire(2));
            lst.Add(new CObjetInventaireDiament(6));
            lst.Add(new CObjetInventaireBatterie(4));
            lst.Add(new CObjetInventaireMetal(12));

            return lst;
        }
    }
}
