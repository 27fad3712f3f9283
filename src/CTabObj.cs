/*
 * Holds the game's objects in a list capped at 2000 entries, with range-checked access by index,
 * lookup by type or by the ray flag, and removal. RafraichissementObj runs one update step: every
 * object moves, then ray collisions and general collisions are resolved, then each object acts.
 * Out-of-range indexes give null or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using Jeu.Objet;
using Jeu.Enum;

namespace Jeu
{
    class CTabObj
    {
        /// <summary>
        /// AddObj refuses new objects once the count reaches this cap.
        /// </summary>
        public const int CstMaxNbObj = 2000;                       

        protected List<CObjet> _ListObj;                                // liste d 'objet du jeu

        public CTabObj()
        {
            _ListObj = new List<CObjet>();
        }

        ~CTabObj()
        {

        }

        public int NbObj
        {
            get 
            {
                return this._ListObj.Count;
            }
        }

        #region Accesseur

        public CObjet GetObj(int Index)
        {
            if (Index < 0 || Index >= NbObj) return null;
            return _ListObj[Index];
        }

        /// <summary>
        /// Returns the first object of that type in list order, or null if none matches.
        /// </summary>
        public CObjet GetObj(TypeObjet type)
        {
            foreach (CObjet Obj in _ListObj)
            {
                if (Obj.TypeObj == type)
                    return Obj;
            }
            return null;
        }

        public CObjet GetFirstObjAffecterParRayon()
        {
            foreach (CObjet Obj in _ListObj)
            {
                if (Obj.IsAffecterParRayon)
                    return Obj;
            }
            return null;
        }

        /// <summary>
        /// Only replaces an existing slot and cannot append; unlike AddObj, it accepts a null
        /// object.
        /// </summary>
        public bool SetObj(CObjet Obj, int Index)
        {
            if (Index < 0 || Index >= NbObj) return false;
            _ListObj[Index] = Obj;
            return true;
        }

        #endregion

        #region Objet

        #region Ajout Suppression

        public bool AddObj(CObjet Obj)
        {
            if (Obj == null || NbObj >= CstMaxNbObj)
                return false;

            _ListObj.Add(Obj);
            return true;
        }

        public bool RemoveObj(int Index)
        {
            if (Index >= NbObj || Index < 0)
                return false;
            _ListObj.RemoveAt(Index);
            return true;
        }

        public bool RemoveObj(CObjet Obj)
        {
           return _ListObj.Remove(Obj);

        }

        public void RemoveAllObj()
        {
            _ListObj.Clear();
        }

        #endregion

        public void RafraichissementObj()
        {
            // The snapshot keeps the set of objects fixed for the whole step, so changes to the
            // list during the step do not break these loops.
            CObjet[] ListObj = _ListObj.ToArray();

            foreach (CObjet Objt in ListObj)                // déplacement des objets
                Objt.Deplacement();

            // Both collision passes run after every object has moved, so they test the new
            // positions.
            CCollision.CollisionRayon(ListObj);
            CCollision.Collision(ListObj);

            foreach (CObjet Objt in ListObj)                // action des objets
                Objt.ActionObj();
        }
        
        #endregion
    }
}
