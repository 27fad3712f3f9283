/*
 * Medium meteor with a random sprite among METEORE_MOYEN_01 to METEORE_MOYEN_05. It is spawned by
 * large meteors. When removed it spawns two or three small meteors at its centre.
 */
using Jeu.Enum;
using Jeu.GestionTexture;

namespace Jeu.Objet.Meteore
{
    class CMeteoreMoyen : CMeteore
    {
        public CMeteoreMoyen(double X, double Y)
            : base(CMeteoreMoyen.GetSpriteMeteoreMoyen(), X, Y)
        {
            _ListeTypeObj.Add(TypeObjet.METEORE_MOYEN);
        }
        public CMeteoreMoyen()
            : base(CMeteoreMoyen.GetSpriteMeteoreMoyen())
        {
            _ListeTypeObj.Add(TypeObjet.METEORE_MOYEN);
        }

        private static CSprite GetSpriteMeteoreMoyen()
        {
            return new CSprite(CAllTexture.GetTextureRandom(Texture.METEORE_MOYEN_01, Texture.METEORE_MOYEN_05));
        }

        public override void Remove()
        {
            // The upper bound 4 is exclusive, so nb is 2 or 3.
            int nb = CJeu.rnd.Next(2, 4);

            for (int i = 0; i < nb; i++)
            {
                CJeu.JeuEnCour.TabObj.AddObj(new CMeteorePetit(CenterX, CenterY));
            }
        }
    }
}
