using System;
using Microsoft.DirectX.AudioVideoPlayback;

namespace Jeu
{
    /// <summary>
    /// The game's music, played in a loop from the start of the game loop.
    /// </summary>
    class CSons
    {
        public const string CstMusique = "Sons/Musique.wav";

        protected Audio _Musique;

        public CSons()
        {
            _Musique = new Audio(CstMusique);
            _Musique.Ending += new EventHandler(_Musique_Ending);
        }

        private void _Musique_Ending(object sender, EventArgs e)
        {
            _Musique.Stop();
            _Musique.Play();
        }

        public void LectureDuSon()
        {
            _Musique.Play();
        }

        public void StopDuSon()
        {
            _Musique.Stop();
        }

        public void Dispose()
        {
            _Musique.Dispose();
        }
    }
}
