/*
 * Models a weapon whose fire rate scales with an upgradable level and whose shots are throttled by
 * the game clock. The constructor clamps the starting level, then derives the rate and from it the
 * wait between shots. NivVitesseTirSuivant repeats that derivation after each level increase, so
 * the rate must be computed before the wait. EssayeTir gates each shot on that wait and hands
 * accepted shots to a subclass's Tir override. GetArme builds one of three small-calibre weapons
 * picked at random.
 */
using System;
using Jeu.Enum;

namespace Jeu.Arme
{
    abstract internal class CArme
    {
        // Les attributs de l'objet //////////////////////////////
        protected TypeArme _Type;
        protected TypeCalibre _TypeCalibre;
        protected Possession _PossessionArme;
        protected double _VitesseTir;
        protected int _VitesseTirNivMax;
        protected int _NivVitesseTir;
        protected int _NivMaxVitesseTir;
        /// <summary>
        /// Game time of the last accepted shot; starting at 0 lets the first shot through once
        /// GetTime reaches _TpsAttente.
        /// </summary>
        protected long _TpsDuDernierTir;
        protected long _TpsAttente;
        protected string _Nom;
        protected string _Information;
        //////////////////////////////////////////////////////////

        public CArme(TypeArme Type, TypeCalibre Type_Calibre, Possession PossessionArme, int NivVitesseTir, int NivMaxVitesseTir, int VitesseTirNivMax, string Nom, string Information)
        {
            _PossessionArme = PossessionArme;
            _Type = Type;
            _TypeCalibre = Type_Calibre;
            _NivMaxVitesseTir = NivMaxVitesseTir;
            _VitesseTirNivMax = VitesseTirNivMax;
            // Only the upper bound is clamped; a level below zero is kept as given.
            _NivVitesseTir = NivVitesseTir > _NivMaxVitesseTir ? _NivMaxVitesseTir : NivVitesseTir;
            SetVitesseTir();
            // Must follow SetVitesseTir because the wait is computed from the rate it just stored.
            SetTpsAttente();
            _TpsDuDernierTir = 0;
            _Nom = Nom;
            _Information = Information;
        }
        ~CArme() 
        {
        }
        public TypeArme Type{get{return _Type;}}
        public TypeCalibre TypeCalibre { get { return _TypeCalibre; } }
        public Possession PossessionArme { get { return _PossessionArme; } set { _PossessionArme = value; } }
        public double VitesseTir { get { return _VitesseTir; } }
        /// <summary>
        /// Unlike NivVitesseTirSuivant, this setter does not recompute the rate or the wait.
        /// </summary>
        public int NivVitesseTir { get { return _NivVitesseTir; } set { _NivVitesseTir = value; } }
        public int NivMaxVitesseTir { get { return _NivMaxVitesseTir; } }
        public string Nom { get { return _Nom; } }
        public string Information { get { return _Information; } }

        public void SetVitesseTir() 
        {
            // The double cast keeps the level ratio fractional. For example, a max rate of 10 at
            // level 3 of 5 gives 6, and the wait becomes (int)(1000 / 6) = 166. A max level of 0
            // (no weapon) gives a rate of 0.
            _VitesseTir = _NivMaxVitesseTir == 0 ? 0 : _VitesseTirNivMax * (_NivVitesseTir / (double)_NivMaxVitesseTir);
        }

        public bool NivVitesseTirSuivant()
        {
            // Returns false at the max level so the caller can tell the upgrade was refused.
            if (_NivVitesseTir == _NivMaxVitesseTir) return false;

            _NivVitesseTir++;
            SetVitesseTir();
            SetTpsAttente();
            return true;
        }

        private void SetTpsAttente() 
        {
            // With a rate of 0 the previous wait is kept; EssayeTir refuses to fire in that case
            // anyway.
            if (_VitesseTir == 0) return;
            _TpsAttente = (int)(1000 / VitesseTir);
        }

        public void EssayeTir(double X, double Y, double Angle)
        {
            if (_VitesseTir == 0) return;

            long TpsActuel = CJeu.JeuEnCour.GetTime();
            // For example, with a wait of 166 and a last shot at 1000, a call at 1100 is ignored
            // and one at 1166 fires.
            if (TpsActuel - _TpsDuDernierTir < _TpsAttente) return;

            _TpsDuDernierTir = TpsActuel;
            Tir(X, Y, Angle);
        }

        public static CArme GetArme(Possession possession,int NivVitTir) {
            int i = 1;
            // Next(0, 3) yields 0 to 2, so i ranges from 1 to 3 before the cast to TypeArme; a
            // value matching no case leaves laArme null.
            i += CJeu.rnd.Next(0, 3);

            CArme laArme = null;
            switch ((TypeArme)i)
            {
                case TypeArme.STANDARD:
                     laArme = new Jeu.Arme.PetitCalibre.CArmeStandard(possession,NivVitTir);
                    break;
                case TypeArme.STANDARD_VISEE:
                    laArme = new Jeu.Arme.PetitCalibre.CArmeStandardAvecViseur(possession, NivVitTir);
                    break;
                case TypeArme.TETE_CHERCHEUSE:
                    laArme = new Jeu.Arme.PetitCalibre.CArmeTeteChercheuse(possession, NivVitTir);
                    break;
                
            }

            return laArme;

        }

        // à définir dans les sous-classes ///////////////////////
        virtual protected void Tir(double X, double Y, double Angle) { }
        //////////////////////////////////////////////////////////
    }
}
