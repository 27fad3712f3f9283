/*
 * Pool of text bubbles kept in two lists, shown and dead. Adding one reuses the first dead bubble
 * when there is one, overwriting its title, its text and its position or owner. Otherwise it
 * builds a new bubble on the stored device. Removing one only moves it to the dead list for later
 * reuse, so nothing here frees a bubble.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jeu.Objet;
using Jeu.Affiche.BulleTexte;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;

namespace Jeu
{
    class CTabBulleTexte
    {
        protected List<CAfficheBulleTexte> _ListeBulleTexteAffiche;
        protected List<CAfficheBulleTexte> _ListeBulleTexteMort;
        protected Device _displayDevice = null;

        public CTabBulleTexte(Device displayDevice)
        {
            _displayDevice = displayDevice;
            _ListeBulleTexteAffiche = new List<CAfficheBulleTexte>();
            _ListeBulleTexteMort = new List<CAfficheBulleTexte>();
        }

        /// <summary>
        /// Counts shown bubbles only, and the indices below refer to the shown list.
        /// </summary>
        public int NbBulleTexte { get { return _ListeBulleTexteAffiche.Count; } }

        public CAfficheBulleTexte GetBulleTexte(int Index)
        {
            // Returns null for any index outside the shown list.
            if (Index < 0 || Index >= NbBulleTexte) return null;

            return _ListeBulleTexteAffiche[Index];
        }

        public CAfficheBulleTexte AddBulleTexte(String Titre, String Texte, PositionBulleTexte Position)
        {
            CAfficheBulleTexte ret;
            if (_ListeBulleTexteMort.Count > 0)//Il y a des objets Mort
            {
                ret = _ListeBulleTexteMort[0];

                ret.TitreBulleTexte = Titre;
                ret.TexteBulleTexte = Texte;
                ret.Position = Position;
                // The reused bubble is taken from the front of the dead list, the oldest one
                // removed.
                _ListeBulleTexteMort.RemoveAt(0);
            }
            else
            {
                ret = new CAfficheBulleTexte(_displayDevice, Titre, Texte, Position);
            }

            _ListeBulleTexteAffiche.Add(ret);

            return ret;
        }

        public CAfficheBulleTexte AddBulleTexte(String Titre, String Texte, CObjet Possesseur)
        {
            CAfficheBulleTexte ret;
            if (_ListeBulleTexteMort.Count > 0)//Il y a des objets Mort
            {
                ret = _ListeBulleTexteMort[0];

                ret.TitreBulleTexte = Titre;
                ret.TexteBulleTexte = Texte;
                ret.Possesseur = Possesseur;
                _ListeBulleTexteMort.RemoveAt(0);
            }
            else
            {
                ret = new CAfficheBulleTexte(_displayDevice, Titre, Texte, Possesseur);
            }

            _ListeBulleTexteAffiche.Add(ret);

            return ret;
        }

        public bool RemoveObj(int Index)
        {
            if (Index >= NbBulleTexte || Index < 0) return false;

            _ListeBulleTexteMort.Add(_ListeBulleTexteAffiche[Index]);
            _ListeBulleTexteAffiche.RemoveAt(Index);
            return true;
        }
        public bool RemoveObj(CAfficheBulleTexte BulleTexte)
        {
            // IndexOf gives -1 when the bubble is not shown, so the call returns false and changes
            // nothing.
            return RemoveObj(_ListeBulleTexteAffiche.IndexOf(BulleTexte));
        }

        public void RemoveAllObj()
        {
            //On les met dans les mort
            foreach (CAfficheBulleTexte Bulle in _ListeBulleTexteAffiche)
            {
                _ListeBulleTexteMort.Add(Bulle);
            }
            // Clearing comes after the loop, because changing a list while a foreach walks it
            // throws.
            _ListeBulleTexteAffiche.RemoveRange(0, _ListeBulleTexteAffiche.Count);
        }
    }
}
