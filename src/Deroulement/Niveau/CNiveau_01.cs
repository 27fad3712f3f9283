/*
 * Scripts the first level as an ordered queue of actions. After the mission window, a
 * CArmeStandardAvecViseur Eye ship appears and must die. Then sixteen single-level Eye ships enter
 * from the right two seconds apart, with an extra five-level Eye after the ninth. A Destroyer with
 * CArmeTeteChercheuse follows, then the purchase window. Each CActionAttenteMortObjet(this)
 * collects the ships inserted before it at the moment it is added.
 */
using System;
using Jeu.Deroulement.Action;
using Jeu.Objet.Vaisseau.Ennemi;
using Jeu.Objet;

using Jeu.Mouvement;
using Jeu.Arme;

namespace Jeu.Deroulement.Niveau
{
    class CNiveau_01:CNiveau
    {
        private const String Titre = "C’est la guerre !";
        private const String Texte =
                    "Suite à cette agression {J1} apprend, que la Terre est prise en otage par un peuple extraterrestre suicidaire.\n"
                    + "Tous les Terriens sont bloqués sur Terre et ne peuvent se défendre...\n"
                    + "{J1} est leur dernier espoir. Il décide donc de prendre les choses en main...\n\n"
                    + "MISSION : Se rapprocher de la Terre pour agir.";

        public CNiveau_01() :
            base(Titre,Texte)
        {
            Add(new CActionFenetreMission());
            Add(new CActionAttente(3000));
            CTrack track = new CTrack();
            track.Add(new CMouvementBas(80));
            track.Add(new CMouvementStop());
            CVaisseauEnnemi vaisseau = new CVaisseauEnnemiEye(5, 3, track);
            // Starts with its bottom edge at y = 0, centred horizontally; the track moves it down
            // 80 then stops it.
            vaisseau.Bottom = 0;
            vaisseau.CenterX = CJeu.ScreenWidth / 2;
            CArme arme = new Jeu.Arme.PetitCalibre.CArmeStandardAvecViseur(Jeu.Enum.Possession.ENNEMI, 1);
            vaisseau.AddArme(arme);
            Add(new CActionInsertionObjet(vaisseau));
            // Built here, so it watches only the one ship inserted so far.
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(2000));
            for (int i = 0; i < 16; i++)
            {
                track = new CTrack();
                track.Add(new CMouvementGaucheBas(250));
                track.Add(new CMouvementGauche(150));
                track.Add(new CMouvementBoucle(0, 1));
                CVaisseauEnnemi vaiss = new CVaisseauEnnemiEye(1, 6, track);
                vaiss.Bottom = 0;
                // Left at ScreenWidth puts each ship at the right edge, from where its track sends
                // it left and down.
                vaiss.Left = CJeu.ScreenWidth;
                CArme ar = new Jeu.Arme.PetitCalibre.CArmeStandard(Jeu.Enum.Possession.ENNEMI, 1);
                vaiss.AddArme(ar);
                Add(new CActionInsertionObjet(vaiss));
                Add(new CActionAttente(2000));

                // Within i = 0..15, (i + 1) % 9 == 0 holds only for i = 8, so one extra Eye with 5
                // PV levels follows the ninth small ship, with no pause of its own.
                if ((i + 1) % 9 == 0)
                {
                    track = new CTrack();
                    track.Add(new CMouvementBas(80));
                    track.Add(new CMouvementStop());
                    CVaisseauEnnemi vais = new CVaisseauEnnemiEye(5, 3, track);
                    vais.Bottom = 0;
                    vais.CenterX = CJeu.ScreenWidth / 2;
                    CArme ar2 = new Jeu.Arme.PetitCalibre.CArmeStandardAvecViseur(Jeu.Enum.Possession.ENNEMI, 1);
                    vais.AddArme(ar2);
                    Add(new CActionInsertionObjet(vais));
                }

            }
            // Collects every insertion queued so far: the first ship, all sixteen small ones and
            // the extra one. Ships already removed are dropped on the first pass.
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(2000));
            track = new CTrack();
            track.Add(new CMouvementBas(80));
            track.Add(new CMouvementStop());
            CVaisseauEnnemi vaissp = new CVaisseauEnnemiDestroyer(5, 3, track);
            vaissp.Bottom = 0;
            vaissp.CenterX = CJeu.ScreenWidth / 2;
            arme = new Jeu.Arme.PetitCalibre.CArmeTeteChercheuse(Jeu.Enum.Possession.ENNEMI, 1);
            vaissp.AddArme(arme);
            Add(new CActionInsertionObjet(vaissp));
            // Same collection plus the Destroyer, so the purchase window waits for every ship of
            // the level.
            Add(new CActionAttenteMortObjet(this));
            Add(new CActionAttente(3000));
            Add(new CActionFenetreModeAchat());
        }
    }
}
