using Jeu.Enum;
using Jeu.Objet.Balle;

namespace Jeu.Arme.PetitCalibre
{
     /// <summary>
    /// Arme à tête chercheuse de petit calibre.
    /// </summary>
    class CArmeTeteChercheuse : CArmePetitCalibre
    {
        /// <summary>
        /// Nom de l'Arme
        /// </summary>
        public const string NomArmeTeteChercheuse = "Arme à tête chercheuse";
        /// <summary>
        /// Information de l'Arme
        /// </summary>
        public const string InformationArmeTeteChercheuse = "Cette arme, de type petit calibre, tir des balles à " +
                                                                      "tête chercheuse qui poursuivent leur cible sans " +
                                                                      "relâche.";

        /// <summary>
        /// Constructeur de propriétés génériques d'une arme à tête chercheuse de petit calibre.
        /// </summary>
        /// <param name="PossessionArme">Propriétaire de l'arme. (utilisé pour éviter les CKF)</param>
        /// <param name="NivVitesseTir">Niveau de vitesse de tir.</param>
        public CArmeTeteChercheuse(Possession PossessionArme, int NivVitesseTir)
            : base(TypeArme.TETE_CHERCHEUSE, PossessionArme, NivVitesseTir, 10,
            12,
            NomArmeTeteChercheuse, InformationArmeTeteChercheuse)
        { }

        /// <summary>
        /// Tire à une position et en direction de l'angle spécifié d'une balle à tête chercheuse.
        /// </summary>
        /// <param name="X">Position de la balle à tirer en x. Dépendant de l'arme. En général, on positionne la balle à la sortie du canon si X = 0.</param>
        /// <param name="Y">Position de la balle à tirer en y. Dépendant de l'arme. En général, on positionne la balle à la sortie du canon si Y = 0.</param>
        /// <param name="Angle">Angle de trajectoir de la balle.</param>
        protected override void Tir(double X, double Y, double Angle)
        {
            // The bullet is created at (0, 0) so that its CenterX and CenterY give its half-size,
            // which is used as the offset below.
            CBalle Balle = new CBalleTeteChercheuse(0, 0, 1, PossessionArme);

            // The cosine and sine of the angle scale the half-size to shift the spawn point off the
            // position passed in.
            double PosX = X + System.Math.Cos(Angle) * Balle.CenterX;
            double PosY = Y + System.Math.Sin(Angle) * Balle.CenterY;
            Balle.SetCenter(PosX, PosY);

            // Bullet joins the game's object table and is updated from there from then on.
            CJeu.JeuEnCour.TabObj.AddObj(Balle);
        }
    }
}
