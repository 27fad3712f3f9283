/*
 * Drives a boss ship that starts on an invulnerable sprite and ignores collisions while that
 * sprite is its skin. Each action, FinInvulnerabilite waits until the player ship is horizontally
 * aligned with the boss or a timer runs out. It then switches to the firing sprite, moves the
 * weapon mounts and spawns a special bullet with a burst of debris. After that switch, every
 * action also tries to fire the fragmentation weapon.
 */
using Jeu.Mouvement;
using Jeu.GestionTexture;
using Jeu.Enum;
using Jeu.Objet.Balle;
using Jeu.Objet.Debris;
using Jeu.Objet.Vaisseau.Joueur;
using Jeu.Objet.ConteneurArme;
using Jeu.Arme;
using Jeu.Arme.GrosCalibre;

namespace Jeu.Objet.Vaisseau.Boss
{
    class CBoss_Destroyers : Ennemi.CVaisseauEnnemi
    {
        protected int _TpsEcoule;
        protected bool _IsFire;
        /// <summary>
        /// The longest wait before firing when the player stays out of line. With a
        /// CstRafraichissement of 50, each call adds 20, so the wait ends after 500 calls.
        /// </summary>
        protected int _TpsAttenteFire = 10000;

        public CBoss_Destroyers(double X, double Y, int NivPV, int NivVitesse, CTrack Track)
            : base(CAllTexture.GetSprite(Texture.BOSS_DESTROYERS_INVULNERABLE), X, Y, 500, NivPV, 10, 5, NivVitesse, 5, NivPV * 200, 5, new System.Collections.Generic.List<CConteneurArme>(), Track)
        {
            _ListeTypeObj.Add(TypeObjet.BOSS);
            _ListeTypeObj.Add(TypeObjet.BOSS_DESTROYERS);

            _TpsEcoule = 0;
            _IsFire = false;

            double AngleTir = AngleTir_VaisseauEnnemi;
            CArme Arme = new CArmeFragmentation(PossessionObj, 2);
            // Mounted at the bottom centre but not fired until _IsFire is set.
            _VConteneurArme.Add(new CConteneurArme(this, CenterX, Bottom, AngleTir, Arme));
        }

        protected void FinInvulnerabilite()
        {
            if (_IsFire)
                return;

            CVaisseau v = CJeu.JeuEnCour.Joueur.Vaisseau;
            // The player is out of line when its centre is more than a quarter of its width away
            // from the boss centre. Inside that band, the boss fires at once.
            if (v.CenterX + v.Width / 4 < CenterX || v.CenterX - v.Width / 4 > CenterX)
            {
                if (_TpsEcoule < _TpsAttenteFire)
                {
                    _TpsEcoule += 1000 / CJeu.CstRafraichissement;
                    return;
                }
            }

            _IsFire = true;
            _Sprite = CAllTexture.GetSprite(Texture._00_03_BOSS_DESTROYERS);
            // The new sprite may have a different height, so the height and then the mount
            // offsets, placed at the new bottom edge, are updated in this order.
            _Height = Skin.Height;

            foreach (CConteneurArme i in _VConteneurArme)
                i.PosRelativeY = Bottom - CenterY;

            CBalleBossSpecialDestroyers b = new CBalleBossSpecialDestroyers(0, 0, 20, 10, PossessionObj);
            b.Top = Bottom;
            b.CenterX = CenterX;
            CJeu.JeuEnCour.TabObj.AddObj(b);
            for(int j = 0;j < 50;j ++){
              CDebrisBalle d = new CDebrisBalle(Couleur.ROUGE, 0, 0);
              d.SetCenter(CenterX, Bottom);
              // Spreads 50 red debris around the firing angle, within PI / 4.
              d.InitAngle(AngleTir_VaisseauEnnemi, System.Math.PI / 4);
              CJeu.JeuEnCour.TabObj.AddObj(d);
            }
        }

        public override void Collision(Objet.CObjet Objet)
        {
            // Hits are ignored only while the skin is the invulnerable texture.
            if (Skin == CAllTexture.GetTexture(Texture.BOSS_DESTROYERS_INVULNERABLE))
                return;
            base.Collision(Objet);
        }

        public override void ActionObj()
        {
            FinInvulnerabilite();
            ActuSprite();

            if (_IsFire)
            {
              foreach (CConteneurArme c in _VConteneurArme)
                  c.EssayeTir();
            }
        }
    }
}
