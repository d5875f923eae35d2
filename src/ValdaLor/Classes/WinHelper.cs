using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace ValdaLor.Classes
{
    public class WinHelper
    {
        [DllImport("user32.dll", EntryPoint = "MapWindowPoints", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int MapWindowPoints(
            IntPtr hWndFrom,    // handle to source window
            IntPtr hWndTo,      // handle to destination window
            [In, Out]
            ref Point pt,       // coordinate array
            int cPoints         // count of points in array
            );
    }
}
