using Jeu.Arme;
using Jeu.Objet.Vaisseau;

namespace Jeu.Objet.ConteneurArme
{
    /// <summary>
    /// A weapon mount: it keeps its place relative to the ship's centre wherever the ship goes.
    /// A null weapon is an empty slot.
    /// </summary>
    class CConteneurArme
    {
        protected CVaisseau _Vaisseau;
        protected double _PosRelativeX;
        protected double _PosRelativeY;
        protected double _AngleTir;
        protected CArme _Arme;

        public CConteneurArme(CVaisseau Vaisseau, double X, double Y, double AngleTir, CArme Arme)
        {
            _Vaisseau = Vaisseau;
            _PosRelativeX = X - Vaisseau.CenterX;
            _PosRelativeY = Y - Vaisseau.CenterY;
            _AngleTir = AngleTir;
            _Arme = Arme;
        }

        public double AngleTir
        {
            get { return _AngleTir; }
            set { _AngleTir = value; }
        }

        public double PosRelativeY
        {
            set { _PosRelativeY = value; }
        }

        public CArme Arme
        {
            get { return _Arme; }
            set { _Arme = value; }
        }

        public void EssayeTir()
        {
            if (_Arme != null)
                _Arme.EssayeTir(_Vaisseau.CenterX + _PosRelativeX, _Vaisseau.CenterY + _PosRelativeY, _AngleTir);
        }
    }
}
