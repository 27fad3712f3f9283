using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jeu.Affiche;
using Jeu.Deroulement;
using Jeu.Enum;
using Jeu.Objet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jeu.Tests
{
    /// <summary>
    /// A game started as CMain starts it (name Max, blue skin), played one pass of Boucle3 at a
    /// time with the keys of a command mask held.
    /// </summary>
    class CPartie : CLancementJeu, IDisposable
    {
        public CPartie(string Niveau)
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("MasquesCollision");
            CDeroulementJeu.NiveauDepart = Niveau;
            Console.SetIn(new StringReader("Max\n1\n"));
            InitJeu();
        }

        public CJeu Jeu
        {
            get { return _Jeu; }
        }

        public void Tour(Commande Cmd)
        {
            TourDeBoucle3((int)Cmd, 33);
        }

        public void Tours(int Nb, Commande Cmd = Commande.NO_COMMANDE)
        {
            for (int i = 0; i < Nb; i++)
                Tour(Cmd);
        }

        /// <summary>
        /// Passes until the condition holds, at most Max of them.
        /// </summary>
        public bool ToursJusqua(Func<bool> Condition, int Max = 3000, Commande Cmd = Commande.NO_COMMANDE)
        {
            for (int i = 0; i < Max && !Condition(); i++)
                Tour(Cmd);
            return Condition();
        }

        public void Ajoute(CObjet Obj, double CenterX, double CenterY)
        {
            Obj.SetCenter(CenterX, CenterY);
            _Jeu.TabObj.AddObj(Obj);
        }

        public int Compte(TypeObjet Type)
        {
            int n = 0;
            for (int i = 0; i < _Jeu.TabObj.NbObj; i++)
                if (_Jeu.TabObj.GetObj(i).ListeTypeObj.Contains(Type))
                    n++;
            return n;
        }

        /// <summary>
        /// A key pressed or released in the game's window.
        /// </summary>
        public static void Touche(Keys Touche, bool Appuyee)
        {
            typeof(Control).GetMethod(Appuyee ? "OnKeyDown" : "OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(CAffiche._MaForm, new object[] { new KeyEventArgs(Touche) });
        }

        /// <summary>
        /// A click in the game's window at this point of the screen.
        /// </summary>
        public static void Clique(int X, int Y)
        {
            Cursor.Position = new System.Drawing.Point(X, Y);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(CAffiche._MaForm, new object[] { EventArgs.Empty });
        }
    }
}
