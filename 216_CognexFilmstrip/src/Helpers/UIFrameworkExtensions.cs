/*
 * Visual-tree search plus helpers that run an action synchronously on a dispatcher's thread. They
 * run it inline when already on that thread or when there is no dispatcher, and otherwise block on
 * Dispatcher.Invoke. GetTopWindow relies on this to read window state from the UI thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cognex.Filmstrip.Helpers
{
    public static class UIFrameworkExtensions
    {
        /// <summary>
        /// Depth-first: each child is tested before its own subtree, and the first match wins;
        /// returns null if nothing matches.
        /// </summary>
        public static T GetDescendent<T>(this Visual parent) where T : Visual
        {
            T descendent = null;

            var nChildren = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < nChildren; i++)
            {
                var child = (Visual)VisualTreeHelper.GetChild(parent, i);

                descendent = child as T ?? GetDescendent<T>(child);
                if (descendent != null)
                    break;
            }

            return descendent;
        }

        // Do not use this version unless you can guarantee the shutdown sequence has not been initiated
        private static Window GetTopWindowUnsafe()
        {
            // Returns the first active window, otherwise MainWindow, which may itself be null.
            return Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ??
                   Application.Current.MainWindow;
        }

        public static Window GetTopWindow()
        {
            Window topWindow = null;
            // Window collections and IsActive have thread affinity, so they are read on the
            // application dispatcher.
            ExecuteOnUI(() => { topWindow = GetTopWindowUnsafe(); });
            return topWindow;
        }

        public static void ExecuteOnUI(Action actionToExecute)
        {
            var dispatcher = Application.Current.Dispatcher;

            if (dispatcher == null || dispatcher.CheckAccess())
            {
                actionToExecute();
            }
            else
            {
                dispatcher.Invoke(actionToExecute);
            }
        }

        public static void ExecuteOnControlsThread(DispatcherObject control, Action actionToExecute)
        {
            // A null control or dispatcher makes the action run inline on the caller's thread.
            if (control?.Dispatcher == null || control.Dispatcher.CheckAccess())
            {
                actionToExecute();
            }
            else
            {
                control.Dispatcher.Invoke(actionToExecute);
            }
        }
    }
}
