namespace Cognex.Designer.Profiler.WPF
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Profiler.WPF.Properties;

    public partial class WaitingDialog : Window, INotifyPropertyChanged
    {
        private string message;
        private bool faulted;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets faulted state
        /// </summary>
        public bool Faulted
        {
            get
            {
                return this.faulted;
            }

            private set
            {
                this.faulted = value;
            }
        }

        /// <summary>
        /// Gets and sets a Text Message that is going to be shown in the dialogue window
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
                this.NotifyPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Property that holds the Action to be invoked in a different thread.
        /// </summary>
        public Action TaskToExecute { get; set; }

        /// <summary>
        /// Method that will launch a WaitingDialog (Spinner) and start waitingAction in a different thread.
        /// </summary>
        /// <param name="waitingAction"> The action to be executed after the spinner.</param>
        /// <param name="actionString"> The message to show in the dialog.</param>
        public static void StartAction(Action waitingAction, string actionString)
        {
            // The dialog must be created on the UI thread, so calls from other threads are
            // marshalled and block until the dialog closes.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                ShowDialog(waitingAction, actionString);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() => ShowDialog(waitingAction, actionString));
            }
        }

        private static void ShowDialog(Action action, string text)
        {
            var waitingDialog = new WaitingDialog();
            // The resource text is appended directly, so any spacing between the two parts must
            // come from the caller's text or the resource.
            waitingDialog.Message = text + Properties.Resources.PleaseWait;
            waitingDialog.TaskToExecute = action;
            WindowManager.ShowCenteredDialog(waitingDialog);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.TaskToExecute != null)
            {
                // The job runs off the UI thread so the dialog keeps rendering; the continuation
                // runs on a pool thread whatever the outcome.
                Task.Factory.StartNew(() => this.TaskToExecute()).ContinueWith(this.OnTaskCompleted);
            }
        }

        private void OnTaskCompleted(Task task)
        {
            // Close must run on the dialog's thread, so the continuation re-enters itself through
            // the dispatcher.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new Action(() => this.OnTaskCompleted(task)));
                return;
            }

            // Closes before rethrowing, so a failed job never leaves the modal dialog open.
            this.Close();
            if (task.Status == TaskStatus.Faulted)
            {
                this.Faulted = true;
                // The AggregateException is thrown from the dispatcher callback; it surfaces on
                // the UI thread, out of the dialog's modal loop.
                throw task.Exception;
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
