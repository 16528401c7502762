/*
 * Exported as the shared IWindowManager, this opens WPF windows owned by the main window handle,
 * either modelessly or as dialogs. For dialogs it returns the dialog result after putting keyboard
 * focus back where it was.
 */
using System.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Cognex.Designer.UI.Utils;
using Cognex.Explorer.Integration;

namespace Cognex.Designer.VisionPro.Shell.Editor.Exports
{
	[Export(typeof(IWindowManager))]
	[Shared]
	public class ShellWindowManager : IWindowManager
	{
		public void Show(Window window)
		{
			// The helper object is discarded at once; only its Owner assignment matters, which
			// ties the window's native owner to the main window.
			new WindowInteropHelper(window)
			{
				Owner = WindowUtils.MainWindowHandle
			};
			window.Show();
		}

		public void ShowCentered(Window window)
		{
			new WindowInteropHelper(window)
			{
				Owner = WindowUtils.MainWindowHandle
			};
			window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			window.Show();
		}

		public bool? ShowCenteredDialog(Window window)
		{
			// Taken before the dialog runs so that the same element gets focus again once the
			// dialog has closed.
			IInputElement focusedElement = Keyboard.FocusedElement;
			bool? result = WindowUtils.OpenCenteredDialog(window);
			Keyboard.Focus(focusedElement);
			return result;
		}

		public bool? ShowDialog(Window window)
		{
			IInputElement focusedElement = Keyboard.FocusedElement;
			bool? result = WindowUtils.OpenDialog(window, true);
			Keyboard.Focus(focusedElement);
			return result;
		}
	}
}
