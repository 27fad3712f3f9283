using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Balle
{
    /// <summary>
    /// Plasma bullet in a straight line; red for the enemy, the player's colour for his.
    /// </summary>
    class CBalleStandard : CBalle
    {
        public CBalleStandard(double X, double Y, double DepX, double DepY, double Degats, Possession PossessionObj)
            : base(X, Y, DepX, DepY, Degats, PossessionObj, CAllTexture.GetSprite(GetTextureFromPossession(PossessionObj)))
        {
            _ListeTypeObj.Add(TypeObjet.BALLE_STANDARD);
        }

        private static Texture GetTextureFromPossession(Possession Possession)
        {
            return Possession == Enum.Possession.ENNEMI ? Texture.BALLE_PETITE_ROUGE_02 :
                CJeu.JeuEnCour.Joueur.Skin == Couleur.BLEU ? Texture.BALLE_PETITE_BLEUE_02 : Texture.BALLE_PETITE_VERTE_02;
        }
    }
}
