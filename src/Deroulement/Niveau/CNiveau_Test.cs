/*
 * Test level. It opens the purchase window and the mission window, waits, then inserts a single
 * ball enemy with standard weapons spread around it. After waiting for that enemy to die and
 * pausing, it opens the purchase window again.
 */
using System;
using System.Collections.Generic;
using Jeu.Arme;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;
using Jeu.Mouvement;
using Jeu.Objet;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Objet.Vaisseau.Boss;
using Jeu.Deroulement.Action;
using Jeu.Affiche;
using Microsoft.DirectX.DirectDraw;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_Test : CNiveau
    {
		private const String Titre = "Niveau de test";
		private const String Texte = "Voila le niveau de test.";
		
        public CNiveau_Test():base(Titre, Texte)
        {
        	Add(new CActionFenetreModeAchat());
        	Add(new CActionFenetreMission());
        	Add(new CActionAttente(3000));
        	

        	CTrack movt = new CTrack();
        	CVaisseauEnnemiBall boss = new CVaisseauEnnemiBall(0,0,10,3, movt);
        	double i;
        	// The angle starts at 0 and steps by a third of a turn, so the weapons are placed
        	// evenly around the ball.
        	for (i = 0; i < 2 * Math.PI; i += 2 * Math.PI / 3)
                boss.AddArme(new CArmeStandard(Possession.ENNEMI, 5), i);
           
        	boss.Bottom = 0;
            boss.CenterX = CJeu.ScreenWidth / 2;
            // The moves are added after the ball is built: it moves down 100, then turns kamikaze.
            movt.Add(new CMouvementBas(100));
            movt.Add(new CMouvementKamikaze());
        	
            
            movt = new CTrack();
            List<CObjet> l = new List<CObjet>();
            l.Add(boss);
        	// The ball is inserted through the list form of CActionInsertionObjet.
        	Add(new CActionInsertionObjet(l));
        	Add(new CActionAttenteMortObjet(this));
        	
        	
        	Add(new CActionAttente(3000));
        	
        	Add(new CActionFenetreModeAchat());
        }
    }
}
