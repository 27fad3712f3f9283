/*
 * Static state for a beam running from the player ship's centre to the first object affected, or
 * to the top centre of the screen when there is none. InitRayon sets the constants.
 * ActualiseFonction, called once per tick, advances the timer, fades the intensity up and down,
 * and recomputes the endpoints and the line Y = A*X + B. Collision, GetY and GetX all use the line
 * from the last update.
 */
namespace Jeu
{
    class CRayon
    {
        private static int _CoutEnergie;
        /// <summary>
        /// Milliseconds, matched to _TpsEcoule, which grows by CJeu.CstRafraichissement each tick.
        /// </summary>
        private static int _Duree;
        private static int _TpsEcoule;

        /// <summary>
        /// Beam intensity, rising toward 1 while the duration runs and falling back to 0 after it.
        /// </summary>
        private static double _pourcentage;

        //Pour le trace de la courbe
        private static int _XJ;
        /// <summary>
        /// _XJ, _YJ hold the player end of the line, and _XE, _YE the other end.
        /// </summary>
        private static int _YJ;
        private static int _XE;
        private static int _YE;
        /// <summary>
        /// Slope _A and intercept _B of the line through both ends, in screen coordinates.
        /// </summary>
        private static double _A;
        private static double _B;

        /// <summary>
        /// Half-width in pixels of the band around the line that Collision tests against.
        /// </summary>
        private static int _Amplitude; //Amplitude de la zone important la courbe 

        private static double _CstDegats;

        public static void InitRayon()
        {
            _CoutEnergie = 10;
            _Duree = 30*1000; // 30 sec
            _TpsEcoule = 0;
            _pourcentage = 0;
            _Amplitude = 10;
            // The 2d literal forces floating-point division. GetDegats multiplies this per-tick
            // value by the ship's NivEnergie.
            _CstDegats = (2d / CJeu.CstRafraichissement) ;
        }

        public static void ActualiseFonction()
        {
            _TpsEcoule+= CJeu.CstRafraichissement;

            // The intensity goes up by 0.05 per tick, so it reaches 1 after about 20 ticks.
            if ((_TpsEcoule < _Duree) && (_pourcentage < 1))
            {
                _pourcentage += 0.05;
            }
            else if (_TpsEcoule >= _Duree)
            {
                // Once the duration has passed, the intensity drops by 0.05 every tick.
                _pourcentage -= 0.05;
            }

            // After fading out, the ultimate is closed and both counters are reset, so the next
            // activation starts from zero.
            if ((_TpsEcoule >= _Duree) && (_pourcentage <= 0))
            {
                CJeu.JeuEnCour.CloseUltimate();
                _TpsEcoule = 0;
                _pourcentage = 0;
            }

            _XJ = (int) CJeu.JeuEnCour.Joueur.Vaisseau.X + CJeu.JeuEnCour.Joueur.Vaisseau.Width / 2;
            _YJ = (int) CJeu.JeuEnCour.Joueur.Vaisseau.Y + CJeu.JeuEnCour.Joueur.Vaisseau.Height / 2;

            Objet.CObjet o = CJeu.JeuEnCour.TabObj.GetFirstObjAffecterParRayon();
            if (o == null) //On met a haut du l'ecran
            {
                _XE = CJeu.ScreenWidth / 2;
                _YE = 0;                
            }
            else
            {
                _XE = (int)o.X + o.Width / 2;
                _YE = (int)o.Y + o.Height / 2;
            }
            // This prevents division by zero for a vertical beam. Shifting the player X by one
            // pixel gives a very steep but finite slope.
            if (_XE == _XJ)
                _XJ--;
            // Example: player (400, 500) and target (500, 300) give A = 200 / -100 = -2 and B =
            // 500 - (-2 * 400) = 1300.
            _A = ((double) (_YJ - _YE))/((double) (_XJ - _XE));
            _B = _YJ - _A * _XJ;
        }

        public static double GetDegats()
        {
            // Example: with refresh 20 ms and NivEnergie 3, the damage is 0.1 * 3 = 0.3 per call.
            return (_CstDegats) * CJeu.JeuEnCour.Joueur.Vaisseau.NivEnergie;
        }

        public static double Getpourcentage()
        {
            return _pourcentage;
        }

        public static int GetCoutEnergie()
        {
            return _CoutEnergie;
        }

        public static double GetA()
        {
            return _A;
        }

        public static int XJ
        {
            get { return _XJ; }
            set { _XJ = value; }
        }

        public static int XE
        {
            get { return _XE; }
            set { _XE = value; }
        }

        public static int YJ
        {
            get { return _YJ; }
            set { _YJ = value; }
        }

        public static int YE
        {
            get { return _YE; }
            set { _YE = value; }
        }

        public static int GetY(int X)
        {
            return (int)GetY((double) X);
        }

        public static int GetX(int Y)
        {
            return (int)GetX((double)Y);
        }

        public static double GetY(double X)
        {
               return _A * X + _B;
        }

        /// <summary>
        /// This inverts Y = A*X + B. Collision calls it only when |A| &gt; 1, so A is not zero
        /// there.
        /// </summary>
        public static double GetX(double Y)
        {
                return (1/_A) * (Y - _B);
        }

        /// <summary>
        /// Tests a rectangle at (X, Y) of size Width x Height. For shallow lines (|A| &lt;= 1) it
        /// first requires the rectangle to overlap the X span between the endpoints, then checks it
        /// against the line +/- _Amplitude in Y. Steep lines swap the roles of X and Y and use
        /// GetX.
        /// </summary>
        public static bool Collision(double X, double Y, int Width, int Height)
        {
            if ((_A >= -1) && (_A <= 1))
            {
                //X entre X joueur et X ennemi
                if (_XJ - _XE <= 0)
                {
                    // The player end is left of, or level with, the target end, so the valid span
                    // is [_XJ, _XE].
                    if ((X + Width < _XJ) || (X > _XE))
                        return false;
                }
                else
                {
                    if ((X + Width < _XE) || (X > _XJ))
                        return false;
                }
                if (_A > 0)
                {
                    // With A > 0 the line's Y grows to the right. A rectangle whose top is below
                    // the band at both edges misses. A rectangle whose bottom is above the band at
                    // its left edge, where the line is highest on screen, misses. Anything else
                    // touches.
                    if (Y > GetY(X) + _Amplitude)
                    {
                        if ((Y + Height > GetY(X + Width) + _Amplitude) &&
                           (Y + Height > GetY(X) + _Amplitude) && (Y > GetY(X + Width) + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                    else if (Y + Height < GetY(X) - _Amplitude)
                        return false;
                    else
                        return true;
                }
                else if (_A < 0)
                {
                    // With A < 0 the line is highest on screen at the rectangle's right edge, so
                    // the "above the band" test uses GetY(X + Width).
                    if (Y + Height > GetY(X) + _Amplitude)
                    {
                        if ((Y + Height > GetY(X + Width) + _Amplitude) &&
                            (Y + Height > GetY(X) + _Amplitude) && (Y > GetY(X) + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                    else if (Y + Height < GetY(X + Width) - _Amplitude)
                        return false;
                    else
                        return true;
                }
                else //pour les droites parallèles au axe des X
                {
                    // A horizontal line lies at Y = B. The rectangle touches when it overlaps [B -
                    // _Amplitude, B + _Amplitude].
                    if (_XJ - _XE > 0)
                    {
                        if ((Y + Height < _B - _Amplitude) || (Y > _B + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                    else
                    {
                        if ((Y + Height < _B - _Amplitude) || (Y > _B + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                }
            }
            else
            {
                //Y entre Y joueur et Y ennemi 
                if (_YJ - _YE <= 0)
                {
                    // The rectangle must overlap the Y span between the endpoints, whichever end
                    // is lower.
                    if ((Y + Height < _YJ) || (Y > _YE))
                        return false;
                }
                else
                {
                    if ((Y + Height < _YE) || (Y > _YJ))
                        return false;
                }
                // This is the same test as the shallow case with X and Y swapped, using GetX to
                // find the line's X at the rectangle's top and bottom.
                if (1/_A > 0)
                {
                    if (X > GetX(Y) + _Amplitude)
                    {
                        if ((X + Width > GetX(Y + Height) + _Amplitude) &&
                           (X + Width > GetX(Y) + _Amplitude) && (X > GetX(Y + Height) + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                    else if (X + Width < GetX(Y) - _Amplitude)
                        return false;
                    else
                        return true;
                }
                else if (1/_A < 0)
                {
                    if (X + Width > GetX(Y) + _Amplitude)
                    {
                        if ((X + Width > GetX(Y + Height) + _Amplitude) &&
                            (X + Width > GetX(Y) + _Amplitude) && (X > GetX(Y) + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                    else if (X + Width < GetX(Y + Height) - _Amplitude)
                        return false;
                    else
                        return true;
                }
                else //pour les droites parallèles au axe des Y
                {
                    if (_YJ - _XE > 0)
                    {
                        if ((X + Width < _B - _Amplitude) || (X > _B + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                    else
                    {
                        if ((X + Width < _B - _Amplitude) || (X > _B + _Amplitude))
                            return false;
                        else
                            return true;
                    }
                }
            }
        }
    }
}
