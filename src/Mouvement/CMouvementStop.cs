using Jeu.Enum;

namespace Jeu.Mouvement
{
    /// <summary>
    /// Holds the movement for a time; a negative time means wait forever.
    /// </summary>
    class CMouvementStop : CMouvement
    {
        protected bool _IsInfiny;
        protected int _TpsAttente;
        protected int _TpsEcoule;

        public CMouvementStop()
            :this(-1)
        {
        }
        public CMouvementStop(int TpsAttente)
        {
            _Type = TypeMouvement.STOP;

            _IsInfiny = TpsAttente < 0;
            _TpsAttente = TpsAttente;
            _TpsEcoule = 0;
        }

        public bool IsInfiny
        {
            get { return _IsInfiny; }
        }
        /// <summary>
        /// Returns true once the elapsed time reaches the wait; at most one extra frame passes,
        /// since the total is checked before adding. The time then starts again, for a track that
        /// loops back to this step.
        /// </summary>
        public bool Attente(int TpsEcoule)
        {
            if (_TpsEcoule < _TpsAttente)
            {
                _TpsEcoule += TpsEcoule;
                return false;
            }
            _TpsEcoule = 0;
            return true;
        }
    }
}
