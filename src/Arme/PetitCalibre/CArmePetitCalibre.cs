/*
 * Base for small-calibre weapons; it fixes the calibre to PETIT_CALIBRE and passes every other
 * weapon setting unchanged to CArme.
 */
using System;
using Jeu.Enum;

namespace Jeu.Arme.PetitCalibre
{
    abstract class CArmePetitCalibre:CArme
    {
        public CArmePetitCalibre(Jeu.Enum.TypeArme Type, Possession PossessionArme, int NivVitesseTir, int NivMaxVitesseTir, int VitesseTirNivMax, String Nom, String Information)
            :base(Type, Jeu.Enum.TypeCalibre.PETIT_CALIBRE, PossessionArme, NivVitesseTir, NivMaxVitesseTir, VitesseTirNivMax, Nom, Information)
        {
        }
    }
}
