using System.Drawing;
using System.Windows.Forms;

namespace Jeu
{
    /// <summary>
    /// The game's window; CAffiche draws into it and reads its clicks.
    /// </summary>
    class Fenetre_Jeu : Form
    {
        public void InitializeComponent()
        {
            Text = "Project 2008";
            BackColor = Color.Black;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(0, 0);
            ClientSize = new Size(Affiche.CAffiche._screenWidth, Affiche.CAffiche._screenHeight);
        }
    }
}
