/*
 * Builds the opening level as a scripted sequence of actions that the CNiveau base receives
 * through Add, in the order the constructor calls it. The script inserts the friendly ship and
 * then the enemy ship, and plays dialogue with timed pauses. It waits for the enemy to be
 * destroyed, then runs a guided tutorial of the purchase menu. The tutorial steps go into one
 * CActionSuccessive, paired with the purchase window inside a CActionMultiple. Most steps show a
 * highlight rectangle, wait for a specific menu frame, selection or action, then remove the
 * highlight. The one branch, CActionChoix, calls back into ConditionInventaire to test whether the
 * player can already afford the standard weapon.
 */
namespace Jeu.Deroulement.Niveau
{
	using System;
	using System.Drawing;

	using Jeu.Deroulement;
	using Jeu.Objet;
	using Jeu.Objet.Vaisseau.Joueur;
	using Jeu.Objet.Vaisseau.Ennemi;
	using Jeu.Objet.Meteore;
	using Jeu.Deroulement.Action;
	using Jeu.Mouvement;
	using Jeu.Arme;
	using Jeu.Arme.PetitCalibre;
	using Jeu.Enum;
	using Jeu.Inventaire.Objet.Arme;

	/// <summary>
	/// The level has no state of its own beyond what it passes to CNiveau; all behaviour is the
	/// list of actions queued by the constructor.
	/// </summary>
	class CNiveau_Debut : CNiveau
	{
		/// <summary>
		/// Passed with Texte to the base constructor, which is the only place either constant is
		/// used in this class.
		/// </summary>
		private const string Titre = "Prélude";
		/// <summary>
		/// The {J1} token is left as literal text here, exactly as in the speaker labels and lines
		/// of dialogue below.
		/// </summary>
		private const string Texte = "Après une longue mission, {J1} et Max arrivent enfin à proximité de leur planète natale : La Terre!\n" +
                                     "Soudain seulement à quelques millions de kilomètres de leur objectif...";

		/// <summary>
		/// The whole script is assembled at construction time. CJeu.JeuEnCour and its player's ship
		/// are read while building it, so they must already exist when the level is created, or the
		/// casts and property reads below will fail.
		/// </summary>
		public CNiveau_Debut()
			: base(Titre, Texte)
		{
			//Variable
			CAction action;
			// Working variables that are reassigned and reused by several steps rather than kept
			// per step; only the object passed to Add at each point matters.
			CActionMultiple multiple;
			CActionSuccessive successive;
			CActionChoix choix;
			CActionAddIndicateurPosition ind;

            CVaisseauAmiJoueur vaisseauAmi;
            CTrack mouvement;
			CVaisseauEnnemi vaisseauEnnemi;
			CArme arme;

			//Creation d'un vaisseau ami
            vaisseauAmi = new CVaisseauAmiJoueur();
            // The reactor is read from the new ship so that it can be inserted together with the
            // ship in the same action.
            CObjet reacteur = vaisseauAmi.Reacteur;
			action = new CActionInsertionObjet(vaisseauAmi);
			((CActionInsertionObjet) action).ListeObj.Add(reacteur);
			// The friendly ship must be queued before any dialogue bubble that is anchored to
			// vaisseauAmi.
			this.Add(action);

			//Ouvre la fenêtre du titre de la mission, ici prélude
			this.Add(new CActionFenetreMission());

			// Pauses between steps are given in the same unit as every other wait in the script,
			// for example 1000 here and 500 in the tutorial.
			this.Add(new CActionAttente(1000));
			this.Add(new CActionBulleTexte("Max :", "{J1} mon ordinateur m'indique qu'un Objet Volant Non Identifié est en aproche...", vaisseauAmi));
            this.Add(new CActionBulleTexte("Max :", "Nos vaisseaux n'etant pas equipé d'arme actuellement, on va éviter le conflict en changeant notre trajectoire de vol.", vaisseauAmi));
			// Bubbles spoken by the player are anchored to the player's ship, which has to be cast
			// to CVaisseauJoueur for this overload.
			this.Add(new CActionBulleTexte("{J1} :", "Ok.", (CVaisseauJoueur) CJeu.JeuEnCour.Joueur.Vaisseau));
			this.Add(new CActionBulleTexte("Max :", "Merde l'Objet vient brutalement d'accéleré dans notre direction. La rencontre est inévitable!", vaisseauAmi));
			this.Add(new CActionBulleTexte("{J1} :", "Fait chier...", (CVaisseauJoueur)CJeu.JeuEnCour.Joueur.Vaisseau));
			this.Add(new CActionBulleTexte("Max :", "Le voila!", vaisseauAmi));
			this.Add(new CActionAttente(1000));

			//Creation d'un vaisseau Ennemi qui arrive en haut de l'ecran	
			mouvement = new CTrack();
			// The track is created empty and passed in first; its moves are added a few lines
			// later, after the ship already holds it.
			vaisseauEnnemi = new CVaisseauEnnemiEye(1, 6, mouvement);
			// The enemy carries 15 containers; once it is destroyed, the dialogue tells the player
			// to collect containers.
			vaisseauEnnemi.NbConteneur = 15;
			// Centred horizontally, for example x = 400 on a screen 800 wide, with Bottom = 0 so
			// the ship starts just above the top edge.
			vaisseauEnnemi.CenterX = CJeu.ScreenWidth / 2;
			vaisseauEnnemi.Bottom = 0;
			arme = new CArmeStandard(Possession.ENNEMI, 1);
			vaisseauEnnemi.AddArme(arme);
			// The moves sweep evenly about the starting x: +290, then −580 to reach −290, then
			// +580 to return to +290. CMouvementBoucle(2) follows them.
			mouvement.Add(new CMouvementBas(100));
			mouvement.Add(new CMouvementDroite(290));
			mouvement.Add(new CMouvementGauche(580));
			mouvement.Add(new CMouvementDroite(580));
			mouvement.Add(new CMouvementBoucle(2));
			// The enemy is inserted only after its weapon and full track are set up.
			this.Add(new CActionInsertionObjet(vaisseauEnnemi));

			//Vaisseau attaqu ami et joueur
			multiple = new CActionMultiple();
			// The warning bubble gets its own display time of 2000, so it does not hold back the
			// rest of the group.
			action = new CActionBulleTexte("Max :", "Attention!!! Esquive les balles de plasma!", vaisseauAmi);
            ((CActionBulleTexte)action).SetTpsAttente(2000);
			multiple.Add(action);
			// Waits 17000 in total (7000 + 10000). It is grouped with the warning bubble inside
			// the same CActionMultiple.
			multiple.Add(new CActionAttente(7000 + 10000));
			this.Add(multiple);
			// A large meteor enters from the left edge at mid-height, ScreenHeight/2, with angle
			// −π/6, which is −30 degrees.
			this.Add(new CActionInsertionObjet(new CMeteoreGros(0, CJeu.ScreenHeight/2, -Math.PI/6, 10)));

			// Blocks the script until this specific enemy instance is dead, so none of the
			// dialogue or the tutorial below starts while it is alive.
			this.Add(new CActionAttenteMortObjet(vaisseauEnnemi));

			//Nouveaux conteneur ajouté
			action = new CActionBulleTexte("Max :", "Attrape ces conteneurs! Ils renferment de nombreuse ressources!", vaisseauAmi);
			((CActionBulleTexte) action).SetTpsAttente(3000);
			// The bubble's 3000 display time is followed by a wait of the same length, leaving
			// time to collect containers.
			this.Add(action);
			this.Add(new CActionAttente(3000));
			this.Add(new CActionBulleTexte("Max :", "On a eu de la chance, sans cette metéorite...", vaisseauAmi));
			this.Add(new CActionBulleTexte("{J1} :", "...", (CVaisseauJoueur) (CJeu.JeuEnCour.Joueur.Vaisseau)));
			this.Add(new CActionBulleTexte("Max :", "Ce vaisseau inconu qui nous à attaqué, je ne comprend pas...", vaisseauAmi));
			this.Add(new CActionBulleTexte("{J1} :", "Essayons de contacter la Base pour en savoir plus.", (CVaisseauJoueur)(CJeu.JeuEnCour.Joueur.Vaisseau)));
			this.Add(new CActionBulleTexte("Max :", "Ouai, bonne idée.", vaisseauAmi));

			//Annonce de la Base
			this.Add(new CActionBulleTexte("Max :", "Allo la Base ici PX-756.", vaisseauAmi));
			// The repeated calls with one-second waits between them stage an unanswered radio call
			// before the Base replies.
			this.Add(new CActionAttente(1000));
			this.Add(new CActionBulleTexte("Max :", "...", vaisseauAmi));
			this.Add(new CActionAttente(1000));
			this.Add(new CActionBulleTexte("Max :", "Allo la Base ici PX-756.", vaisseauAmi));
			this.Add(new CActionAttente(1000));
			// The Base has no ship on screen, so its bubbles use a fixed TOP position instead of
			// an anchor object.
			this.Add(new CActionBulleTexte("La Base :", "Allo PX-756 ici la base terrestre! Nous vous avions completement oublié!", PositionBulleTexte.TOP));
			this.Add(new CActionBulleTexte("La Base :", "La Terre c'est fait attaquer par des extraterestres!", PositionBulleTexte.TOP));
			this.Add(new CActionBulleTexte("Max :", "Quoi?!", vaisseauAmi));
			this.Add(new CActionBulleTexte("La Base :", "Oui, ils sont arrivé de partout en meme temps nous n'avons rien pu faire!", PositionBulleTexte.TOP));
			this.Add(new CActionBulleTexte("La Base :", "Il faut que vous nous aidiez!", PositionBulleTexte.TOP));
			this.Add(new CActionBulleTexte("Max :", "Comment?", vaisseauAmi));
			this.Add(new CActionBulleTexte("La Base :", "D'apres nos radar vous etes encore tres eloigné de la Terre, essayez de vous armer et de vous raprocher de la Terre.", PositionBulleTexte.TOP));
			this.Add(new CActionBulleTexte("La Base :", "Nous allons concevoir un plan pendant ce temps.", PositionBulleTexte.TOP));
			this.Add(new CActionBulleTexte("Max :", "Ok on est partit.", vaisseauAmi));

			//Mode achat
			this.Add(new CActionBulleTexte("Max :", "{J1} tu sait comment utiliser les conteneurs pour t'armer?", vaisseauAmi));
			this.Add(new CActionBulleTexte("{J1} :", "Non (Pour l'instend je n'ais pas le choix).", (CVaisseauJoueur)(CJeu.JeuEnCour.Joueur.Vaisseau)));
			this.Add(new CActionBulleTexte("Max :", "Alors quand tu est en zone sure, comme maintenant, tu peut ouvrir le menu du plan du vaisseau.", vaisseauAmi));
			this.Add(new CActionAttente(500));
			// The purchase window and the tutorial sequence are grouped in one CActionMultiple, so
			// the guidance steps are tied to that window being open.
			multiple = new CActionMultiple();
			successive = new CActionSuccessive();
			multiple.Add(successive);
			multiple.Add(new CActionFenetreModeAchat());

			// successive is filled only after the group has been added to the level, so every step
			// from here to the end of the constructor belongs to the tutorial sequence and not
			// directly to the level.
			this.Add(multiple);
			//Menu
			successive.Add(new CActionAttente(500));
			// Tutorial bubbles use PositionBulleTexte.BOTTOM because no ship is anchored while the
			// purchase window is shown.
			successive.Add(new CActionBulleTexte("Max :", "Voila le plan de ton vaisseau.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Tu peut constater divers menu qui te permetront d'ameliorer ses caracteristiques.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Tout d'abord, regardons le menu de l'arme principale.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Clique sur le menu Arme principale.", PositionBulleTexte.BOTTOM));
			// Rectangle takes x, y, width, height, so this highlight spans x 436–572 and y 161–186
			// on the menu.
			ind = new CActionAddIndicateurPosition(new Rectangle(436, 161, 136, 25));
			successive.Add(ind);
			// Each highlight is removed only after the wait for the expected frame completes, so
			// it stays on screen until the player reaches that frame.
			successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.ARME_PRINCIPALE_SELECTION));
			successive.Add(new CActionDeleteIndicateurPosition(ind));


			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Tu peut constater qu'il n'y a aucune arme équiper pour l'instant.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Pour en equiper une (ou en changer) tu doit cliquer sur le nom de l'arme équipée ecrit en jaune.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Clique sur AUCUNE.", PositionBulleTexte.BOTTOM));
			// The same rectangle is used again at the next step because the same "AUCUNE" label
			// toggles between the selected and unselected weapon frames; a new indicator object is
			// still created each time.
			ind = new CActionAddIndicateurPosition(new Rectangle(218, 210, 95, 28));
			successive.Add(ind);
			successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Maintenant tu as la liste des armes disponible en stock dans ton vaisseau.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Tu en n'as actuelement aucune en stock, mais nous allons y remedier.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Clique sur AUCUNE une nouvelle fois pour annuler le changement d'arme.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(218, 210, 95, 28));
			successive.Add(ind);
			// Waiting for ARME_PRINCIPALE_SELECTION again means clicking "AUCUNE" a second time
			// returns to the earlier frame without changing the weapon.
			successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.ARME_PRINCIPALE_SELECTION));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Nous allons maintenant construire une arme, retournons au plan du vaisseau.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Pour ce faire clique sur la fleche retour en haut à gauche.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(18, 21, 40, 40));
			successive.Add(ind);
			successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.PLAN_VAISSEAU));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Clique maintenant sur chantier.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(68, 232, 74, 25));
			successive.Add(ind);
            successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.CHANTIER));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Tu peut voir ici la liste des ressources et des armes qui peuvent etre construite.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Dans notre cas ce qui nous interesse c'est de construire l'Arme standard.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Clique sur l'Arme standard.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(314, 150, 150, 15));
			successive.Add(ind);
            // Waits for an item selection in the menu rather than a frame change, so the player
            // has to pick the standard weapon itself.
            successive.Add(new CActionAttenteSelectionModeAchat(SelectionMenuAchat.ARME_STANDARD));
            successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			// Highlights are placed around informative bubbles here without any wait, so each one
			// is removed as soon as its bubble ends.
			ind = new CActionAddIndicateurPosition(new Rectangle(57, 422, 490, 47));
			successive.Add(ind);
			successive.Add(new CActionBulleTexte("Max :", "Tu peut voir en bas, une description de l'Arme standard.", PositionBulleTexte.BOTTOM));
            successive.Add(new CActionDeleteIndicateurPosition(ind));
			ind = new CActionAddIndicateurPosition(new Rectangle(58, 490, 490, 61));
			successive.Add(ind);
			successive.Add(new CActionBulleTexte("Max :", "Ainsi que les ressources necessaire à sa fabrication.", PositionBulleTexte.BOTTOM));
            successive.Add(new CActionDeleteIndicateurPosition(ind));
			successive.Add(new CActionBulleTexte("Max :", "Fait attention car l'interface ne permet pas de voir plus de deux ressources necessaire à la fabrication.", PositionBulleTexte.BOTTOM));
			// The 23×23 highlight at x 523–546 and y 525–548 marks the page arrow for the list of
			// required resources.
			ind = new CActionAddIndicateurPosition(new Rectangle(523, 525, 23, 23));
			successive.Add(ind);
			successive.Add(new CActionBulleTexte("Max :", "Si il y en a plus (comme dans notre cas) il y a une petite fleche qui indique qu'il y'a plusieur pages de ressource necessaire.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Tu peut les consulter en cliquant sur cette fleche.", PositionBulleTexte.BOTTOM));
            successive.Add(new CActionDeleteIndicateurPosition(ind));
			successive.Add(new CActionBulleTexte("Max :", "Nous avons donc besoin de 2 Diaments, 8 Métals et 4 Deuteriums pour produire l'Arme standard.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "J'ai donc une bonne et une mauvaise nouvelle à t'apprendre.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "La mauvaise : tu n'as aucune ressource en stock.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "La bonne : tu possede des conteneurs que nous avons récuperé sur le vaisseau de tout à l'heure!", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Ces conteneur peuvent contenir de nombreuse ressource, allons donc les ouvrir.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Pour les ouvrir il faut aller dans le menu Ressource. Tu peut y acceder par le plan du vaisseau, ou tout simplement en cliquant sur le racourci en au à droite R.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Va dans le menu Ressource.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(540, 21, 40, 40));
			successive.Add(ind);
            successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.RESSOURCE));
            successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Tu peut voir la liste des ressources et des armes que tu as en stock.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Pour l'instant, à par des conteneurs, tu n'en a aucunes. Ouvrons ces conteneurs.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Clique sur Conteneur.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(49, 152, 127, 15));
			successive.Add(ind);
            successive.Add(new CActionAttenteSelectionModeAchat(SelectionMenuAchat.CONTENEUR));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Tu peut voir en bas, une description des conteneurs ainsi que la liste des objet produit lors de la destruction d'un conteneur.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Pour ouvrire un conteneur, clique sur Detruire.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(445, 374, 116, 23));
			successive.Add(ind);
			// Waits for the destroy action to be triggered, which opens one container; the later
			// wait at 228 covers the rest.
			successive.Add(new CActionAttenteActionMenuAchat(ActionMenuAchat.DESTRUCTION));
            successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			// The large area, 233×159 starting at x 48 and y 164, frames the resources produced by
			// the opened container.
			ind = new CActionAddIndicateurPosition(new Rectangle(48, 164, 233, 159));
			successive.Add(ind);
			successive.Add(new CActionBulleTexte("Max :", "Tu peut voir que plusieurs ressources ont été produitent (sauf si le conteneur était vide).", PositionBulleTexte.BOTTOM));
            successive.Add(new CActionDeleteIndicateurPosition(ind));
			successive.Add(new CActionBulleTexte("Max :", "Detruit l'ensemble des caisses.", PositionBulleTexte.BOTTOM));
			// Continues only once every container has been destroyed, so the resource check below
			// sees the final stock.
			successive.Add(new CActionAttenteAllConteneurDetruit());


			successive.Add(new CActionBulleTexte("Max :", "Maintenant, va dans le menu chantier pour construire l'arme standard. Tu peut y acceder en utilisant le racourcie en au a droite C", PositionBulleTexte.BOTTOM));
			// Uses the same rectangle as the earlier highlight for the Resource shortcut.
			ind = new CActionAddIndicateurPosition(new Rectangle(540, 21, 40, 40));
			successive.Add(ind);
            successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.CHANTIER));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			// Holds the explanation for a player who is short of resources; it is filled after the
			// choice object is built, so it must be complete before the choice runs.
			CActionSuccessive successiveVrai = new CActionSuccessive();
			// ConditionInventaire is passed as a method, so it is evaluated when the choice is
			// reached, after all containers are opened, not while the script is being built.
			choix = new CActionChoix(ConditionInventaire, null, successiveVrai);
			successiveVrai.Add(new CActionBulleTexte("Max :", "Malgrés le fait que tu ai ouvert tout tes contenaires tu n'as pas assez de ressources pour construire l'Arme standard.", PositionBulleTexte.BOTTOM));
			successiveVrai.Add(new CActionBulleTexte("Max :", "Mais je vais te donner des ressources que j'ai gardé de mes precedentes missions.", PositionBulleTexte.BOTTOM));
			successiveVrai.Add(new CActionBulleTexte("Max :", "Attent une seconde et je te transfert ce qu'il te manque.", PositionBulleTexte.BOTTOM));
			//Transfert
			successiveVrai.Add(new CActionAttente(1500));
			// The choice sits between opening the Chantier frame and the Construire instruction,
			// so its outcome is decided before the player is told to build.
			successive.Add(choix);

			// This line is queued after the choice, so it is shown whichever branch the choice
			// takes.
			successive.Add(new CActionBulleTexte("Max :", "Voila tu as maintenant assez de ressources pour construire l'Arme standard.", PositionBulleTexte.BOTTOM));

			successive.Add(new CActionBulleTexte("Max :", "Clique sur Construire.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(445, 374, 116, 23));
			successive.Add(ind);
			// The highlight reuses the rectangle of the Detruire button, and the wait is for the
			// construction action.
			successive.Add(new CActionAttenteActionMenuAchat(ActionMenuAchat.CONSTRUCTION));
			successive.Add(new CActionDeleteIndicateurPosition(ind));
			successive.Add(new CActionAttente(500));

			successive.Add(new CActionBulleTexte("Max :", "Voila tu possede maintenant une arme.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Mais attention! L'arme n'est pas encore équipé!", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Pour l'équiper il faut retourner dans le menu de l'arme principale.", PositionBulleTexte.BOTTOM));
			// Unlike the earlier frame waits, no highlight is shown for this step or for the next
			// one.
			successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.ARME_PRINCIPALE_SELECTION));


			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Clique sur AUCUNE.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionAttenteFrameMenuAchat(FrameMenuAchat.ARME_PRINCIPALE_NON_SELECTION));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Selectionne l'Arme standard.", PositionBulleTexte.BOTTOM));
			ind = new CActionAddIndicateurPosition(new Rectangle(55, 274, 180, 20));
			successive.Add(ind);
			// Selecting the standard weapon in this frame is the step that equips it, which ends
			// the interactive part of the tutorial.
			successive.Add(new CActionAttenteSelectionModeAchat(SelectionMenuAchat.ARME_STANDARD));
			successive.Add(new CActionDeleteIndicateurPosition(ind));

			successive.Add(new CActionAttente(500));
			successive.Add(new CActionBulleTexte("Max :", "Et voila le travail tu as maintenant une arme!", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Sache que tu peut posseder trois armes en même temps et que tu peut construire plusieur type d'arme.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Il ne tien qu'a toi de choisir l'armement qui te plait.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Fait attention toute fois, car chaque arme a un type de calibre (petit ou gros).", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Seul l'arme principale supporte les armes de gros calibre.", PositionBulleTexte.BOTTOM));
			successive.Add(new CActionBulleTexte("Max :", "Le type de calibre est toujours precisé dans les informations de l'arme.", PositionBulleTexte.BOTTOM));
		}

		/// <summary>
		/// Returns true when the player's inventory already holds every resource needed to build
		/// the standard weapon, and false otherwise.
		/// </summary>
		public bool ConditionInventaire()
		{
			// A temporary inventory item is built only to read its construction requirements;
			// neither it nor its weapon is added anywhere.
			CObjetInventaireArmeStandard arm = new CObjetInventaireArmeStandard(new CArmeStandard(Possession.JOUEUR, 1));
			// Reads the current game's player inventory at call time, so the result reflects any
			// containers opened before the choice step runs.
			return CJeu.JeuEnCour.Joueur.Inventaire.ContientAssezListeObjet(arm.GetListObjPourConstruire());
		}
	}
}
