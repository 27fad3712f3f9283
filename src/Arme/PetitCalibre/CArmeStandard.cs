/*
 * Small-calibre weapon that fires one plasma bullet per shot at speed 10 along the given angle.
 * The bullet starts offset from the firing point in that direction and is added to the game's
 * object table.
 */
using System;
using Microsoft.DirectX.DirectDraw;

namespace Jeu.Arme.PetitCalibre
{
    class CArmeStandard : CArmePetitCalibre
    {
        public const string NomArmeStandard = "Arme standard";
        public const string InformationArmeStandard =
                                                   "Cette arme, de type petit calibre, tir des balles de plasma.";

        public CArmeStandard(Enum.Possession PossessionArme, int NivVitesseTir)
            : base (Enum.TypeArme.STANDARD, PossessionArme, NivVitesseTir, 
            10, 24, NomArmeStandard, InformationArmeStandard)
        {
        }

        protected override void Tir(double X, double Y, double Angle)
        {
            // Math.Cos and Math.Sin take radians. Angle 0 gives velocity (10, 0).
            double Vitesse = 10;
            double VitesseX = Math.Cos(Angle) * Vitesse;
            double VitesseY = Math.Sin(Angle) * Vitesse;

            // The bullet is built at (0, 0) first so its CenterX and CenterY can be read before
            // placing it.
            Objet.Balle.CBalle b = new Objet.Balle.CBalleStandard(0, 0, VitesseX, VitesseY, 1, PossessionArme);

            // X is offset by CenterX and Y by CenterY, each scaled along the angle, so the bullet
            // appears ahead of (X, Y).
            double PosX = X + Math.Cos(Angle) * b.CenterX;
            double PosY = Y + Math.Sin(Angle) * b.CenterY;

            b.SetCenter(PosX, PosY);

            CJeu.JeuEnCour.TabObj.AddObj(b);
        }
    }
}
