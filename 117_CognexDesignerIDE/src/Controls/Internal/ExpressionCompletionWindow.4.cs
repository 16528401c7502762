using System;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public class ExpressionCompletionWindow : CompletionWindow
	{
		public ExpressionCompletionWindow(TextArea textArea)
			: base(textArea)
		{
			// The hook needs a window handle, which exists only once SourceInitialized fires.
			SourceInitialized += Window_SourceInitialized;
		}

		private void Window_SourceInitialized(object sender, EventArgs e)
		{
			var hwnd = new System.Windows.Interop.WindowInteropHelper(this);
			var source = System.Windows.Interop.HwndSource.FromHwnd(hwnd.Handle);
			source.AddHook(new System.Windows.Interop.HwndSourceHook(HandleSysMenu));
		}

		private IntPtr HandleSysMenu(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParamPtr, ref bool handled)
		{
			if (msg == 0x112) // WM_SYSCOMMAND
			{
				// Check if the command is 0xF010 (SC_MOVE)
				int command = wParam.ToInt32() & 0xFFF0; // 0xFFF0 is the mask to get the system command
				if (command == 0xF010) // 0xF010 is SC_MOVE
				{
					// Only the move command is swallowed; every other message passes on unhandled.
					handled = true; // Set handled to true to indicate that the message was handled
				}
			}
			return IntPtr.Zero;
		}

	}
}
