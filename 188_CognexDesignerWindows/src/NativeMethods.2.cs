/*
 * Declares the user32 GetLastInputInfo import and its LASTINPUTINFO struct, which the inactivity
 * monitor uses to read when the last keyboard or mouse input happened.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Designer.Windows
{
    internal class NativeMethods
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 cbSize;
            [MarshalAs(UnmanagedType.U4)]
            public UInt32 dwTime;
        }

        /// <summary>
        /// Callers set cbSize to the struct size first; on a false return the monitor reports zero
        /// idle time.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
    }
}
