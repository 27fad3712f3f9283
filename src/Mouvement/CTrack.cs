using System;
using System.Collections.Generic;
using Jeu.Enum;

namespace Jeu.Mouvement
{
    class CTrack
    {
        #region Membres

        protected List<CMouvement> _ListeMvt;

        protected int _MvtCourant;

        protected double _DistanceParcouruCourante;

        #endregion

        //========================================

        #region /=== LES CONSTRUCTEURS ===/

        public CTrack(List<CMouvement> ListeMvt)
        {
            // The caller's list is stored as is, so later Add calls also change the caller's list.
            _ListeMvt = ListeMvt;
        }

        public CTrack(CMouvement Mvt):this()
        {
            this.Add(Mvt);
        }

        public CTrack()
        {
            this._ListeMvt = new List<CMouvement>();
        }

        #endregion

        //========================================

        #region /=== METHODES PUBLIQUES ===/
        public void Add(List<CMouvement> ListeMvt)
        {
            foreach (CMouvement Mvt in ListeMvt)
                this.Add(Mvt);
        }
        public void Add(CMouvement Mvt)
        {
            _ListeMvt.Add(Mvt);
        }

        protected bool FinMouvement
        {
            get
            {
                return (_MvtCourant >= _ListeMvt.Count);
            }
        }
        protected CMouvement MvtCourant
        {
            get
            {
                return _ListeMvt[_MvtCourant];
            }
        }

        public void Move(Objet.Vaisseau.CVaisseau Vaisseau)
        {
            //si le vaisseau est arrivé a la fin de ses mouvement, il ce supprime

            if (FinMouvement)
            {
                Vaisseau.DeleteWithoutRemove();
            }
            //si le mouvement courant est un mouvenbment STOP
            else if (MvtCourant.Type == TypeMouvement.STOP)
            {
                CMouvementStop Mvt = (CMouvementStop)MvtCourant;
                // An endless stop never advances the index, so the ship stays here for good.
                if (Mvt.IsInfiny)
                    return;
                // Waits one frame's worth of milliseconds per call; at 50 refreshes per second
                // that is 1000 / 50 = 20 ms.
                if (Mvt.Attente(1000 / CJeu.CstRafraichissement))
                    _MvtCourant++;
            }
            //si le mouvement courant est un mouvenbment KAMIKAZE
            else if (MvtCourant.Type == TypeMouvement.KAMIKAZE)
                DepKamikaze(Vaisseau);
            //si le mouvement courant est un mouvenbment BOUCLE
            else if (MvtCourant.Type == TypeMouvement.BOUCLE)
            {
                if (((CMouvementBoucle)MvtCourant).NbBoucle > 0)
                {
                    ((CMouvementBoucle)MvtCourant).NbBoucle--;
                    // A positive NbBoucle is decremented on the step itself, so with 2 the target
                    // range replays twice more before the loop step is passed. A negative count
                    // jumps back forever.
                    _MvtCourant = ((CMouvementBoucle)MvtCourant).NumMvt;
                }
                else if (((CMouvementBoucle)MvtCourant).NbBoucle == 0)
                    _MvtCourant++;
                else
                    _MvtCourant = ((CMouvementBoucle)MvtCourant).NumMvt;
                // A POINT step reached by a jump starts from where the ship is now, not from where
                // it was first run.
                if (!FinMouvement && MvtCourant.Type == TypeMouvement.POINT)
                    ((CMouvementPoint)MvtCourant).SetPointDepart(new System.Drawing.PointF((float)Vaisseau.X, (float)Vaisseau.Y));
                // The loop step takes no frame: the step it lands on moves the ship this same
                // call.
                Move(Vaisseau);
            }
            //sinon le mouvement courant ne peu être que "un mouvenment par point"
            else
            {
                double x = Math.Cos(MvtCourant.Angle) * (Vaisseau.Vitesse);
                double y = Math.Sin(MvtCourant.Angle) * (Vaisseau.Vitesse);

                //on incrémente la distance parcourue de la vitesse du vaisseau
                _DistanceParcouruCourante += Vaisseau.Vitesse;
                //on modifie la position x et y du vaisseau
                Vaisseau.X = Vaisseau.X + x;
                Vaisseau.Y = Vaisseau.Y + y;

                //si la distance parcourue est supérieur à la distance du mouvement courant
                if (_DistanceParcouruCourante >= MvtCourant.Distance)
                {
                    // The step ends on the first frame reaching Distance, and the overshoot is
                    // dropped. With Distance 10 and Vitesse 3 that takes four frames and moves 12
                    // units.
                    _MvtCourant++; //on incrémente le numero du mvt courant pour passé au suivant
                    _DistanceParcouruCourante = 0; //on reset la distance parcourue du mvt courant
                    //si il est toujours pas arrivé à la fin de l'ensemble du mvt et que le mvt courant est un mvt par PTS
                    //on actualise le point de depart
                    if (!FinMouvement && MvtCourant.Type == TypeMouvement.POINT)
                        ((CMouvementPoint)MvtCourant).SetPointDepart(new System.Drawing.PointF((float)Vaisseau.X, (float)Vaisseau.Y));
                }
            }
        }
        #endregion

        //========================================
        #region /=== KAMIKAZE ===/

        protected void DepKamikaze(Objet.Vaisseau.CVaisseau Vaisseau)
        {

            Objet.Vaisseau.CVaisseau Joueur = CJeu.JeuEnCour.Joueur.Vaisseau;
            //par défaut les arrivé seront au milieu du joueur
            double decalJoueurX = Joueur.CenterX;
            double decalJoueurY = Joueur.CenterY;
            double xViseur = Vaisseau.CenterX;
            double yViseur = Vaisseau.CenterY;


            //si le joueur est mort, on fonce toujours vers le bas mais vers le milieu de l'écran
            if (CJeu.JeuEnCour.DeroulementJeu.JoueurMort)
            {
                decalJoueurX = CJeu.ScreenWidth / 2;
                // The target is a ship's height below the bottom edge, so the ship dives off the
                // screen.
                decalJoueurY = CJeu.ScreenHeight + Vaisseau.Height;
            }

            // The index is never advanced here, so a dive lasts until the ship is deleted. Atan2
            // takes y first, and it aims centre to centre.
            double Angle = Math.Atan2(decalJoueurY - yViseur, decalJoueurX - xViseur);
            Vaisseau.X = Vaisseau.X + (Vaisseau.Vitesse * Math.Cos(Angle));
            Vaisseau.Y = Vaisseau.Y + (Vaisseau.Vitesse * Math.Sin(Angle));
        }

        #endregion

    }
}
