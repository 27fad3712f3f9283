/*
 * An enemy heavy weapon whose shot creates a new enemy ship instead of a projectile. Tir derives
 * the child ship's levels from the owning ship and from this weapon's fire rate level. It gives
 * the child a track that moves along the firing angle and then turns kamikaze. It places the child
 * ahead of the shot point, arms it, and adds it to the current game's object table.
 */
using System;
using Jeu.Enum;
using Jeu.GestionTexture;
using Jeu.Inventaire;
using Jeu.Mouvement;
using Jeu.Objet.Vaisseau;
using Jeu.Objet.Vaisseau.Ennemi;
using Microsoft.DirectX.DirectDraw;

namespace Jeu.Arme.GrosCalibre
{
    class CArmeGenerateurEnnemi : CArmeGrosCalibre
    {
    	public const string NomArmeGenerateurEnnemi = "Arme générateur d'ennemi";
		public const string InformationArmeGenerateurEnnemi = "Cette arme, de type gros calibre, génere des ennemis.";
		
        /// <summary>
        /// The ship whose health and speed levels are used to size the spawned ships.
        /// </summary>
        protected CVaisseau _VaisseauPossesseur;

        public CArmeGenerateurEnnemi(int NivVitesseTir, CVaisseau VaisseauPossesseur):
            base(TypeArme.GENERATEUR_ENNEMI, // type
                Possession.ENNEMI,// possession
                NivVitesseTir,
                20, // niveau max de la vitesse de tir
                1,// vitesse de tir au niveau max
                NomArmeGenerateurEnnemi,
                InformationArmeGenerateurEnnemi)
        {
           _VaisseauPossesseur =VaisseauPossesseur;
        }


        protected override void Tir(double X, double Y, double Angle)
        {
        	// Example: owner NivPV 25, NivVitesse 3 and fire rate level 4 give a child with health
        	// 2, speed 5 and weapon power 2. An owner NivPV below 10 gives 0 here, and that is
        	// raised to 1 below.
        	int NivPVFils = _VaisseauPossesseur.NivPV/10;
        	int NivVitesseFils = _VaisseauPossesseur.NivVitesse+2;
        	int NivPuissanceFils = _NivVitesseTir/2;
        	
        	
        	// Each derived level has a minimum of 1, so a weak owner still spawns a valid ship.
        	if(NivPVFils == 0)NivPVFils++;
        	if(NivVitesseFils == 0)NivVitesseFils++;
        	if(NivPuissanceFils== 0)NivPuissanceFils++;
        
        	
        	CTrack t = new CTrack();
        	t.Add(new CMouvement(Angle,80));
        	t.Add(new CMouvementKamikaze());
        	
            CVaisseauEnnemi VaisseauFils = CVaisseauEnnemi.GetVaisseauEnnemi(NivPVFils, NivVitesseFils, t);
            
            // The child is pushed forward along the firing angle. The X offset uses cos times the
            // child's current CenterX, and the Y offset uses sin times its CenterY.
            double x = X+Math.Cos(Angle)*VaisseauFils.CenterX, y = Y+Math.Sin(Angle)*VaisseauFils.CenterY;
            VaisseauFils.SetCenter(x, y);
            // The child carries its own weapon from GetArme, at the derived power level and owned
            // by the enemy side.
            VaisseauFils.AddArme(GetArme(Possession.ENNEMI, NivPuissanceFils));
            CJeu.JeuEnCour.TabObj.AddObj(VaisseauFils);
        }
    }
}
