/*
 * Planet object whose sprite is a weighted random pick among PLANETE_01 to PLANETE_40. It keeps
 * the base vertical speed, since dividing by 1 changes nothing.
 */
using Jeu.Enum;
using Jeu.GestionTexture;


namespace Jeu.Objet.Etoile
{
    class CPlanete : CEtoile
    {
        public CPlanete()
            : base(CPlanete.GetSpritePlanete())
        {
            _ListeTypeObj.Add(TypeObjet.PLANETE);
            _CstDepY /= 1;
        }

        private static CSprite GetSpritePlanete()
        {
            return new CSprite(CAllTexture.GetTextureRandomAvecPoid(Texture.PLANETE_01, Texture.PLANETE_40));
        }
    }
}
