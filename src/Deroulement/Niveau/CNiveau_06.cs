/*
 * Script for level 6. The constructor adds actions in order: the mission window, a wave of 16
 * shooters entering alternately from the right and the left, with a razor ship after the ninth, a
 * wait until all objects are dead, a boss, another wait, and four ships armed with the
 * enemy-generator weapon. It ends with a final wait and the purchase window.
 */
using System;
using Jeu.Arme;
using Jeu.Arme.GrosCalibre;
using Jeu.Arme.PetitCalibre;
using Jeu.Enum;
using Jeu.Mouvement;
using Jeu.Objet;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Objet.Vaisseau.Boss;
using Jeu.Deroulement.Action;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_06 : CNiveau
    {
    	
    	private const String Titre = "Y'en a marre !";
		private const String Texte = "{J1} comprend que la fuite est inutile avec eux...\nIl décide donc de s’attaquer à la source du problème.\nApres s’être renseigné auprès des Terriens, il apprend que les extraterrestres créent des vaisseaux à partir de petits pains spatio-temporels.\n\nMISSION : atteindre et détruire tous les petits pains !";
		
        public CNiveau_06():base(Titre, Texte)
        {
        	CArme arme;
        	CVaisseauEnnemi ev;
        	CTrack movt;
        	
        	Add(new CActionFenetreMission());
        	Add(new CActionAttente(3000));
        	
        
        	
        	for(int i=0;i<16;i++)
        	{
        		movt = new CTrack();
        		
        		// Both weapons are standard enemy weapons at level 2. The moves are added to movt
        		// after the ship is created.
        		ev = new CVaisseauEnnemiShooter(10,6, new CArmeStandard(Possession.ENNEMI, 2), new CArmeStandard(Possession.ENNEMI, 2),movt);
        		
        		// Even-numbered ships start just past the right edge and move down-left.
        		// Odd-numbered ships start just past the left edge and move down-right.
        		if(i%2==0)
        		{
	        		movt.Add(new CMouvementGaucheBas(250));
	        		movt.Add(new CMouvementGauche(150));
	        		movt.Add(new CMouvementBoucle(0, 1));
	        		ev.Left = CJeu.ScreenWidth;
        		}
        		else
        		{
        			movt.Add(new CMouvementDroiteBas(250));
	        		movt.Add(new CMouvementDroite(150));
	        		movt.Add(new CMouvementBoucle(0, 1));
	        		ev.Right = 0;
        		}
        		// Bottom at 0 puts the ship just above the visible top edge.
        		ev.Bottom = 0;

            	Add(new CActionInsertionObjet(ev));
            	Add(new CActionAttente(1500));
            	
            	// For i from 0 to 15, (i+1)%9 is 0 only when i is 8, so a single razor ship is
            	// added, after the ninth shooter.
            	if((i+1)%9==0)
            	{
            		
            		movt = new CTrack();
        			movt.Add(new CMouvementBas(80));
			movt.Add(new CMouvementStop(1000));
			movt.Add(new CMouvementKamikaze());
			ev = new CVaisseauEnnemiRazor(20, 6,movt);
			ev.Bottom = 0;
            		ev.CenterX = CJeu.ScreenWidth / 2;
            		
            		Add(new CActionInsertionObjet(ev));
            		// Both branches end with a 1500 ms wait, so every iteration adds 3000 ms of
            		// waiting in total.
            		Add(new CActionAttente(1500));
            	}
            	else
            	{
            		Add(new CActionAttente(1500));
            	}
            	
            	
        	}
        	// The boss stage does not start until every object from the wave is destroyed.
        	Add(new CActionAttenteMortObjet(this));
        	
        	
        	Add(new CActionAttente(2000));
        	movt = new CTrack();
        	movt.Add(new CMouvementBas(200));
			movt.Add(new CMouvementStop());
        	
			// The boss enters at the top centre, moves down 200, then stops.
			ev = new CBoss_Destroyers(0,0,50, 3, movt);
			ev.Bottom = 0;
            ev.CenterX = CJeu.ScreenWidth / 2;
            Add(new CActionInsertionObjet(ev));
            
            Add(new CActionAttenteMortObjet(this));
            
            for(int i=0;i<4;i++)
        	{
        		movt = new CTrack();
				
				movt.Add(new CMouvementBas(160));
				movt.Add(new CMouvementStop());
        		
				ev = new CVaisseauEnnemiPetitPain(50, 3, movt);
				ev.Bottom = 0;
            	// Each ship is centred in its own quarter of the screen. Example: a width of 800
            	// gives centres at 100, 300, 500 and 700.
            	ev.CenterX = i*(CJeu.ScreenWidth/4)+CJeu.ScreenWidth/8;
            	// Fire rate level 4 gives the spawned ships weapon power 4/2 = 2 in
            	// CArmeGenerateurEnnemi.Tir. Their health and speed come from this ship's levels.
            	arme = new CArmeGenerateurEnnemi(4,ev);
            	ev.AddArme(arme);
            	
            	Add(new CActionInsertionObjet(ev));
            	Add(new CActionAttente(5000));
            }
        	
			Add(new CActionAttenteMortObjet(this));
        	
        	
        	Add(new CActionAttente(3000));
        	// The level ends by opening the purchase window.
        	Add(new CActionFenetreModeAchat());
        }
        
    }
}
