/*
 * Builds static tables of the resource items tied to each level of six upgradable stats. Each
 * table is an array indexed by level, and each slot holds a list of resource items with
 * quantities. Most sizes come from the player ship's caps, so Init needs
 * CJeu.JeuEnCour.Joueur.Vaisseau to exist first. Slot 0 stays empty in the tiered tables, while
 * the repair and energy-production tables hold one flat cost at every level.
 */
using System.Collections.Generic;
using Jeu.Inventaire.Objet.Ressource;

namespace Jeu
{
    class CRessourcePourConstruction
    {
        /// <summary>
        /// Slot i of each array lists the resource items for level i; a level with no Add keeps an
        /// empty list rather than null.
        /// </summary>
        public static List<CObjetInventaireRessource>[] Reacteur;
        public static List<CObjetInventaireRessource>[] Blindage;
        public static List<CObjetInventaireRessource>[] ReparerBlindage;
        public static List<CObjetInventaireRessource>[] Energie;
        public static List<CObjetInventaireRessource>[] ProductionEnergie;
        public static List<CObjetInventaireRessource>[] VitesseTir;

        /// <summary>
        /// Each step writes only its own table, so their order does not matter; rerunning Init
        /// replaces every table with fresh lists.
        /// </summary>
        public static void Init()
        {
            InitReacteur();
            InitBlindage();
            InitReparerBlindage();
            InitEnergie();
            InitProductionEnergie();
            InitVitesseTir();
        }

        protected static void InitReacteur()
        {
            // The writes below reach slot 3, so NivMaxVitesse must be at least 4; any slots from 4
            // up to the cap stay empty.
            Reacteur = new List<CObjetInventaireRessource>[CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxVitesse];
            for (int i = 0; i < Reacteur.Length; i++)
                Reacteur[i] = new List<CObjetInventaireRessource>();
            /*0*/

            Reacteur[1].Add(new CObjetInventaireMetal(2));
            Reacteur[1].Add(new CObjetInventaireDeuterium(4));

            Reacteur[2].Add(new CObjetInventaireSystemeRefroidissement(1));

            Reacteur[3].Add(new CObjetInventaireCatalyseurEnergie(1));
        }


        protected static void InitReparerBlindage()
        {
            // One slot longer than Blindage (NivMaxPV + 1), so every level from 0 to NivMaxPV has
            // an entry, each costing the same 2 metal.
            ReparerBlindage = new List<CObjetInventaireRessource>[CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxPV+1];
            for (int i = 0; i < ReparerBlindage.Length; i++)
            {
                ReparerBlindage[i] = new List<CObjetInventaireRessource>();
                ReparerBlindage[i].Add(new CObjetInventaireMetal(2));
            }
        }
        protected static void InitBlindage()
        {
            // The writes below reach slot 9, so NivMaxPV must be at least 10; with a cap of
            // exactly 10 the slots run 0..9 and slot 9 holds only the Maxium item.
            Blindage = new List<CObjetInventaireRessource>[CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxPV];
            for (int i = 0; i < Blindage.Length; i++)
                Blindage[i] = new List<CObjetInventaireRessource>();
            /*0*/

            Blindage[1].Add(new CObjetInventaireMetal(2));
            
            Blindage[2].Add(new CObjetInventaireMetal(4));

            Blindage[3].Add(new CObjetInventaireMetal(8));

            Blindage[4].Add(new CObjetInventaireDiament(1));

            Blindage[5].Add(new CObjetInventaireDiament(2));

            // From here some levels list two resource kinds, each as a separate item in the slot's
            // list.
            Blindage[6].Add(new CObjetInventaireDiament(3));
            Blindage[6].Add(new CObjetInventaireMetal(2));

            Blindage[7].Add(new CObjetInventaireDiament(4));
            Blindage[7].Add(new CObjetInventaireMetal(4));

            Blindage[8].Add(new CObjetInventaireDiament(5));
            Blindage[8].Add(new CObjetInventaireMetal(8));

            Blindage[9].Add(new CObjetInventaireMaxium(1));
        }

        protected static void InitProductionEnergie()
        {
            // Sized NivMaxEnergie + 1 like ReparerBlindage, with 10 deuterium at every level
            // including 0.
            ProductionEnergie = new List<CObjetInventaireRessource>[CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxEnergie+1];
            for (int i = 0; i < ProductionEnergie.Length; i++)
            {
                ProductionEnergie[i] = new List<CObjetInventaireRessource>();
                ProductionEnergie[i].Add(new CObjetInventaireDeuterium(10));
            }
        }
        protected static void InitEnergie()
        {
            // The writes below reach slot 9, so NivMaxEnergie must be at least 10.
            Energie = new List<CObjetInventaireRessource>[CJeu.JeuEnCour.Joueur.Vaisseau.NivMaxEnergie];
            for (int i = 0; i < Energie.Length; i++)
                Energie[i] = new List<CObjetInventaireRessource>();
            /*0*/

            Energie[1].Add(new CObjetInventaireBatterie(2));

            Energie[2].Add(new CObjetInventaireBatterie(4));

            Energie[3].Add(new CObjetInventaireBatterie(8));

            Energie[4].Add(new CObjetInventaireDiament(1));

            Energie[5].Add(new CObjetInventaireDiament(2));
            Energie[5].Add(new CObjetInventaireBatterie(4));

            Energie[6].Add(new CObjetInventaireDiament(3));
            Energie[6].Add(new CObjetInventaireBatterie(4));
            Energie[6].Add(new CObjetInventaireMetal(2));

            Energie[7].Add(new CObjetInventaireCatalyseurEnergie(1));

            Energie[8].Add(new CObjetInventaireDiament(5));
            Energie[8].Add(new CObjetInventaireMetal(8));

            Energie[9].Add(new CObjetInventaireMaxium(1));
        }

        protected static void InitVitesseTir()
        {
            // Sized from the highest fire-rate cap of the weapons (20), unlike the other tables,
            // which size themselves from the ship's caps; levels from 10 on cost nothing.
            VitesseTir = new List<CObjetInventaireRessource>[20];
            for (int i = 0; i < VitesseTir.Length; i++)
                VitesseTir[i] = new List<CObjetInventaireRessource>();
            /*0*/

            VitesseTir[1].Add(new CObjetInventaireMetal(1));

            VitesseTir[2].Add(new CObjetInventaireMetal(2));

            VitesseTir[3].Add(new CObjetInventaireMetal(4));

            VitesseTir[4].Add(new CObjetInventaireMetal(8));

            VitesseTir[5].Add(new CObjetInventaireSystemeRefroidissement(1));

            VitesseTir[6].Add(new CObjetInventaireDiament(2));
            VitesseTir[6].Add(new CObjetInventaireMetal(2));

            VitesseTir[7].Add(new CObjetInventaireCatalyseurEnergie(1));

            VitesseTir[8].Add(new CObjetInventaireDiament(4));
            VitesseTir[8].Add(new CObjetInventaireMetal(8));

            VitesseTir[9].Add(new CObjetInventaireMaxium(1));
        }
    }
}
