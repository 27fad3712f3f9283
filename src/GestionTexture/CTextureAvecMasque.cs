using System;
using System.Drawing;
using System.IO;
using Jeu.Enum;
using Microsoft.DirectX;

namespace Jeu.GestionTexture
{
	// Texture avec un masque de collision
	class CTextureAvecMasque : CTexture
	{
		protected CMasqueCollision _MasqueCollision;

		// Constructeur avec le nom de la Texture qui sera utlis pour trouver automatique le path
		//   de l'image et du masque de collision
		//   ( "MasquesCollision/" + Nom + ".mc" )
		public CTextureAvecMasque(String Nom) : base(Nom) 
		{
			_TypeTexture = TypeTexture.TEXTURE_AVEC_MASQUE;
		}

		// Surcharge de la fonction permettant d'initialiser la surface de l'objet
		public override void InitSurface()
		{
			// The same bitmap feeds both the drawn surface and the collision mask, so the mask
			// always matches the loaded image.
			using (Bitmap NBitmap = new Bitmap(Path))
			{
				InitSurfaceFromImg(NBitmap);
				InitMasque(NBitmap);
			}
		}

		// Fonction initialisant le Masque de collision
		protected void InitMasque(Bitmap Img)
		{
			// Alpha is forced to 255 so the colour key compares as fully opaque against the bitmap
			// pixels.
			Color K = Color.FromArgb(255,Color.FromArgb(_ColorKey.ColorSpaceHighValue));
			_MasqueCollision = new CMasqueCollision(GetPathMasqueCollision(_Nom), Path, Img, K);
		}

		// Fonction statique retournant le path du fichier qui contient le masque de collision
		public static String GetPathMasqueCollision(String Nom)
		{
			// Relative path, so it resolves against the process working directory.
			return "MasquesCollision/" + Nom + ".mc";
		}
		
		
		#region Get / Set
		// Retourne le Masque de collision
		public override CMasqueCollision MasqueCollision {
			get { return _MasqueCollision; }
		}
		#endregion
	}
}
