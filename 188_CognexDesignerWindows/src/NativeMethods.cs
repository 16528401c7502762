/*
 * Declares user32's GetLastInputInfo and its struct. Callers set cbSize to the struct's size
 * before the call, and dwTime returns the tick of the last input.
 */
using System.Runtime.InteropServices;

namespace Cognex.Designer.Windows
{
    internal class NativeMethods
    {
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref NativeMethods.LASTINPUTINFO plii);

        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
    }
}
