/*
 * One-shot action that adds one or more objects to the current game's object table on its first
 * Deroulement call and reports finished at once.
 */
using System;
using System.Collections.Generic;

using Jeu.Objet;
using Jeu.Enum;

namespace Jeu.Deroulement.Action
{
    class CActionInsertionObjet : CAction
    {
        private List<CObjet> _ListeObj;

        public CActionInsertionObjet(CObjet Obj)
            : base(StatutDeroulementJeu.INSERTION_ENNEMI, TypeAction.INSERTION_OBJET)
        {
            _ListeObj = new List<CObjet>();
            _ListeObj.Add(Obj);
        }
        public CActionInsertionObjet(List<CObjet> ListeObj)
            : base(StatutDeroulementJeu.INSERTION_ENNEMI, TypeAction.INSERTION_OBJET)
        {
            // The caller's list is kept by reference, so changes made to it before the action runs
            // change what gets inserted.
            _ListeObj = ListeObj;
        }

        public List<CObjet> ListeObj
        {
            get { return _ListeObj; }
        }

        public override Jeu.Enum.StatutDeroulementAction Deroulement()
        {
            // An empty list inserts nothing and still finishes.
            foreach (CObjet o in _ListeObj)
                CJeu.JeuEnCour.TabObj.AddObj(o);

            return StatutDeroulementAction.ACTION_TERMINE;
        }
    }
}
