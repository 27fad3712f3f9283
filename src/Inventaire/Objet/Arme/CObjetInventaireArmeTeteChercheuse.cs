using System.Collections.Generic;
using Jeu.Enum;
using Jeu.Arme.PetitCalibre;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu.Inventaire.Objet.Arme
{
    /// <summary>
    /// Small-calibre homing weapon as an inventory item.
    /// </summary>
    class CObjetInventaireArmeTeteChercheuse : CObjetInventaireArme
    {
        protected const Texture _SkinArmeTeteChercheuse = Texture.OBJET_INVENTAIRE_ARME_PETIT_CALIBRE;

        public CObjetInventaireArmeTeteChercheuse(CArmeTeteChercheuse Arme)
            : base(Arme, TypeObjetInventaire.ARME_TETE_CHERCHEUSE, _SkinArmeTeteChercheuse)
        {
        }

        /// <summary>
        /// As for the aimed weapon, salvage returns half of the diamond and deuterium, not the
        /// motion sensor.
        /// </summary>
        public override List<CObjetInventaire> GetListObjQuandDetruit()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();
            lst.Add(new CObjetInventaireDiament(1));
            lst.Add(new CObjetInventaireDeuterium(2));
            return lst;
        }

        /// <summary>
        /// Its guidance needs a crafted motion sensor.
        /// </summary>
        public override List<CObjetInventaire> GetListObjPourConstruire()
        {
            List<CObjetInventaire> lst = new List<CObjetInventaire>();
            lst.Add(new CObjetInventaireCapteurMouvement(1));
            lst.Add(new CObjetInventaireDiament(2));
            lst.Add(new CObjetInventaireDeuterium(4));
            return lst;
        }
    }
}
