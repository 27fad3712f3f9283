/*
 * Entry point: sets the console title, optionally takes the starting level from the first
 * argument, then initialises the game, runs its loop and disposes it. Any exception is printed
 * with its stack trace and rethrown.
 */
using System;
using System.Diagnostics;

namespace Jeu
{
    class CMain
    {
        static void Main(string[] args)
        {
            Console.Title = "Project 2008 le Jeu en mode solo";
            Console.WriteLine("Project 2008 \n");

            // The first argument names the level to start from.
            if (args.Length > 0)
                Deroulement.CDeroulementJeu.NiveauDepart = args[0];
            CLancementJeu lJeu = new CLancementJeu();

            try
            {
                lJeu.InitJeu();
                lJeu.Boucle3();
                lJeu.Dispose();
            }
            catch (Exception exp)
            {
                Console.WriteLine("Erreur : " + exp.Message);
                Console.WriteLine(exp.StackTrace);
                throw exp;
            }

            // Reached only when the loop and Dispose return without an exception; waits for Enter
            // before closing.
            Console.WriteLine("Appuyez sur une touche pour quitter.");
            Console.ReadLine();
        }
    }
}
