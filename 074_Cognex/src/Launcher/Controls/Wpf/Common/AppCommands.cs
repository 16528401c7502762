/*
 * Defines the app's shared routed commands, all built once in the static constructor before any
 * field is first read. Rename (F2) and Goto (Ctrl+G) take localized display text from resources,
 * while the two close commands have no text or gesture.
 */
using Cognex.Launcher.Controls.Wpf.Properties;
using System.Windows.Input;

namespace Cognex.Launcher.Controls.Wpf.Common
{
    public static class AppCommands
    {
        public static RoutedUICommand Rename;
        public static RoutedUICommand Goto;
        public static RoutedCommand CloseWithAcceptResult;
        public static RoutedCommand CloseWithRejectResult;

        static AppCommands()
        {
            Rename = new RoutedUICommand(Resources.Rename, "Rename", typeof(AppCommands), new InputGestureCollection() {new KeyGesture(Key.F2 ) });
            Goto = new RoutedUICommand(Resources.Goto, "Goto", typeof(AppCommands), new InputGestureCollection() { new KeyGesture(Key.G, ModifierKeys.Control) });
            // A plain RoutedCommand has no display text or default key, so views must bind it
            // explicitly.
            CloseWithAcceptResult = new RoutedCommand("CloseWithAcceptResult", typeof(AppCommands));
            CloseWithRejectResult = new RoutedCommand("CloseWithRejectResult", typeof(AppCommands));
        }
    }
}
