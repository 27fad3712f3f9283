/*
 * Level step that stays running until every object it watches has been removed from the game.
 * Objects are added directly, taken from insertion actions, or collected from a level's insertion
 * actions. Every overload only appends to the same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jeu.Objet;
using Jeu.Enum;
using Jeu.Deroulement.Niveau;

namespace Jeu.Deroulement.Action
{
    class CActionAttenteMortObjet : CAction
    {
        private List<CObjet> _ListeObj;

        public CActionAttenteMortObjet() : base(StatutDeroulementJeu.ATTENTE_MORT_ALL_ENNEMI, TypeAction.ATTENTE_MORT_OBJET)
        {
            _ListeObj = new List<CObjet>();
        }

        public CActionAttenteMortObjet(CObjet Obj) : this()
        {
            Add(Obj);
        }

        public CActionAttenteMortObjet(List<CObjet> ListeObj)  : this()
        {
            Add(ListeObj);
        }

        public CActionAttenteMortObjet(CActionInsertionObjet Action)  : this()
        {
            Add(Action);
        }

        public CActionAttenteMortObjet(List<CActionInsertionObjet> ListeAction)  : this()
        {
            Add(ListeAction);
        }

        public CActionAttenteMortObjet(CNiveau Niveau)  : this()
        {
            Add(Niveau);
        }

        public void Add(CObjet Obj)
        {
            _ListeObj.Add(Obj);
        }

        public void Add(List<CObjet> ListeObj)
        {
            foreach (CObjet obj in ListeObj)
                _ListeObj.Add(obj);
        }

        public void Add(CActionInsertionObjet Action)
        {
            Add(Action.ListeObj);
        }

        public void Add(List<CActionInsertionObjet> ListeAction)
        {
            foreach (CActionInsertionObjet action in ListeAction)
                Add(action.ListeObj);
        }

        /// <summary>
        /// Only insertion actions already in the level's list at this moment are collected, so in a
        /// level constructor the wait covers ships queued above it and none queued later.
        /// </summary>
        public void Add(CNiveau Niveau)
        {
            foreach (CAction action in Niveau.ListeAction)
            {
                if (action.Type == TypeAction.INSERTION_OBJET)
                    Add((CActionInsertionObjet)action);
            }
        }

        public override StatutDeroulementAction Deroulement()
        {
            int i=0;
            // i never moves off 0: a removed object is dropped and the list shifts left, and the
            // first object still alive ends the scan with the action still running.
            while (i < _ListeObj.Count)
            {
                CObjet obj = _ListeObj[i];
                if (obj.IsRemove)
                    _ListeObj.Remove(obj);
                else
                    return StatutDeroulementAction.ACTION_EN_COUR;
            }
            
            // The loop exits only when the list is empty, so this finishes the action; an empty
            // watch list, as with nothing added, finishes on the first call.
            if (_ListeObj.Count == 0)
                return StatutDeroulementAction.ACTION_TERMINE;
            else
                return StatutDeroulementAction.ACTION_EN_COUR;
        }
    }
}
