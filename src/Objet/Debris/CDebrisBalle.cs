/*
 * Debris left by a bullet. Its sprite is picked at random among 6 consecutive textures for blue,
 * green or red, and any other colour gets NO_TEXTURE.
 */
using System;
using Jeu.GestionTexture;
using Jeu.Enum;

namespace Jeu.Objet.Debris
{
    class CDebrisBalle:CDebris
    {
        public CDebrisBalle(Jeu.Enum.Couleur couleur, double X, double Y)
            : base(GetSpriteDebrisBalle(couleur), X, Y, 500, false, false)
        {
            _ListeTypeObj.Add(Jeu.Enum.TypeObjet.DEBRIS_BALLE);
        }

        public const int CstNbImgDebrisBalleVerte = 6;
        /// <summary>
        /// Each colour's frames must sit consecutively in the Texture enum, starting from its _01
        /// member.
        /// </summary>
        public const int CstFirstImgBalleVerte = (int)Texture._00_02_DEBRIS_BALLE_VERTE_01;
        public const int CstNbImgDebrisBalleBleue = 6;
        public const int CstFirstImgBalleBleue = (int)Texture._00_02_DEBRIS_BALLE_BLEUE_01;
        public const int CstNbImgDebrisBalleRouge = 6;
        public const int CstFirstImgBalleRouge = (int)Texture._00_02_DEBRIS_BALLE_ROUGE_01;

        private static CSprite GetSpriteDebrisBalle(Couleur couleur)
        {
            switch (couleur)
            {
                // Next(0, 6) returns 0 to 5 because the upper bound is exclusive, so the last
                // frame picked is the first one + 5.
                case Jeu.Enum.Couleur.BLEU: return CAllTexture.GetSprite((Texture)(CstFirstImgBalleBleue + CJeu.rnd.Next(0, CstNbImgDebrisBalleBleue)));
                case Jeu.Enum.Couleur.VERT: return CAllTexture.GetSprite((Texture)(CstFirstImgBalleVerte + CJeu.rnd.Next(0, CstNbImgDebrisBalleVerte)));
                case Jeu.Enum.Couleur.ROUGE: return CAllTexture.GetSprite((Texture)(CstFirstImgBalleRouge + CJeu.rnd.Next(0, CstNbImgDebrisBalleRouge)));
                default: return CAllTexture.GetSprite(Texture.NO_TEXTURE);
            }
        }
    }
}
