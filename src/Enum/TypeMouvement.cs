namespace Jeu.Enum
{
    /// <summary>
    /// Énumeré représentat tout les mouvements possibles d’un objet en jeu.
    /// </summary>
    public enum TypeMouvement
    {
        /// <summary>
        /// Zero is the unset default and means no movement, while STOP is a separate member.
        /// </summary>
        NO_MOUVEMENT = 0,
        STOP,
        KAMIKAZE,
        BOUCLE,
        POINT,
        DROITE,
        GAUCHE,
        HAUT,
        BAS,
        DROITE_HAUT,
        GAUCHE_HAUT,
        DROITE_BAS,
        GAUCHE_BAS
    }
}
