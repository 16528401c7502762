/*
 * A completion window for an AvalonEdit text area that the user cannot drag. Once the native
 * window handle exists, a hook on its message loop swallows the system move command, so the window
 * stays where the editor placed it.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows.Interop;

namespace Cognex.Designer.IDE.Controls.Internal
{
    public class ExpressionCompletionWindow : CompletionWindow
    {
        private const int WM_SYSCOMMAND = 0x0112;

        private const int SC_MOVE = 0xF010;

        public ExpressionCompletionWindow(TextArea textArea)
            : base(textArea)
        {
            SourceInitialized += OnSourceInitialized;
        }

        private void OnSourceInitialized(object sender, EventArgs e)
        {
            // The hook is attached here, not in the constructor, because the native handle and its
            // HwndSource only exist after SourceInitialized fires.
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(WndProc);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Windows uses the low four bits of the system command value internally, so wParam is
            // masked with 0xFFF0 before it is compared with SC_MOVE.
            if (msg == WM_SYSCOMMAND && (wParam.ToInt32() & 0xFFF0) == SC_MOVE)
            {
                // Marking the message handled stops default processing, which cancels the move;
                // all other messages pass through with handled left false.
                handled = true;
            }

            return IntPtr.Zero;
        }

    }
}
