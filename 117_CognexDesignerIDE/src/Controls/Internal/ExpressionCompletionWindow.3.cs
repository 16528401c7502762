/*
 * A completion popup for an AvalonEdit text area that widens to fit its content, takes its styles
 * from resources and sets an automation id. Once its native window exists, it hooks the window
 * messages to block one particular message.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public class ExpressionCompletionWindow : CompletionWindow
	{
		public ExpressionCompletionWindow(TextArea textArea)
			: base(textArea)
		{
			base.SizeToContent = SizeToContent.Width;
			base.MinWidth = 370.0;
			// A missing resource gives null, so the default style stays.
			base.Style = TryFindResource("Cognex.ExpressionCompletionWindow") as Style;
			base.CompletionList.ListBox.Style = TryFindResource("Cognex.ExpressionCompletionWindow.ListBox") as Style;
			base.CompletionList.ListBox.ItemContainerStyle = TryFindResource("Cognex.ExpressionCompletionWindow.ListBoxItemStyle") as Style;
			AutomationProperties.SetAutomationId(this, "Cognex.ExpressionCompletionWindow");
			// The handle exists only after SourceInitialized.
			base.SourceInitialized += delegate
			{
				HwndSource hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
				hwndSource.AddHook(delegate (IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
				{
					// The low four bits of wParam are masked off before comparing. Setting handled
					// stops default processing of the matching message.
					if (msg == 274 && (wParam.ToInt32() & 0xFFF0) == 61456)
					{
						handled = true;
					}
					return IntPtr.Zero;
				});
			};
		}
	}
}
