// Stand-in for TwainLib (the TWAIN scanner library): this machine has no TWAIN source manager or
// scanner, so Select has no source to offer and says so. Scanning itself is done by scnTW.exe.
using System;
using System.Windows.Forms;

namespace TwainLib
{
    public class Twain
    {
        private IntPtr hwnd;

        public void Init(IntPtr hwndp)
        {
            hwnd = hwndp;
        }

        public void Select()
        {
            MessageBox.Show("선택할 수 있는 스캐너(TWAIN 장치)가 없습니다.", "확인");
        }
    }
}
