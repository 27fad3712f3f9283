/*
 * Base for heavy-calibre weapons; it fixes the calibre to GROS_CALIBRE and passes every other
 * weapon setting unchanged to CArme.
 */
using System;
using Jeu.Enum;

namespace Jeu.Arme.GrosCalibre
{
    abstract class CArmeGrosCalibre : CArme
    {
        public CArmeGrosCalibre(Jeu.Enum.TypeArme Type, Possession PossessionArme, int NivVitesseTir, int NivMaxVitesseTir, int VitesseTirNivMax, String Nom, String Information)
            : base(Type, Jeu.Enum.TypeCalibre.GROS_CALIBRE, PossessionArme, NivVitesseTir, NivMaxVitesseTir, VitesseTirNivMax, Nom, Information)
        {
        }
    }
}
