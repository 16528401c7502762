/*
 * Makes the application's main window the owner of a given window, and can also have that window
 * start centered over it.
 */
using System.Collections.Concurrent;
using System.Windows;
using Xceed.Wpf.AvalonDock;
using Application = System.Windows.Application;

namespace WindowOwnership
{
    internal abstract class DialogWindowHelper
    {
        public static void SetOwnerAndCenter(Window e)
        {
            e.Owner = Application.Current.MainWindow;
            // CenterOwner depends on the Owner set on the line above.
            e.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public static void SetOwnerToMainWindow(Window e)
        {
            e.Owner = Application.Current.MainWindow;
        }
    }
}
