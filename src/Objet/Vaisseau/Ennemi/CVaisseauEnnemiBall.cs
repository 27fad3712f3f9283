/*
 * Ball-shaped enemy ship whose weapons spin: ActionObj counts elapsed time on each call and, once
 * the wait is reached, turns every weapon container's firing angle by a fixed step before the base
 * behaviour runs. Its score is NivPV times CstScore, so level 3 gives 30.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.AudioVideoPlayback;
using Jeu.GestionTexture;
using Jeu.Enum;
using Jeu.Arme;
using Jeu.Mouvement;
using Jeu.Objet.ConteneurArme;
using Jeu.Inventaire;

namespace Jeu.Objet.Vaisseau.Ennemi
{
    class CVaisseauEnnemiBall : CVaisseauEnnemi
    {
        public const Jeu.Enum.Texture CstSkin = Texture._00_07_ENNEMI_BALL;
        public const int CstPVMaxNivMax = 100;
        public const int CstNivMaxPV = 100;

        public const double CstVitesseNivMax = 5;
        public const int CstNivMaxVitesse = 10;

        public const int CstScore = 10;
        public const int CstNbConteneur = 5;
        protected int _TpsAttenteRotate;
        protected int _TpsEcoule;


        protected double _AngleRotate;

        
        public CVaisseauEnnemiBall(double X, double Y, int NivPV, int NivVitesse, CTrack Track)
            : base(CAllTexture.GetSprite(CstSkin),
            X, Y, CstPVMaxNivMax, NivPV, CstNivMaxPV,
            CstVitesseNivMax, NivVitesse, CstNivMaxVitesse,
            NivPV * CstScore, CstNbConteneur, null, Track)
        {
            _ListeTypeObj.Add(TypeObjet.VAISSEAUENNEMI_BALL);
            _Sprite.NbImgParSec = 33;

            _TpsAttenteRotate = 33;
            // Thirty-two turns complete a full circle.
            _AngleRotate = Math.PI / 16;
            _TpsEcoule = 0;
        }

        /// <summary>
        /// Places the ship at (0, 0).
        /// </summary>
        public CVaisseauEnnemiBall(int NivPV, int NivVitesse, CTrack Track):
            this(0, 0, NivPV, NivVitesse, Track)
        {
        }
        public override void AddArme(CArme Arme)
        {
            VConteneurArme.Add(new CConteneurArme(this, CenterX,CenterY, AngleTir_VaisseauEnnemi, Arme));
        }
        /// <summary>
        /// Adds a weapon at the caller's angle instead of AngleTir_VaisseauEnnemi.
        /// </summary>
        public void AddArme(CArme Arme,double Angle)
        {
            VConteneurArme.Add(new CConteneurArme(this, CenterX, CenterY, Angle, Arme));
        }

        public override void ActionObj()
        {
            // The counter rises by 1000 / CstRafraichissement on each call, using integer
            // division. If that division gave 16, the counter would reach 48 after three calls,
            // and the fourth call, seeing 48 is not below 33, would turn the weapons.
            if (_TpsEcoule < _TpsAttenteRotate)
            {
                _TpsEcoule += 1000 / CJeu.CstRafraichissement;
            }
            else
            {
                _TpsEcoule = 0;
                foreach (CConteneurArme Conteneur in _VConteneurArme)
                {
                    // The modulo keeps angles below 2π.
                    Conteneur.AngleTir = (Conteneur.AngleTir + _AngleRotate) % (2*Math.PI);
                }
            }
            base.ActionObj();
        }
        
    }
}
