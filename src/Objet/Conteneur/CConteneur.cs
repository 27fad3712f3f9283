/*
 * Collectible container that moves in a straight line at a set angle and speed. It has a random
 * container texture, a random animation rate and a random play direction. Each move step shifts it
 * by speed along the angle and drops it once it is fully past any screen edge. Touching the
 * player's ship adds one container to the inventory and deletes it; other objects are ignored.
 */
using System;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Objet.Conteneur
{
    class CConteneur : CObjet
    {
        public const int CstNbImgConteneur = 11;
        public const int CstFirstImg = (int)Texture._00_10_CONTENEUR;
        protected double _Angle;
        protected double _Vitesse = 5;

        private CConteneur(Texture Skin, double X, double Y, double Angle, double Vitesse)
            : base(Possession.NOBODY, CAllTexture.GetSprite(Skin), X, Y, CAllTexture.GetTexture(Skin).Width, CAllTexture.GetTexture(Skin).Height)
        {
            _ListeTypeObj.Add(TypeObjet.CONTENEUR);

            _Angle = Angle;
            _Vitesse = Vitesse;

            _Sprite.NbImgParSec = GetNbImgParSec();
            _Sprite.IsReverse = GetReverseSprite();
        }

        public CConteneur(double X, double Y, double Angle, double Vitesse)
            : this(GetSkinConteneur(), X, Y, Angle, Vitesse)
        {
        }

        public CConteneur(double X, double Y)
            : this(X, Y, 90 * Util.CUtilRotation.RADIAN, 5)
        {
        }

        public CConteneur()
            : this(0, 0)
        {
        }

        private static bool GetReverseSprite()
        {
            return CJeu.rnd.NextDouble() < 0.50;
        }

        private static double GetNbImgParSec()
        {
            // Next's upper bound is exclusive, so the rate is a whole number from 5 to 9.
            return CJeu.rnd.Next(5, 10);
        }

        private static Texture GetSkinConteneur()
        {
            // Offsets 0 to 10 cover the CstNbImgConteneur values counted from CstFirstImg.
            return (Texture)(CstFirstImg + CJeu.rnd.Next(0, CstNbImgConteneur));
        }

        public override void Deplacement()
        {
            _X += Math.Cos(_Angle) * _Vitesse;
            _Y += Math.Sin(_Angle) * _Vitesse;

            if (Right < 0 || Left > CJeu.ScreenWidth || Top > CJeu.ScreenHeight || Bottom < 0)
                DeleteWithoutRemove();
        }

        public override void Collision(CObjet Objet)
        {
            if (Objet == null)
                return;
            if (!Objet.ListeTypeObj.Contains(TypeObjet.VAISSEAUJOUEUR))
                return;
            
            CJeu.JeuEnCour.Joueur.Inventaire.AddObjet(new Inventaire.Objet.Ressource.CObjetInventaireConteneur(1));
            Delete();
        }
    }
}
