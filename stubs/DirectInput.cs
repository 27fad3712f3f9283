// Stand-in for Managed DirectX (Microsoft.DirectX.DirectInput): the keyboard reports the keys held
// in the game window, read from the Form's key events.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.DirectX.DirectInput
{
    public enum Key
    {
        UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape, P, D, A, LeftControl, F1, Tab, Return, NumPad0
    }

    public enum DeviceDataFormat
    {
        Keyboard
    }

    public static class SystemGuid
    {
        public static readonly Guid Keyboard = new Guid("6f1d2b61-d5a0-11cf-bfc7-444553540000");
    }

    public class InputLostException : DirectXException
    {
    }

    public class Device : IDisposable
    {
        public Device(Guid DeviceGuid)
        {
        }

        public void SetDataFormat(DeviceDataFormat Format)
        {
        }

        public void Acquire()
        {
        }

        /// <summary>
        /// Unlike DirectInput, which reads the keyboard device, this gives the mapped keys that the
        /// game window's key events marked as held, cleared when the window loses focus. Nothing in
        /// this stub throws InputLostException.
        /// </summary>
        public Key[] GetPressedKeys()
        {
            return Clavier.GetTouches();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Keys held in the window that DirectDraw's SetCooperativeLevel was given.
    /// </summary>
    internal static class Clavier
    {
        private static readonly Dictionary<Keys, Key> _Correspondance = new Dictionary<Keys, Key>
        {
            { Keys.Up, Key.UpArrow }, { Keys.Down, Key.DownArrow }, { Keys.Left, Key.LeftArrow },
            { Keys.Right, Key.RightArrow }, { Keys.Space, Key.Space }, { Keys.Escape, Key.Escape },
            { Keys.P, Key.P }, { Keys.D, Key.D }, { Keys.A, Key.A }, { Keys.ControlKey, Key.LeftControl },
            { Keys.LControlKey, Key.LeftControl }, { Keys.F1, Key.F1 }, { Keys.Tab, Key.Tab },
            { Keys.Return, Key.Return }, { Keys.NumPad0, Key.NumPad0 }
        };
        private static readonly List<Key> _Touches = new List<Key>();
        private static Form _Form;

        public static void Ecoute(Form Form)
        {
            if (_Form == Form)
                return;
            _Form = Form;
            Form.KeyPreview = true;
            Form.PreviewKeyDown += delegate(object s, PreviewKeyDownEventArgs e) { e.IsInputKey = true; };
            Form.KeyDown += delegate(object s, KeyEventArgs e) { Change(e.KeyCode, true); e.Handled = true; };
            Form.KeyUp += delegate(object s, KeyEventArgs e) { Change(e.KeyCode, false); e.Handled = true; };
            Form.Deactivate += delegate { lock (_Touches) _Touches.Clear(); };
        }

        private static void Change(Keys Code, bool Appuyee)
        {
            Key k;
            if (!_Correspondance.TryGetValue(Code, out k))
                return;
            lock (_Touches)
            {
                _Touches.Remove(k);
                if (Appuyee)
                    _Touches.Add(k);
            }
        }

        public static Key[] GetTouches()
        {
            lock (_Touches)
                return _Touches.ToArray();
        }
    }
}
