using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// Helpers around the running WPF application and its dispatcher.
    /// </summary>
    public static class WpfApplication
    {
        /// <summary>True while the code runs inside a XAML designer.</summary>
        public static bool IsInDesignMode()
        {
            return DesignerProperties.GetIsInDesignMode(new DependencyObject());
        }

        /// <summary>
        /// Processes the dispatcher's pending work down to background priority before returning.
        /// </summary>
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(f =>
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }), frame);
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Called off the application's dispatcher thread, queues the action there and returns true;
        /// on that thread (or with no application) returns false, and the caller goes on itself.
        /// </summary>
        public static bool TryBeginInvokeOnDispatcher(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.HasShutdownStarted || dispatcher.CheckAccess())
            {
                return false;
            }

            dispatcher.BeginInvoke(action);
            return true;
        }

        /// <summary>Runs the action on the dispatcher's thread and waits for it.</summary>
        public static void RunOnThread(Dispatcher dispatcher, Action action)
        {
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                dispatcher.Invoke(action);
            }
        }
    }
}
