/*
 * Holds one texture object per Texture enum value in a static array indexed by the enum's integer,
 * and hands them out singly, at random or as animation frames. InitSize must run first to build
 * the array, then Init loads every surface with the shared device and colour key, and Dispose
 * releases them. Slot 0 is never filled.
 */
using System;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;

namespace Jeu.GestionTexture
{
    class CAllTexture
    {
        public static int CstNbTexture = System.Enum.GetValues(typeof(Texture)).Length;
        
        static CTexture[] TabTexture;

        public static void InitSize()
        {
            TabTexture = new CTexture[CstNbTexture];
            
            for (int i = 1; i < CstNbTexture; ++i)
            {
                // From CONTENEUR on, and for the credits that bullets can hit, textures are loaded
                // with a mask.
                if( i<(int)Texture.CONTENEUR && i > (int)Texture.CREDIT_STEVENS_BRIVETIX )
                    TabTexture[i] = new CTexture(((Texture)i).ToString());
                else
                    TabTexture[i] = new CTextureAvecMasque(((Texture)i).ToString());
            }
        }

        public static void Init( Device displayDevice, ColorKey ck )
        {
            CTexture.SetTextureParam(displayDevice, ck);
            
            for (int i = 1; i < CstNbTexture; ++i)
            {
                TabTexture[i].InitSurface();
            }
        }

        public static void Dispose()
        {
			for (int i = 1; i < CstNbTexture; ++i)
            {
				TabTexture[i].Dispose();
            }
		}

        public static CTexture GetTexture(Texture Skin)
        {
            return TabTexture[(int)Skin];
        }

        public static CTexture GetTextureRandom(Texture SkinDeb, Texture SkinFin)
        {
            // Next excludes its upper bound, so the +1 makes SkinFin reachable. For 01 to 03, each
            // of the three textures is equally likely.
            return GetTexture((Texture)CJeu.rnd.Next((int)SkinDeb, (int)SkinFin+1) );
        }

        public static CTexture GetTextureRandomAvecPoid(Texture SkinDeb, Texture SkinFin)
        {
            // Squaring a uniform value in [0,1) skews picks toward SkinDeb. Over three textures,
            // the first is picked about 58% of the time, the second about 24% and the third about
            // 18%.
            return GetTexture((Texture)((int)SkinDeb + (int)(Math.Pow(CJeu.rnd.NextDouble(), 2) * ((int)SkinFin - (int)SkinDeb + 1))));
        }

        public static Texture GetEnumTexture(CTexture Skin)
        {
            int i = -1;
            foreach (CTexture TextureCourante in TabTexture)
            {
                ++i;
                if (TextureCourante == Skin)
                    return (Texture)i;
            }

            return Texture.NO_TEXTURE;
        }

        public static CSprite GetSprite(Texture Skin)
        {
            CSprite Sprite = new CSprite();
            int ImgCourrant = (int)Skin;
            int ImgFin = ImgCourrant + 1;

            // A name starting with an underscore packs a frame range: characters 1-2 give this
            // frame's offset from the first frame, and characters 4-5 give the count of further
            // frames. _00_10_CONTENEUR yields 11 frames starting at itself; any other name yields
            // a single frame.
            if (Skin.ToString()[0] == '_')
            {
                int.TryParse(Skin.ToString().Substring(1, 2), out ImgCourrant);
                ImgCourrant = (int)Skin - ImgCourrant;
                int.TryParse(Skin.ToString().Substring(4, 2), out ImgFin);
                ImgFin += ImgCourrant + 1;
            }

            for (; ImgCourrant < ImgFin; ++ImgCourrant) 
                Sprite.Add(TabTexture[ImgCourrant]);

            return Sprite;
        }
    }
}
