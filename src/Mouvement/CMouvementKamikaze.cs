using Jeu.Enum;

namespace Jeu.Mouvement
{
    /// <summary>
    /// Dives at the player's ship until the ship is deleted; CTrack does the dive.
    /// </summary>
    class CMouvementKamikaze : CMouvement
    {
        public CMouvementKamikaze()
        {
            _Type = TypeMouvement.KAMIKAZE;
        }
    }
}
