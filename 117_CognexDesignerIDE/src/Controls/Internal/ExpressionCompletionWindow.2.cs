/*
 * Completion window that hooks its own Win32 message loop once its native handle exists and
 * swallows the keyboard request for the system menu, leaving every other message to normal
 * processing.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows;
using System.Windows.Interop;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Customized completion window for the MonitorExpression.
    /// </summary>
    public class ExpressionCompletionWindow : CompletionWindow
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_KEYMENU = 0xF100;

        public ExpressionCompletionWindow(TextArea textArea) : base(textArea)
        {
            // The hook is added here rather than in the constructor because the window handle only
            // exists once the source is initialized.
            SourceInitialized += ExpressionCompletionWindow_SourceInitialized;
        }

        private void ExpressionCompletionWindow_SourceInitialized(object sender, EventArgs e)
        {
            // Hide the window menu when Alt+Space is pressed.
            WindowInteropHelper wih = new WindowInteropHelper(this);
            var source = HwndSource.FromHwnd(wih.Handle);
            source.AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Windows uses the low four bits of the command value internally, so they are masked
            // off before comparing.
            if ((msg == WM_SYSCOMMAND) && ((wParam.ToInt32() & 0xFFF0) == SC_KEYMENU))
            {
                // Marking the message handled stops the default system-menu processing, and the
                // return value is then used as the message result.
                handled = true;
            }

            return IntPtr.Zero;
        }
    }
}
