/*
 * An abstract inventory item that wraps one weapon instance: its name and information come from
 * that weapon. Consuming it sets a flag rather than lowering a count. A static factory picks the
 * concrete item from the weapon's type and casts the weapon to the matching class.
 */
using Jeu.Enum;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;
using Jeu.Arme.GrosCalibre;

namespace Jeu.Inventaire.Objet.Arme
{
    /// <summary>
    /// A weapon in stock: its name and text are the weapon's own.
    /// </summary>
    abstract class CObjetInventaireArme : CObjetInventaire
    {
        protected CArme _Arme;
        protected bool _IsConsome;

        /// <summary>
        /// The base receives ARME as its sub-type and the given kind as its type, in that parameter
        /// order.
        /// </summary>
        public CObjetInventaireArme(CArme Arme, TypeObjetInventaire Type, Texture Skin)
            : base(TypeObjetInventaire.ARME, Type, Skin)
        {
            _Arme = Arme;
            _IsConsome = false;
        }

        public CArme Arme
        {
            get { return _Arme; }
        }

        public bool IsConsome
        {
            get { return _IsConsome; }
        }

        public override string Nom
        {
            get { return _Arme.Nom; }
        }

        public override string Information
        {
            get { return _Arme.Information; }
        }

        /// <summary>
        /// Nothing is removed here: IsConsome turns true and nothing in this class sets it back.
        /// </summary>
        public override void Consomer()
        {
            _IsConsome = true;
        }

        /// <summary>
        /// Wraps the same weapon in the item of its kind.
        /// </summary>
        public static CObjetInventaireArme GetObjInvArmeByArme(CArme Arme)
        {
            // The cast follows Type, so a weapon whose Type does not match its class throws
            // InvalidCastException. A null weapon throws on reading Type, and a type not listed
            // returns null.
            switch (Arme.Type)
            {
                case TypeArme.STANDARD: return new CObjetInventaireArmeStandard((CArmeStandard)Arme);
                case TypeArme.STANDARD_VISEE: return new CObjetInventaireArmeStandardAvecViseur((CArmeStandardAvecViseur)Arme);
                case TypeArme.TETE_CHERCHEUSE: return new CObjetInventaireArmeTeteChercheuse((CArmeTeteChercheuse)Arme);
                case TypeArme.NUCLEAIRE: return new CObjetInventaireArmeNucleaire((CArmeNucleaire)Arme);
                case TypeArme.FRAGMENTATION: return new CObjetInventaireArmeFragmentation((CArmeFragmentation)Arme);
                case TypeArme.GENERATEUR_SONDE: return new CObjetInventaireArmeGenerateurSonde((CArmeGenerateurSonde)Arme);
            }
            return null;
        }
    }
}
