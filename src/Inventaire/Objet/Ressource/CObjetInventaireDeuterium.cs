/*
 * Defines the deuterium resource stack: its constructor hands the resource base class a fixed
 * name, description and texture, a 0.06 chance of turning up in a container, and the stack size
 * the caller gives.
 */
using System;
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Inventaire.Objet.Ressource
{
    class CObjetInventaireDeuterium : CObjetInventaireRessource
    {
        protected const string _NomDeuterium = "Deuterium";
        protected const string _InformationDeuterium = "Le deuterium est le carburant des réacteurs et des armes nucléaires.";
        protected const Texture _SkinDeuterium = Texture.OBJET_INVENTAIRE_DEUTERIUM;
        /// <summary>
        /// With the other resources, the chances add up to one.
        /// </summary>
        protected const double _ProbabiliteDeuterium = 0.06;

        public CObjetInventaireDeuterium(int NbElement)
            : base(TypeObjetInventaire.DEUTERIUM, NbElement, _NomDeuterium, _InformationDeuterium, _SkinDeuterium, _ProbabiliteDeuterium)
        {
        }
    }
}
