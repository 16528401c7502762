/*
 * Shows WPF windows for composition consumers, either modally through WindowUtils or modelessly.
 * Show gives the window the main window as its owner, while ShowCentered only positions it and
 * sets no owner.
 */
using System.Composition;
using System.Windows;
using System.Windows.Interop;
using Cognex.Designer.UI.Utils;
using Cognex.Explorer.Integration;

namespace Cognex.Designer.InSight.Shell
{
    [Export(typeof(IWindowManager))]
    [Shared]
    internal class ShellWindowManager : IWindowManager
    {
        public bool? ShowCenteredDialog(Window window) => WindowUtils.OpenCenteredDialog(window);

        public bool? ShowDialog(Window window) => WindowUtils.OpenDialog(window, true);

        public void Show(Window window)
        {
            var owner = new WindowInteropHelper(window);
            // The owner has to be set before Show so the window opens already owned by the main
            // window handle.
            owner.Owner = WindowUtils.MainWindowHandle;
            window.Show();
        }

        public void ShowCentered(Window window)
        {
            WindowUtils.SetWindowPosition(window);
            window.Show();
        }
    }
}
