using System;
using Microsoft.DirectX;
using Jeu.Clavier;
using Jeu.GestionTexture;
using Jeu.Affiche;
using Jeu.Enum;
using System.Threading;

namespace Jeu
{
    /// <summary>
    /// Sets up the game and offers three loop styles: a busy loop (Boucle3), a timed update loop
    /// (Boucle2) and one handled entirely by the display (Boucle).
    /// </summary>
    class CLancementJeu
    {
        // === Objets du jeu
        protected CJeu _Jeu;
        // === Affichage
        protected CAffiche _Affiche;
        // === Sons
        protected CSons _Sons; //Gestion des Sons
        // === Clavier
        protected CClavier _Clavier;
        //Gestion du Thread ajouté
        protected static Thread myThread;
        /// <summary>
        /// This mutex is shared with the display loop, which receives it in ThreadLoop. Boucle2
        /// holds it while it reads input and updates the game.
        /// </summary>
        Mutex mutex = new Mutex();  //Instance d'un Mutex

        // === Constructeur / destructeur
        public CLancementJeu()
        {

        }

        ~CLancementJeu()
        {
        }
        public void InitJeu()
        {
            Console.WriteLine("Creation du jeu\n");

            Console.WriteLine("Initialisation de la partie...");
            Console.Write("Nom du joueur : ");
            string nom = Console.ReadLine();
            Console.Write("Skin du joueur (1 = Bleu, 2 = Vert): ");
            string skinJoueur = Console.ReadLine();
            int numJoueur = 0;
            // TryParse leaves 0 when the input is not a number, so the decrement below turns that
            // into -1.
            int.TryParse(skinJoueur, out numJoueur);
            numJoueur--;

            // Anything that ended up at -1 (empty input, non-numeric input or "0") falls back to
            // skin index 1. "1" gives 0 and "2" gives 1.
            if (numJoueur == -1)
                numJoueur = 1;

            Couleur c = (Couleur)numJoueur;


            try
            {
                //- Init le tableau des tailles en fonction de la résolution
                GestionTexture.CAllTexture.InitSize();

                //- Init les effects
                Affiche.CEffect.InitEffect();

                //- Init les rayons
                CRayon.InitRayon();

                _Jeu = new CJeu(new CJoueur(nom,c));


                //– On init ce qui concerne la construction des copies pour les faire apparaître
                CRessourcePourConstruction.Init();
                //- Init l'affichage
                _Affiche = new CAffiche(new Fenetre_Jeu());

                //- Init le clavier
                _Clavier = new CClavier();

                //- Init les sons
                _Sons = new CSons();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                // Releases the display, sound and keyboard before the exception goes back to the
                // caller.
                Dispose();
                throw e;
            }

            Console.WriteLine("La partie a été initialisée");
        }

        public void Dispose()
        {
            // Init may have stopped before some of these were made.
            if (_Affiche != null) _Affiche.Close();
            if (_Sons != null)
            {
                _Sons.StopDuSon();
                _Sons.Dispose();
            }
            if (_Clavier != null) _Clavier.Dispose();
        }

        /// <summary>
        /// Thread entry point. It runs the display loop with the shared mutex.
        /// </summary>
        public void ThreadLoop()
        {
            try
            {
                //- La boucle de jeu (Autonome)
                _Affiche.Boucle2(mutex);
                
                
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Dispose();
                throw e;
            }

        }

        public void Boucle3()
        {
            Console.WriteLine("La partie est en cours...");
            try
            {
                

                _Sons.LectureDuSon();

               
                //- On boucle tant que le jeu n'est pas terminé
                int tpsprec = 0;
                while (!_Jeu.IsGameOver)
                {

                    int tps = System.Environment.TickCount;
                    int deltatps = tps - tpsprec;

                    // This is integer division: a rate of 60 gives a 16 ms step. Earlier passes
                    // loop again at once, without sleeping.
                    if (1000 / CJeu.CstRafraichissement > deltatps)// trop tot ça ne sert à rien de recalculer
                    {
                        continue;
                    }
                    tpsprec = tps;

                    //- Boucle infinie AVEC CLAVIER
                    //- 1 - on recupere les commandes à appliquer au jeu
                    TourDeBoucle3(_Clavier.GetMasqueCommande(), deltatps);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Dispose();
                throw e;
            }

        }

        /// <summary>
        /// One pass of Boucle3 with the commands cmd, deltatps ms after the previous one.
        /// </summary>
        protected void TourDeBoucle3(int cmd, int deltatps)
        {
            CJeu.JeuEnCour.Cmd = cmd;

            //- on rafraichit les derouleur de jeu ( bas niveaux )
            CJeu.JeuEnCour.DeroulementJeu.Cmd((Commande)(cmd & (int)Commande.QUIT));

            //- On mets / retire le jeu de pause
            if ((cmd & (int)Commande.PAUSE) > 0)
                _Jeu.SetPause(!CJeu.JeuEnCour.IsInPause);

            //- 2 - on rafraichit les informations du jeu
            if (!_Jeu.IsInPause)
            {
                //- on rafraichit les derouleur de jeu ( bas niveaux )
                CJeu.JeuEnCour.DeroulementJeu.Cmd((Commande)(cmd & (int)Commande.VALIDATION));

                _Jeu.Joueur.EffectueCmd(cmd);

                _Jeu.RafraichissementJeu2();
            }

            //- 3 - affiche les sprites dans la fenetre
            _Affiche.ProcessNextFrame3(deltatps);
        }
        public void Boucle2()
        {
            Console.WriteLine("La partie est en cours...");
            try
            {
                _Sons.LectureDuSon();

                myThread = new Thread(new ThreadStart(this.ThreadLoop));
                myThread.Start();
                

                while (!_Jeu.IsGameOver)
                {
                    int debutBoucle = System.Environment.TickCount;
                    mutex.WaitOne();
                    int cmd = _Clavier.GetMasqueCommande();

                    //Essai de barrage d'exit
                    if ((cmd & (int)Commande.QUIT) > 0)
                    {
                        // Exit leaves the loop before the pause and update steps.
                        CJeu.JeuEnCour.QuitGame();
                        mutex.ReleaseMutex();
                        break;
                    }

                    //- On mets / retire le jeu de pause
                    if ((cmd & (int)Commande.PAUSE) > 0)
                        _Jeu.SetPause(!CJeu.JeuEnCour.IsInPause);
                    //- 2 - on rafraichit les informations du jeu
                    if (!_Jeu.IsInPause)
                    {
                        _Jeu.Joueur.EffectueCmd(cmd);
                        _Jeu.RafraichissementJeu2();
                    }

                    mutex.ReleaseMutex();



                    //- on recalcul le temps pour que le fps reste constant
                    int deltatemps = 1000 / CJeu.CstRafraichissement - (System.Environment.TickCount - debutBoucle);
                    if (deltatemps > 0)
                    {
                        Thread.Sleep(deltatemps); //- on bloque le thread pour que le gain de temps soit efficace
                    }

                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                Dispose();
                throw e;
            }
        }

        public void Boucle()
        {
            Console.WriteLine("La partie est en cours...");
            try
            {
                _Sons.LectureDuSon();

                // All frame work here is done by the display's own loop.
                _Affiche.Boucle();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                throw e;
            }

            Console.WriteLine("La partie est terminé...");
        }
    }
}
