/*
 * Heavy-calibre weapon whose shot spawns _NbBalle standard bullets at once. Each bullet gets its
 * own random speed and a random direction up to an eighth of a turn either side of the aim angle.
 * It is then placed near the firing point and added to the game's object table.
 */
using System;
using Jeu.Enum;
using Jeu.Objet.Balle;

namespace Jeu.Arme.GrosCalibre
{
    class CArmeFragmentation:CArmeGrosCalibre
    {
        protected int _NbBalle;
        
        public CArmeFragmentation(Possession PossessionArme, int NivVitesseTir) :
            base(Jeu.Enum.TypeArme.FRAGMENTATION, PossessionArme, NivVitesseTir, 10, 5, NomArmeFragmentation, InformationArmeFragmentation)
        {
            _NbBalle = 10;
        }

        protected double GetAngleAleatoire(double Angle, double Range)
        {
            // Gives a value in [Angle - Range, Angle + Range) because NextDouble is in [0, 1);
            // with Range = π/4, as Tir passes, the spread is ±45° around the aim.
            return Angle - Range + (CJeu.rnd.NextDouble() * Range * 2);
        }

        protected override void Tir(double X, double Y, double Angle)
        {
            for (int i = 0; i < _NbBalle; i++)
            {
                // Speed lands in [7, 10), so bullets of one burst travel at different rates and
                // fan out unevenly.
                double vit = 7+CJeu.rnd.NextDouble()*3;
                double angle = GetAngleAleatoire(Angle, Math.PI / 4);
                double vx = Math.Cos(angle) * vit;
                double vy = Math.Sin(angle) * vit;

                CBalle balle = new CBalleStandard(0, 0, vx, vy, 1.0, PossessionArme);

                double xb = X + Math.Cos(Angle) * balle.CenterX;
                double yb = Y + Math.Sin(Angle) * balle.CenterY;

                balle.SetCenter(xb, yb);
                CJeu.JeuEnCour.TabObj.AddObj(balle);
            }
        }

        public const String NomArmeFragmentation="Arme à fragmentation";
        public const String InformationArmeFragmentation= "Cette arme, de type gros calibre, tir de nombreuse balles de plasma "
                    + "sans aucune précision.";
    }
}
