/*
 * Builds level 3 as a list of actions that run in order. These are the mission window, a wait, and
 * then four enemies. Each enemy enters from the bottom centre, climbs, then dives kamikaze-style.
 * Then come a wait for all of them to die, a short wait, and the shop window.
 */
using System;
using Jeu.GestionTexture;
using Microsoft.DirectX;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;
using Jeu.Objet.Vaisseau;
using Jeu.Objet.Vaisseau.Joueur;
using Jeu.Objet;
using Jeu.Objet.Balle;
using Jeu.Deroulement;
using Jeu.Mouvement;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Enum;
using Jeu.Inventaire.Objet.Arme;
using Jeu.Inventaire.Objet.Ressource;
using Jeu.Deroulement.Action;

namespace Jeu.Deroulement.Niveau
{
	class CNiveau_03 : CNiveau
	{
		private const String Titre = "Deuxième tactique";
		private const String Texte = "Nettoyer la zone s’est avéré plus difficile que prévu...\n{J1} doit abandonner...\nN’ayant aucune idée pour sauver sa planète il décide d’aller s’isoler sur une autre planète moins dangereuse, laissant la Terre à son triste destin.\n\nMISSION : Fuir loin !\n\nConseil : Attention à vos arrières !";

		public CNiveau_03() 
			: base(Titre,Texte)
		{
			Add(new CActionFenetreMission());

			Add(new CActionAttente(3000));

			CVaisseauEnnemi V;
			CArme Arme;
			CTrack Track;

			int NbEnnemi = 4;

			for (int i = 0; i < NbEnnemi; i++)
			{
				Track = new CTrack();
				Track.Add(new CMouvementHaut(80));
				Track.Add(new CMouvementKamikaze());

				V = new CVaisseauEnnemiEye(5, 3, Track);
				// Top at ScreenHeight places the ship just below the bottom edge, so its first
				// move of 80 upward brings it into view.
				V.Top = CJeu.ScreenHeight;
				// Every enemy starts at the same horizontal centre, and only the timing separates
				// them.
				V.CenterX = CJeu.ScreenWidth / 2;
				Arme = new CArmeStandardAvecViseur(Possession.ENNEMI, 1);
				V.AddArme(Arme);

				Add(new CActionInsertionObjet(V));

				// No wait follows the last enemy, so 4 enemies give 3 waits of 12000 each.
				if (i != NbEnnemi - 1)
					Add(new CActionAttente(12000));
			}

			// Blocks the script until the objects tied to this level are dead, so the shop opens
			// only after combat ends.
			Add(new CActionAttenteMortObjet(this));
			Add(new CActionAttente(3000));
			Add(new CActionFenetreModeAchat());
		}
	}
}
