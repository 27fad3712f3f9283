/*
 * Reads the keyboard through DirectInput and turns the pressed keys into an integer bit mask of
 * Commande flags. GetMasqueCommande is meant to be polled and calls ProcessInput. Movement, shoot,
 * D, left Control and NumPad0 are reported on every poll while held. Escape, P and Return are
 * reported only once per press, through a lock list that is cleared when the key is released. F1
 * and Tab count only outside purchase mode. If the device is lost, the poll re-acquires it and
 * returns an empty mask.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.DirectX;
using Microsoft.DirectX.DirectInput;

namespace Jeu.Clavier
{
	/// <summary>
	/// Description of CClavier.
	/// </summary>
	class CClavier
	{
        /// <summary>
        /// Holds the once-per-press commands that have been reported and whose key is still down. A
        /// command is added on its first report and removed once its key is released.
        /// </summary>
        private List<Enum.Commande> _ListeCommandeLock;
        /// <summary>
        /// Static countdown shared by all instances. Each poll lowers _tpsRestant by 33 while it is
        /// positive, and nothing here resets it. Example: starting at 250, it reaches 19 after
        /// seven polls and -14 on the eighth, then stays there.
        /// </summary>
        public static int _tpsAttente = 250;
        public static int _tpsRestant = _tpsAttente;

        private Device _inputDevice = null;
        public CClavier()
       {
            // The device is created, given the keyboard format and acquired here, before any poll.
            _inputDevice = new Device(SystemGuid.Keyboard);
            _inputDevice.SetDataFormat(DeviceDataFormat.Keyboard);
            _inputDevice.Acquire();
            _ListeCommandeLock = new List<Enum.Commande>();
            Console.WriteLine("DirectInput initialisé");
        }
		
		/// <summary>
		/// Frees the DirectInput device. Polling after this is not expected.
		/// </summary>
		public void Dispose()
        {
            _inputDevice.Dispose();
        }
		
		
		public int GetMasqueCommande() { return ProcessInput();}
		
		
		
		private bool IsCommandeLock(Enum.Commande cmd){ return _ListeCommandeLock.Contains(cmd); }
		/// <summary>
		/// A command is added only when it is not already locked, so the list holds at most one
		/// entry per command. Removing a command that is not there has no effect.
		/// </summary>
		private void SetLockCommande(Enum.Commande cmd){_ListeCommandeLock.Add(cmd);}
		private void SetDeLockCommande(Enum.Commande cmd){_ListeCommandeLock.Remove(cmd);}
		
		
        private int ProcessInput()
        {
        	ArrayList al = new ArrayList();
        	int masque = 0;
        	
            // Without a device, every poll returns an empty mask.
            if (_inputDevice == null)	return (masque);
            try
            {
                foreach (Key aKey in _inputDevice.GetPressedKeys())
                {
                    al.Add(aKey);
                }
            }
            catch (DirectXException)
            {
                while (true)
                {
                    System.Windows.Forms.Application.DoEvents();
                    try
                    {
                        _inputDevice.Acquire();
                    }
                    catch (InputLostException)
                    {
                        continue;
                    }
                    break;
                }
                return (masque);
            }
            
            
            if (al.Contains(Key.DownArrow))
                masque |= (int)Enum.Commande.MOVE_DOWN;
            
            if (al.Contains(Key.UpArrow))
                masque |= (int)Enum.Commande.MOVE_UP;
            
            if (al.Contains(Key.LeftArrow))
                masque |= (int)Enum.Commande.MOVE_LEFT;
            
            if (al.Contains(Key.RightArrow))
                masque |= (int)Enum.Commande.MOVE_RIGHT;
            
            if (al.Contains(Key.Space))
                masque |= (int)Enum.Commande.SHOOT;
            
            
            
            // Once-per-press example: if Escape is held for three polls, QUIT appears only in the
            // first mask. The lock clears on the first poll where Escape is up.
            if (al.Contains(Key.Escape))
            {
            	if(!IsCommandeLock(Enum.Commande.QUIT))
            	{
                	masque |= (int)Enum.Commande.QUIT;
                	SetLockCommande(Enum.Commande.QUIT);
            	}
            }
            else
            {
            	SetDeLockCommande(Enum.Commande.QUIT);
            }
            
            
            if (al.Contains(Key.P))
            {
            	if(!IsCommandeLock(Enum.Commande.PAUSE))
            	{
                	masque |= (int)Enum.Commande.PAUSE;
                	SetLockCommande(Enum.Commande.PAUSE);
            	}
            }
            else
            {
            	SetDeLockCommande(Enum.Commande.PAUSE);
            }
            
            
            
            if (al.Contains(Key.Return))
            {
            	if(!IsCommandeLock(Enum.Commande.VALIDATION))
            	{
                	masque |= (int)Enum.Commande.VALIDATION;
                	SetLockCommande(Enum.Commande.VALIDATION);
            	}
            }
            else
            {
            	SetDeLockCommande(Enum.Commande.VALIDATION);
            }
            
            
            
            
            
            if (al.Contains(Key.D))
                masque |= (int)Enum.Commande.DIEU;
            
            
            
            
            // ULTIMATE is set here in every game state, including purchase mode.
            if (al.Contains(Key.LeftControl))
                masque |= (int)Enum.Commande.ULTIMATE;
            
            if (al.Contains(Key.NumPad0))
                masque |= (int)Enum.Commande.ACHAT_0;
            
            
            // Reads the current game's state from CJeu.JeuEnCour. Outside purchase mode, F1 and
            // Tab add their display commands.
            if (CJeu.JeuEnCour.StatutJeu != Enum.StatutDeroulementJeu.MODE_ACHAT)
            {
	            if (al.Contains(Key.LeftControl))
	                masque |= (int)Enum.Commande.ULTIMATE;
	            
	            if (al.Contains(Key.F1))
	                masque |= (int)Enum.Commande.AFFICHE_ACHAT;
	            
	            if (al.Contains(Key.Tab))
	                masque |= (int)Enum.Commande.AFFICHE;
            }
            
            
            if(_tpsRestant >0)
            	_tpsRestant -= 33;
            
            return (masque);
        }
        
    }
}
