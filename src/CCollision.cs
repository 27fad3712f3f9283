/*
 * Handles collisions each pass. CollisionRayon tests objects against the rays, only while
 * Ultimate_1 is on. Collision tests every pair of non-decor objects against their collision masks
 * and notifies both objects of a hit.
 */
using Jeu.Objet;
using System;
using Jeu.Objet.Balle;
using Jeu.Objet.Vaisseau;
using Jeu.Objet.Vaisseau.Joueur;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Deroulement;
using Jeu.GestionTexture;
using Microsoft.DirectX.DirectDraw;
using Jeu.Enum;
using Jeu.Inventaire.Objet;
using Jeu.Inventaire;

namespace Jeu
{
	class CCollision
	{
		// Collision entre l'ensemble des rayons et les objets non principaux
		public static void CollisionRayon(CObjet[] TabObj)
		{
			if (!CJeu.JeuEnCour.Ultimate_1) return;
			foreach (CObjet Obj in TabObj)
			{
				// Player-owned objects and decor are never hit by rays.
				if (Obj.PossessionObj == Possession.JOUEUR) continue;
				if (Obj.ListeTypeObj.Contains(TypeObjet.DECOR)) continue;
				if (CRayon.Collision(Obj.X, Obj.Y, Obj.Width, Obj.Height))
					Obj.CollisionRayon();
			}
		}
		
		// Fonction qui permet de gérer l'ensemble des Collisions des Objets
		public static void Collision(CObjet[] TabObj)
		{
			int NbObj = TabObj.Length;
			for (int ObjA = 0; ObjA < NbObj; ObjA++)
			{
				CObjet A = TabObj[ObjA];
				if (A.ListeTypeObj.Contains(TypeObjet.DECOR)) continue;

				// ObjB starts at ObjA + 1, so each pair is tested once. The loop also stops as
				// soon as A is removed, which can happen during an earlier hit.
				for (int ObjB = ObjA + 1; !A.IsRemove && ObjB < NbObj; ObjB++)
				{
					CObjet B = TabObj[ObjB];
					if (B.IsRemove) continue;
					if (B.ListeTypeObj.Contains(TypeObjet.DECOR)) continue;
					if (CMasqueCollision.Collision(A, B))
					{
						// Both objects are notified, A first, so each one applies its own effect
						// from the other.
						A.Collision(B);
						B.Collision(A);
					}
				}
			}
		}
	}
}
