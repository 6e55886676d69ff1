using System;
using System.Windows.Forms;

namespace GalteNo
{
    /// <summary>
    /// 키보드 후킹: reports every key pressed or released in the program's windows, through the
    /// application's message loop. The control key is reported as LControlKey or RControlKey.
    /// </summary>
    public class KeyboardHook : IMessageFilter
    {
        public delegate void LocalKeyEventHandler(Keys key, bool Shift, bool Ctrl, bool Alt);

        public event LocalKeyEventHandler KeyDown;
        public event LocalKeyEventHandler KeyUp;

        const int WM_KEYDOWN = 0x100;
        const int WM_KEYUP = 0x101;
        const int WM_SYSKEYDOWN = 0x104;
        const int WM_SYSKEYUP = 0x105;

        public KeyboardHook(bool global)
        {
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            LocalKeyEventHandler handler;
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) handler = KeyDown;
            else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP) handler = KeyUp;
            else return false;

            Keys key = (Keys)(m.WParam.ToInt64() & 0xFFFF);
            // Bit 24 of lParam marks the right-hand key of a pair.
            bool right = (m.LParam.ToInt64() & 0x1000000) != 0;
            if (key == Keys.ControlKey) key = right ? Keys.RControlKey : Keys.LControlKey;
            else if (key == Keys.ShiftKey) key = right ? Keys.RShiftKey : Keys.LShiftKey;

            Keys mod = Control.ModifierKeys;
            if (handler != null)
                handler(key, (mod & Keys.Shift) != 0, (mod & Keys.Control) != 0, (mod & Keys.Alt) != 0);
            return false;
        }
    }
}
