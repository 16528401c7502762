/*
 * Shows progress while a caller-supplied ExecuteAction runs on a background task, started when the
 * window raises Loaded. Progress reports go through ReportProgress, which moves onto the UI
 * thread, updates the bound properties and calls Close once the value reaches ProgressMax. When
 * the task ends, its continuation sets isClosing, closes the window and rethrows any failure on
 * the UI thread. Until isClosing is set, the closing handler cancels every close request.
 * ExecuteAction is read when Loaded fires, so it must be assigned before the window is shown.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;

namespace Cognex.Designer.Database.IDE.Windows
{
    internal partial class UpdateTableProgressWindow : INotifyPropertyChanged
    {
        private bool loadedHandlerAttached;
        private bool isClosing;
        private int progressMax;
        private string progressMessage;
        private int progressValue;

        public UpdateTableProgressWindow()
        {
            // The default maximum of 100 lets callers report percentages without setting
            // ProgressMax.
            progressMax = 100;
            progressMessage = String.Empty;
            InitializeComponent();
            AttachLoadedHandler();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int ProgressMax
        {
            get => progressMax;
            set
            {
                progressMax = value;
                RaisePropertyChanged("ProgressMax");
            }
        }

        public String ProgressMessage
        {
            get => progressMessage;
            set
            {
                progressMessage = value;
                RaisePropertyChanged("ProgressMessage");
            }
        }

        public int ProgressValue
        {
            get => progressValue;
            set
            {
                progressValue = value;
                RaisePropertyChanged("ProgressValue");
            }
        }

        public void ReportProgress(String message, int progress)
        {
            if (!Dispatcher.CheckAccess())
            {
                // Invoke is synchronous, so a worker calling this waits until the UI has applied
                // the update.
                Dispatcher.Invoke(() => ReportProgress(message, progress));
                return;
            }

            ProgressMessage = message;
            ProgressValue = progress;

            // With the default maximum, a report of 100 or more triggers Close.
            if (ProgressValue >= ProgressMax)
            {
                Close();
            }
        }

        /// <summary>
        /// Hands out ReportProgress as a delegate, so worker code can report without a reference to
        /// the window.
        /// </summary>
        public Action<String, int> ReportProgress() => ReportProgress;

        private void RaisePropertyChanged(String propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void AttachLoadedHandler()
        {
            // Guarding against a second subscription keeps the action from being started twice on
            // one load.
            if (loadedHandlerAttached)
            {
                return;
            }

            loadedHandlerAttached = true;
            Loaded += UpdateProgressWindow_OnLoaded;
        }

        private void UpdateProgressWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // ExecuteAction runs as a task. The continuation runs however that task ends and
            // closes the window on the UI thread, where any failure of the task is then rethrown.
            Task.Factory.StartNew(ExecuteAction).ContinueWith(task =>
            {
                // Must be set before Close runs, or the closing handler would cancel the close.
                isClosing = true;

                if (!Dispatcher.CheckAccess())
                {
                    // The continuation normally runs on a pool thread, so the close is queued to
                    // the dispatcher.
                    Dispatcher.BeginInvoke(new Action(() => CloseAndRethrow(task)));
                    return;
                }

                CloseAndRethrow(task);
            });
        }

        private void CloseAndRethrow(Task task)
        {
            this.Close();
            if (task.IsFaulted)
            {
                // GetBaseException unwraps the AggregateException, and ExceptionDispatchInfo
                // rethrows it with its original stack trace.
                ExceptionDispatchInfo.Capture(task.Exception.GetBaseException()).Throw();
            }
        }

        public Action ExecuteAction;

        private void UpdateProgressWindow_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isClosing)
            {
                return;
            }

            // Cancels closes that do not come from the task's completion.
            e.Cancel = true;
        }
    }
}
