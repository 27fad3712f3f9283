/*
 * Large meteor whose sprite is a random pick among METEORE_GROS_01 to METEORE_GROS_05. Each
 * constructor tags it METEORE_GROS. When removed it spawns two or three medium meteors at its
 * centre, so breaking one splits it into smaller pieces.
 */
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Meteore
{
    class CMeteoreGros : CMeteore
    {
        public CMeteoreGros(double X, double Y, double Angle, double Vitesse)
            : base(CMeteoreGros.GetSpriteMeteoreGros(), X, Y, Angle, Vitesse)
        {
            _ListeTypeObj.Add(TypeObjet.METEORE_GROS);
        }
        public CMeteoreGros(double X, double Y)
            : base(CMeteoreGros.GetSpriteMeteoreGros(), X, Y)
        {
            _ListeTypeObj.Add(TypeObjet.METEORE_GROS);
        }
        public CMeteoreGros()
            : base(CMeteoreGros.GetSpriteMeteoreGros())
        {
            _ListeTypeObj.Add(TypeObjet.METEORE_GROS);
        }

        private static CSprite GetSpriteMeteoreGros()
        {
            return new CSprite(CAllTexture.GetTextureRandom(Texture.METEORE_GROS_01, Texture.METEORE_GROS_05));
        }

        public override void Remove()
        {
            // Random.Next excludes its upper bound, so nb is 2 or 3.
            int nb = CJeu.rnd.Next(2, 4);

            for (int i = 0; i < nb; i++)
            {
                CJeu.JeuEnCour.TabObj.AddObj(new CMeteoreMoyen(CenterX, CenterY));
            }
        }
    }
}
