/*
 * Declares the Win32 GDI function CreateRoundRectRgn, which returns a region handle for a
 * rectangle with corners rounded by the given ellipse size.
 */
using System;
using System.Runtime.InteropServices;

namespace FennoRio.Class
{
    public class NativeMethod
    {
        [DllImport("Gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn
            (
                int nLeftRect,
                int nTopRect,
                int nRightRect,
                int nBottomRect,
                int nWidthEllipse,
                int nHeightEllipse
            );
    }
}
