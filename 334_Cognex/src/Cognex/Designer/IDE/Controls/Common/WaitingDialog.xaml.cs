/*
 * Shows a "please wait" window with a message while work runs and closes it when the work ends.
 * StartAction marshals to the UI dispatcher and shows the dialog through
 * WindowManager.ShowCenteredDialog. The window's Loaded handler then runs the stored action on a
 * pool thread, records any fault and closes the window, and the fault is rethrown once
 * ShowCenteredDialog returns. StartActionAsync instead awaits a given Task and closes the window
 * in a finally block.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Common
{
    public partial class WaitingDialog : Window, INotifyPropertyChanged
    {
        public WaitingDialog()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            // The action starts only after the window has loaded, so the message is on screen
            // before work begins.
            this.Loaded += CommandDialog_Loaded;
        }

        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private string message;
        private bool faulted;
        private Exception fault;
        private Action taskToExecute;

        private void OnPropertyChanged(String name)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion

        public string Message
        {
            get => message;
            set
            {
                message = value;
                // Raising the change notification lets bindings to Message update the shown text.
                OnPropertyChanged("Message");
            }
        }

        public bool Faulted { get => faulted; private set => faulted = value; }

        public Action TaskToExecute
        {
            get => taskToExecute;
            set => taskToExecute = value;
        }

        static public void StartAction(Action waitingAction, string actionString)
        {
            void la()
            {
                // Off the UI thread, la re-enters itself through the synchronous
                // Dispatcher.Invoke, so the window is created on the UI thread and the caller
                // still waits for the work to finish.
                if (!System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() => la()));
                    return;
                }
                ShowWaiting(waitingAction, actionString);
            }

            la();
        }

        static public async Task StartActionAsync(Task taskToExecute, string message)
        {
            WaitingDialog waitingDialog = new WaitingDialog
            {
                Message = message
            };
            // Not awaited: Task.Yield lets this method reach its own await on the task before the
            // dialog is shown.
            _ = ShowDialogAsync(waitingDialog);
            try
            {
                await taskToExecute;
            }
            finally
            {
                // Runs whether the task succeeds or throws, and any exception still reaches the
                // caller.
                waitingDialog.Close();
            }
        }

        static private async Task ShowDialogAsync(WaitingDialog waitingDialog)
        {
            await Task.Yield();
            WindowManager.ShowCenteredDialog(waitingDialog);
        }

        static private void ShowWaiting(Action waitingAction, string actionString)
        {
            WaitingDialog wd = new WaitingDialog
            {
                Message = actionString
            };
            wd.TaskToExecute = waitingAction;
            Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(wd);
            // Capture rethrows the stored AggregateException with its original stack trace kept.
            if (wd.Faulted && wd.fault != null)
            {
                ExceptionDispatchInfo.Capture(wd.fault).Throw();
            }
        }

        private void CommandDialog_Loaded(object sender, RoutedEventArgs e)
        {
            if (TaskToExecute == null) return;
            // The continuation runs whatever the action's outcome, so the window is closed on
            // success and on failure alike.
            Task.Factory.StartNew(() => TaskToExecute()).ContinueWith((d) =>
            {
                if (d.Status == System.Threading.Tasks.TaskStatus.Faulted)
                {
                    Faulted = true;
                    fault = d.Exception;
                }
                // The continuation may run on a pool thread, and Close must run on the window's
                // dispatcher.
                if (this.Dispatcher.CheckAccess()) this.Close();
                else this.Dispatcher.Invoke(() => this.Close());
                if (d.Status == System.Threading.Tasks.TaskStatus.Faulted)
                {
                    throw d.Exception;
                }
            });
        }
    }
}
