/*
 * Draws a quit-confirmation window centred on a given point and turns mouse clicks into yes, no or
 * no action. The constructor converts the centre into a top-left origin and places both button
 * rectangles relative to it, so drawing and hit-testing use the same origin.
 */
using System;
using Jeu.GestionTexture;
using Microsoft.DirectX.DirectDraw;
using System.Drawing;

namespace Jeu.Affiche.FenetreQuitterConfirmation
{
    //Affiche la fenetre ou l'on demande a l'utilisateur si oui ou non il veut quitter
    class CAfficheFenetreQuitterConfirmation
    {
        private static CTexture _FondFenetre = CAllTexture.GetTexture(Enum.Texture.FENETRE_QUITTER_CONFIRMATION);

        private Rectangle _RectangleBoutonOui;
        private Rectangle _RectangleBoutonNon;

        private int _PosX, _PosY;

        //Position du centre de l'image
        //(X, Y)
        public CAfficheFenetreQuitterConfirmation(int PosX, int PosY)
        {
            // The stored position is the top-left corner. For example, a texture 400 pixels wide
            // with PosX 500 gives _PosX 300.
            _PosX = PosX - _FondFenetre.Width / 2;
            _PosY = PosY - _FondFenetre.Height / 2;

            // The offsets are pixels inside the window texture. The two 168x41 buttons sit side by
            // side and do not overlap (X 43–211 and 243–411), so the order of the checks in Click
            // does not matter.
            _RectangleBoutonOui = new Rectangle(43+_PosX, 145+_PosY, 168, 41);
            _RectangleBoutonNon = new Rectangle(243+_PosX, 145+_PosY, 168, 41);
        }

        public void DrawFenetreQuitterConfirmation(Microsoft.DirectX.DirectDraw.Surface surface)
        {
            Rectangle r = new Rectangle(_PosX, _PosY, _FondFenetre.Width, _FondFenetre.Height);
            surface.Draw(r, _FondFenetre.Surface, DrawFlags.KeySource | DrawFlags.DoNotWait);
        }

        //Verifie si le click se trouve sur un des boutons qui sont : oui, non
        public Enum.StatutFenetreQuitterConfirmation Click(Point p)
        {
            // Both bounds are inclusive. Rectangle.Right and Bottom are X+Width and Y+Height, so a
            // click one pixel past the drawn edge still counts.
            if ((_RectangleBoutonNon.Left <= p.X) && (_RectangleBoutonNon.Right >= p.X))
                if ((_RectangleBoutonNon.Top <= p.Y) && (_RectangleBoutonNon.Bottom >= p.Y))
                    return Enum.StatutFenetreQuitterConfirmation.NON;

            if ((_RectangleBoutonOui.Left <= p.X) && (_RectangleBoutonOui.Right >= p.X))
                if ((_RectangleBoutonOui.Top <= p.Y) && (_RectangleBoutonOui.Bottom >= p.Y))
                    return Enum.StatutFenetreQuitterConfirmation.OUI;

            // A click anywhere outside both buttons, including elsewhere on the window, returns
            // NO_ACTION.
            return Enum.StatutFenetreQuitterConfirmation.NO_ACTION;
        }
    }
}
