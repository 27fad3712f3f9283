using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Objet.Reacteur;

namespace Jeu.Objet.Vaisseau.Joueur
{
    /// <summary>
    /// Max's ship in the prelude: it comes up from the bottom of the screen to the left of the
    /// player with its reactor below it, and carries Max's bubbles. It fights nobody.
    /// </summary>
    class CVaisseauAmiJoueur : CVaisseau
    {
        protected CReacteur _Reacteur;

        public CVaisseauAmiJoueur()
            : this(CAllTexture.GetSprite(CJeu.JeuEnCour.Joueur.Skin == Couleur.VERT ? Texture.VAISSEAU_AMI_BLEU : Texture.VAISSEAU_AMI_VERT))
        {
        }

        private CVaisseauAmiJoueur(CSprite Sprite)
            : base(Sprite, 10, 1, 1, 3, 1, 1, 0, Possession.JOUEUR, CJeu.ScreenWidth / 4 - Sprite.Texture.Width / 2, CJeu.ScreenHeight, Sprite.Texture.Width, Sprite.Texture.Height)
        {
            _Reacteur = new CReacteur();
            _Reacteur.setPos(CenterX, Bottom);
        }

        public CReacteur Reacteur
        {
            get { return _Reacteur; }
        }

        public override void Deplacement()
        {
            if (Bottom > CJeu.ScreenHeight - 40)
                _Y -= Vitesse;
            _Reacteur.setPos(CenterX, Bottom);
        }
    }
}
