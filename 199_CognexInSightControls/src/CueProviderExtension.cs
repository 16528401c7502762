using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Class to provide Cue banner support for the TextBox
    /// </summary>
    public static class CueProviderExtension
    {
        // EM_SETCUEBANNER and EM_GETCUEBANNER are defined in WinUser.h
        // EM_SETCUEBANNER param WParam==0 and LParam is pWszCue
        // EM_GETCUEBANNER param WParam is pBuffer and LParam is the buffer size in characters
        private const Int32 EM_SETCUEBANNER = 0x1501;
        /// <summary>
        /// This message is sent with a StringBuilder that has its default capacity. Only what fits
        /// in that buffer can be read back.
        /// </summary>
        private const Int32 EM_GETCUEBANNER = 0x1502;

        /// <summary>
        /// Set the Cue text for the TextBox
        /// </summary>
        /// <param name="hWnd">
        /// A handle to the window whose text is to be set. If this parameter is NULL, the current window is used.
        /// </param>
        /// <param name="msg">
        /// The message to be sent.
        /// </param>
        /// <param name="wParam">
        /// Additional message-specific information.
        /// </param>
        /// <param name="lParam">
        /// Additional message-specific information.
        /// </param>
        /// <returns>
        /// The return value is the result of the message processing and depends on the message sent.
        /// </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(
            IntPtr hWnd,
            int msg,
            int wParam,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]string lParam
        );

        /// <summary>
        /// Set the Cue text for the TextBox
        /// </summary>
        /// <param name="hWnd">
        /// A handle to the window whose text is to be set. If this parameter is NULL, the current window is used.
        /// </param>
        /// <param name="msg">
        /// The message to be sent.
        /// </param>
        /// <param name="wParam">
        /// Additional message-specific information.
        /// </param>
        /// <param name="buffer">
        /// Receives the Cue text.
        /// </param>
        /// <returns>
        /// The return value is the result of the message processing and depends on the message sent.
        /// </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, int msg, int wParam, System.Text.StringBuilder buffer);

        /// <summary>
        /// Receives the Cue text into the buffer passed as WParam, with its size in characters as LParam.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hwnd, int msg, System.Text.StringBuilder buffer, IntPtr size);

        /// <summary>
        /// Sets the cue for the TextBox.
        /// </summary>
        /// <param name="textBox">
        /// The text box for which the cue is set.
        /// </param>
        /// <param name="cue">
        /// The cue to be set.
        /// </param>
        public static void SetCue(this TextBox textBox, string cue)
        {
            // Reading Handle forces the native edit control to be created if it does not exist
            // yet. The cue is lost if the handle is recreated later.
            SendMessage(textBox.Handle, EM_SETCUEBANNER, 0, cue);
        }

        /// <summary>
        /// Clears the TextBox cue.
        /// </summary>
        /// <param name="textBox">
        /// The text box for which the cue is to be cleared.
        /// </param>
        public static void ClearCue(this TextBox textBox)
        {
            // Sending an empty string removes the banner; there is no separate clear message.
            SendMessage(textBox.Handle, EM_SETCUEBANNER, 0, string.Empty);
        }

        /// <summary>
        /// Gets the cue for the specified TextBox.
        /// </summary>
        /// <param name="textBox">
        /// The TextBox for which the cue is to be returned.
        /// </param>
        /// <returns>
        /// A string with the cue.
        /// </returns>
        public static string GetCue(this TextBox textBox)
        {
            // The builder's default capacity is small, so a long cue may come back truncated.
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            SendMessage(textBox.Handle, EM_GETCUEBANNER, res, (IntPtr)res.Capacity);
            return res.ToString();
        }
    }
}
