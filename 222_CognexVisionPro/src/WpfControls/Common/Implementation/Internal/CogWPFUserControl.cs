/*
 * Base user control that runs a one-time cleanup when the control unloads, when its dispatcher
 * begins shutdown, when the Windows Forms thread exits, or when Destroy is called. Cleanup
 * unsubscribes all three handlers and then calls the virtual OnParentWindowClosed, which
 * subclasses override to release their resources. The generic subclass exposes the DataContext as
 * a typed view model.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    public class CogWPFUserControl : UserControl
    {
        private bool mCleanUpCalled;

        public CogWPFUserControl()
        {
            this.Unloaded += this.CogWPFUserControlUnloaded;
            this.Dispatcher.ShutdownStarted += this.DispatcherShutdownStarted;
            System.Windows.Forms.Application.ThreadExit += this.ApplicationThreadExit;
        }

        public void Destroy()
        {
            this.CleanUp();
        }

        /// <summary>
        /// Runs at most once, on the dispatcher's thread, after the event handlers are detached.
        /// </summary>
        protected virtual void OnParentWindowClosed()
        {
        }

        private void ApplicationThreadExit(object sender, EventArgs e)
        {
            this.CleanUp();
        }

        private void DispatcherShutdownStarted(object sender, EventArgs e)
        {
            this.CleanUp();
        }

        private void CogWPFUserControlUnloaded(object sender, RoutedEventArgs e)
        {
            this.CleanUp();
        }

        private void CleanUp()
        {
            if (this.mCleanUpCalled)
                return;
            // A call from any other thread does nothing and leaves the flag unset, so a later call
            // on the dispatcher's thread still performs the cleanup.
            if (ReferenceEquals(this.Dispatcher.Thread, Thread.CurrentThread))
            {
                this.mCleanUpCalled = true;
                this.Unloaded -= this.CogWPFUserControlUnloaded;
                this.Dispatcher.ShutdownStarted -= this.DispatcherShutdownStarted;
                System.Windows.Forms.Application.ThreadExit -= this.ApplicationThreadExit;
                this.OnParentWindowClosed();
            }
        }
    }
    public class CogWPFUserControl<TViewModel> : CogWPFUserControl, IView<TViewModel> where TViewModel : NotificationObject
    {
        public new TViewModel ViewModel
        {
            // Returns null when DataContext is unset or holds another type.
            get => this.DataContext as TViewModel;
            set => this.DataContext = value;
        }
    }
}
