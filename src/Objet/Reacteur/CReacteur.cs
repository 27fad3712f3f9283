/*
 * Reactor flame decor that shows one of the three FEU_REACTEUR textures, chosen at random, and
 * takes a fresh random one on every ActionObj call.
 */
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Objet.Reacteur
{
    class CReacteur : CObjet
    {
        /// <summary>
        /// GetSkinFeuReacteur is called three times here, so the sprite, width and height each come
        /// from separate random picks.
        /// </summary>
        public CReacteur()
            : base(Possession.NOBODY, GetSkinFeuReacteur(), 0, 0, GetSkinFeuReacteur().Texture.Width, GetSkinFeuReacteur().Texture.Height )
        {
            _ListeTypeObj.Add(TypeObjet.DECOR);
            _ListeTypeObj.Add(TypeObjet.FEU_REACTEUR);
        }

        /// <summary>
        /// Centres the flame horizontally on X with its top edge at Y.
        /// </summary>
        public void setPos(double X, double Y)
        {
            CenterX = X;
            Top = Y;
        }

        /**
         * cahnge la skin afficher
         */
        protected void ActualiseTexture()
        {
            _Sprite = GetSkinFeuReacteur();
        }

        /**
         * choix de la skin de l'objet
         */
        private static CSprite GetSkinFeuReacteur()
        {
            return new CSprite(CAllTexture.GetTextureRandom(Texture.FEU_REACTEUR_01, Texture.FEU_REACTEUR_03));
        }

        /**
         * action d'un sprite du type decor : cahngement de la skin 
         **/
        public override void ActionObj()
        {
            ActualiseTexture();
        }
    }
}
