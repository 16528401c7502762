using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.UI.Controls.RichTextBoxHelpers
{
    /// <summary>
    /// Word-break hook of a rich text box (the logic tool's formula box): the box's words and
    /// selections follow the identifier's tokens instead of white space.
    /// </summary>
    internal static class RichTextBoxExtensions
    {
        private const int EM_SETWORDBREAKPROC = 0x00D0;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, WordBreakDelegate lParam);

        /// <summary>
        /// Hands the box's window a word-break callback over the identifier and returns the callback; the
        /// caller keeps it, since only native code refers to it afterwards.
        /// </summary>
        public static WordBreakDelegate SetWordBreakProc(System.Windows.Forms.RichTextBox box, IWordBreakIdentifier identifier)
        {
            WordBreakDelegate callback = new WordBreakHandler(identifier).Delegate;
            SendMessage(box.Handle, EM_SETWORDBREAKPROC, IntPtr.Zero, callback);
            return callback;
        }
    }
}
