/*
 * Builds a homing bullet whose first step points straight down for the enemy and straight up for
 * the player. On each Deplacement it re-aims that step at its target, then lets the base bullet
 * apply the step and drop the bullet once it is off screen.
 */
using System;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Vaisseau;

namespace Jeu.Objet.Balle
{
    /// <summary>
    /// Homing bullet: each tick it turns towards the nearest enemy ship, or the player's ship for
    /// an enemy bullet, at the same speed.
    /// </summary>
    class CBalleTeteChercheuse : CBalle
    {
        /// <summary>
        /// The base constructor derives _Vitesse from this first step, sqrt(0² + 8²) = 8, and every
        /// later turn keeps that length.
        /// </summary>
        public CBalleTeteChercheuse(double X, double Y, double Degats, Possession PossessionObj)
            : base(X, Y, 0, PossessionObj == Possession.ENNEMI ? 8 : -8, Degats, PossessionObj, CAllTexture.GetSprite(GetTextureFromPossession(PossessionObj)))
        {
            _ListeTypeObj.Add(TypeObjet.BALLE_TETE_CHERCHEUSE);
        }

        private static Texture GetTextureFromPossession(Possession Possession)
        {
            return Possession == Enum.Possession.ENNEMI ? Texture._00_01_BALLE_ANIME_PETITE_ROUGE_01 :
                CJeu.JeuEnCour.Joueur.Skin == Couleur.BLEU ? Texture._00_01_BALLE_ANIME_PETITE_BLEUE_01 : Texture._00_01_BALLE_ANIME_PETITE_VERTE_01;
        }

        public override void Deplacement()
        {
            CVaisseau Cible = _PossessionObj == Possession.JOUEUR ? GetVaisseauEnnemiLePlusProche() : CJeu.JeuEnCour.Joueur.Vaisseau;
            // If there is no target, or the target has been removed, the previous step is kept and
            // the bullet flies straight on.
            if (Cible != null && !Cible.IsRemove)
            {
                double Angle = Math.Atan2(Cible.CenterY - CenterY, Cible.CenterX - CenterX);
                // Cos and Sin spread the fixed speed over the two axes: a target straight to the
                // right (angle 0) gives a step of (8, 0), and one straight below gives (0, 8).
                _DepX = _Vitesse * Math.Cos(Angle);
                _DepY = _Vitesse * Math.Sin(Angle);
            }
            base.Deplacement();
        }
    }
}
