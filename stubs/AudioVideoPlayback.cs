// Stand-in for Managed DirectX (Microsoft.DirectX.AudioVideoPlayback): with no sound device,
// Audio checks its file and keeps its playing state; the file never reaches its end.
using System;
using System.IO;

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public class Audio : IDisposable
    {
        private bool _Playing;

        public Audio(string FileName)
        {
            if (!File.Exists(FileName))
                throw new FileNotFoundException("Audio file not found", FileName);
        }

        public event EventHandler Ending;

        public bool Playing
        {
            get { return _Playing; }
        }

        public void Play()
        {
            _Playing = true;
        }

        public void Stop()
        {
            _Playing = false;
        }

        public void Dispose()
        {
            _Playing = false;
            Ending = null;
        }
    }
}
