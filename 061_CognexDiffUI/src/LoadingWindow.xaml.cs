/*
 * Splash window implementing ISplashScreen. AddMessage puts a status message into the busy
 * indicator on the window's own dispatcher thread, and LoadComplete shuts that dispatcher down.
 */
using System.Windows;

namespace Cognex.Diff.UI
{
    public partial class LoadingWindow : Window, ISplashScreen
    {
        public LoadingWindow()
        {
            InitializeComponent();
        }
        public void AddMessage(string message)
        {
            // Invoke blocks the caller until the dispatcher thread has set the message, so this
            // can be called from any thread.
            base.Dispatcher.Invoke(() =>
            {
                this.BusyBar.BusyContent = message;
            });
        }
        public void LoadComplete()
        {
            base.Dispatcher.InvokeShutdown();
        }
    }
}
