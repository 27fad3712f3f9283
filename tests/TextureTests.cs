/*
 * Tests texture handling: a collision mask built from a bitmap and stored in a file, and a sprite
 * played once. The mask test writes its image and mask file under the temp folder with unique
 * names and deletes both in finally, whatever the asserts do. The sprite test runs inside a game
 * opened on the credits start.
 */
using System;
using System.Drawing;
using System.IO;
using Jeu.GestionTexture;
using Xunit;

namespace Jeu.Tests
{
    public class TextureTests
    {
        [Fact]
        public void LeMasqueIgnoreLaCouleurTransparenteEtSeRelitDuFichier()
        {
            Color cle = Color.FromArgb(255, 0, 64, 0);
            Bitmap img = new Bitmap(40, 3);
            for (int x = 0; x < 40; x++)
                for (int y = 0; y < 3; y++)
                    img.SetPixel(x, y, x == 33 || y == 1 ? Color.Red : cle);
            string fichier = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mc");
            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            img.Save(png);
            try
            {
                CMasqueCollision m = new CMasqueCollision(fichier, png, img, cle);
                Assert.Equal(new[] { 0, 2 }, new[] { m.Masque[0, 0], m.Masque[1, 0] });
                Assert.Equal(-1, m.Masque[0, 1]);
                Assert.Equal(255, m.Masque[1, 1]);
                // The mask file written by the constructor must be (2 + 2 * 3) * 4 = 32 bytes
                // long.
                Assert.Equal((2 + 2 * 3) * 4, new FileInfo(fichier).Length);
                // The second mask gets a blank bitmap, so matching the first shows it was read
                // from the file rather than computed from the image.
                CMasqueCollision relu = new CMasqueCollision(fichier, png, new Bitmap(40, 3), cle);
                Assert.Equal(m.Masque, relu.Masque);
            }
            finally
            {
                File.Delete(fichier);
                File.Delete(png);
            }
        }

        [Fact]
        public void UnSpriteSansBoucleFinitSurSaDerniereImage()
        {
            using (CPartie p = new CPartie("Credit"))
            {
                CSprite s = CAllTexture.GetSprite(Enum.Texture._00_20_EXPLOSION_01);
                s.IsLoop = false;
                s.NbImgParSec = 10;
                // At 10 images per second without looping, Refresh(1000) shows the _10_ frame and
                // the sprite is not finished; Refresh(1500) finishes it on the _20_ frame.
                s.Refresh(1000);
                Assert.False(s.IsFinish);
                Assert.Same(CAllTexture.GetTexture(Enum.Texture._10_20_EXPLOSION_01), s.Texture);
                s.Refresh(1500);
                Assert.True(s.IsFinish);
                Assert.Same(CAllTexture.GetTexture(Enum.Texture._20_20_EXPLOSION_01), s.Texture);
            }
        }
    }
}
