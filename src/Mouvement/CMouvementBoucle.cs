using System;

namespace Jeu.Mouvement
{
    /// <summary>
    /// Movement entry that repeats movement NumMvt NbBoucle times; -1 repeats forever. The
    /// parameterless form loops movement 1 forever.
    /// </summary>
    class CMouvementBoucle : CMouvement
    {
        protected int _NumMvt; //Le mouvement a faire en boucle
        protected int _NbBoucle; //le nombre de fois pour le faire en boucle
                              // (-1 pour une boucle infini)

        public CMouvementBoucle(int NumMvt, int NbBoucle) : base()
        {
            _Type = Enum.TypeMouvement.BOUCLE;
            _NbBoucle = NbBoucle;
            _NumMvt = NumMvt;
        }

        public CMouvementBoucle(int NumMvt) : this(NumMvt, -1)
        {
        }

        public CMouvementBoucle()
            : this(1, -1)
        {
        }

        public int NbBoucle
        {
            get { return _NbBoucle; }
            set { _NbBoucle = value; }
        }

        public int NumMvt
        {
            get { return _NumMvt; }
        }
    }
}
