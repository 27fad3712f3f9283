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
            BackColor = Color.Black;
        }
    }
}
