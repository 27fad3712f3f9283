using System.Collections.Generic;
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Inventaire.Objet
{
    /// <summary>
    /// An item of the player's inventory: a resource or a weapon. What it gives when destroyed
    /// and what it costs to build are empty unless a kind says otherwise; an empty build list
    /// means it cannot be built.
    /// </summary>
    abstract class CObjetInventaire
    {
        protected TypeObjetInventaire _SousTypeObjetInventaire;
        protected TypeObjetInventaire _TypeObjetInventaire;
        protected Texture _Skin;

        public CObjetInventaire(TypeObjetInventaire SousType, TypeObjetInventaire Type, Texture Skin)
        {
            _SousTypeObjetInventaire = SousType;
            _TypeObjetInventaire = Type;
            _Skin = Skin;
        }

        public TypeObjetInventaire SousTypeObjetInventaire
        {
            get { return _SousTypeObjetInventaire; }
        }

        public TypeObjetInventaire TypeObjetInventaire
        {
            get { return _TypeObjetInventaire; }
        }

        public abstract string Nom { get; }
        public abstract string Information { get; }

        public CTexture Skin
        {
            get { return CAllTexture.GetTexture(_Skin); }
        }

        /// <summary>
        /// Uses one unit, or the weapon.
        /// </summary>
        public abstract void Consomer();

        /// <summary>
        /// Uses one unit and returns what it gives back.
        /// </summary>
        public List<CObjetInventaire> Detruire()
        {
            Consomer();
            return GetListObjQuandDetruit();
        }

        public virtual List<CObjetInventaire> GetListObjQuandDetruit()
        {
            return new List<CObjetInventaire>();
        }

        public virtual List<CObjetInventaire> GetListObjPourConstruire()
        {
            return new List<CObjetInventaire>();
        }
    }
}
