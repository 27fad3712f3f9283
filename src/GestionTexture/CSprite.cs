/*
 * Animates a sprite by stepping through an ordered list of textures as time passes. Callers add
 * textures, call Refresh with elapsed milliseconds each frame, and read Texture for the frame to
 * draw. Rate, direction, looping and running are settable. Without looping the index stops at the
 * last frame reached and IsFinish turns true. Clone starts a new sprite at frame zero with the
 * same textures and settings.
 */
using System;
using System.Collections.Generic;
namespace Jeu.GestionTexture {
    class CSprite : ICloneable {
        protected List<CTexture> _ListeTexture;
        protected int _NumCourant;
        /// <summary>
        /// Frames shown per second; defaults to 2.
        /// </summary>
        protected double _NbChangeImgParSeconde;
        /// <summary>
        /// Milliseconds accumulated toward the next frame change.
        /// </summary>
        protected int _TpsEcoule;
        protected bool _IsRun;
        protected bool _IsReverse;
        protected bool _IsLoop;
        protected bool _IsFinish;

        public CSprite() {
            _ListeTexture = new List<CTexture>();
            _IsRun = true;
            _IsReverse = false;
            _IsLoop = true;
            _TpsEcoule = 0;
            _NbChangeImgParSeconde = 2.0;
            _IsFinish = false;
            _NumCourant = 0;
        }
        public CSprite(List<CTexture> ListeTexture)
            : this() {
            Add(ListeTexture);
        }
        public CSprite(CTexture Skin)
            : this() {
            Add(Skin);
        }

        public void Add(CTexture Skin) {
            _ListeTexture.Add(Skin);
        }
        public void Add(List<CTexture> ListeTexture) {
            foreach (CTexture Tmp in ListeTexture)
                Add(Tmp);
        }

        public double NbImgParSec {
            get { return _NbChangeImgParSeconde; }
            set { _NbChangeImgParSeconde = value; }
        }
        public bool IsReverse {
            get { return _IsReverse; }
            set { _IsReverse = value; }
        }
        public bool IsLoop {
            get { return _IsLoop; }
            set { _IsLoop = value; }
        }
        public bool IsRun {
            get { return _IsRun; }
            set { _IsRun = value; }
        }
        public bool IsFinish {
            get { return _IsFinish; }
        }
        public CTexture Texture {
            // Indexing an empty list throws, so at least one texture must be added before reading
            // this.
            get { return _ListeTexture[_NumCourant]; }
        }
        public void Refresh(int TpsEcoule) {
            if (!_IsRun)
                return;

            _TpsEcoule += TpsEcoule;
            // Counts frames owed: at 2 images per second, 1200 accumulated ms gives 2.4, so two
            // frames advance.
            double tmp = _TpsEcoule * NbImgParSec / 1000.0;
            if (tmp < 1.0)
                return;

            // Only the time of whole frames is removed, so the 200 ms remainder of the example
            // carries to the next call.
            _TpsEcoule -= (int)((1000.0 / NbImgParSec) * ((int)tmp));
            _NumCourant += (((int)tmp) * GetSens(_IsReverse));

            if (!_IsLoop) {
                if (_NumCourant >= _ListeTexture.Count) {
                    _NumCourant = _ListeTexture.Count - 1;
                    _IsFinish = true;
                } else if (_NumCourant < 0) {
                    _NumCourant = 0;
                    _IsFinish = true;
                }
            } else {
                // C# % keeps the dividend's sign, so stepping back to -1 with 4 textures stays -1
                // and is corrected to 3 below.
                _NumCourant = _NumCourant % _ListeTexture.Count;
                if (_NumCourant < 0)
                    _NumCourant += _ListeTexture.Count;
            }
        }

        #region static
        protected static int GetSens(bool isReverse) {
            return (isReverse) ? -1 : 1;
        }
        #endregion

        public override string ToString() {
            string Tmp = "";
            foreach (CTexture t in _ListeTexture)
                Tmp += t.Path + '\n';
            return Tmp;
        }

        #region interface ICloneable
        public object Clone() {
            CSprite Tmp = new CSprite(_ListeTexture);
            Tmp.IsLoop = _IsLoop;
            Tmp.IsReverse = _IsReverse;
            Tmp.IsRun = _IsRun;
            Tmp.NbImgParSec = _NbChangeImgParSeconde;
            return Tmp;
        }
        #endregion
    }
}
