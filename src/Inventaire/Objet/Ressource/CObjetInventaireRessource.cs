/*
 * Holds the shared state of a resource stack: a count, a name, a description and a container
 * chance, all set once from each subclass's constructor. Every resource is registered under the
 * general RESSOURCE kind, with the specific kind from the subclass passed as a second type. After
 * construction the count changes only through Consomer and AddElement.
 */
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    /// <summary>
    /// A stack of one resource; Probabilite is its chance to be in a container.
    /// </summary>
    abstract class CObjetInventaireRessource : CObjetInventaire
    {
        protected int _NbElement;
        protected string _Nom;
        protected string _Information;
        protected double _Probabilite;

        public CObjetInventaireRessource(TypeObjetInventaire Type, int NbElement, string Nom, string Information, Texture Skin, double Probabilite)
            : base(TypeObjetInventaire.RESSOURCE, Type, Skin)
        {
            _NbElement = NbElement;
            _Nom = Nom;
            _Information = Information;
            _Probabilite = Probabilite;
        }

        public int NbElement
        {
            get { return _NbElement; }
        }

        public double Probabilite
        {
            get { return _Probabilite; }
        }

        public override string Nom
        {
            get { return _Nom; }
        }

        public override string Information
        {
            get { return _Information; }
        }

        /// <summary>
        /// Consuming the item as a whole takes a single unit off the stack.
        /// </summary>
        public override void Consomer()
        {
            Consomer(1);
        }

        /// <summary>
        /// Subtracts without checking the result, so a stack of 2 consumed by 3 holds -1; callers
        /// keep the count in range by reading NbElement first.
        /// </summary>
        public void Consomer(int Nb)
        {
            _NbElement -= Nb;
        }

        public void AddElement(int Nb)
        {
            _NbElement += Nb;
        }
    }
}
