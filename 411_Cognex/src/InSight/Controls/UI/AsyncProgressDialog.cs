using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Extensions;


namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Provides methods to show a progress dialog on the UI thread which stays open and updates its status
    /// until a specified task completes. After the task completes, the dialog is closed and the ShowDialog
    /// method returns. The task can report progress information by using a progress reporter. The progress
    /// reporter provides a progress percentage and a message. The message is displayed to the end user. To
    /// report progress information, take a callback that would normally have no inputs to specify a Task, or
    /// returns a Task, and instead take an IProgress<Tuple<Int32,String>> that gets passed.
    /// </summary>
    public static class AsyncProgressDialog
    {
        #region Public methods

        /// <summary>
        /// Displays a modal progress dialog on the UI thread while the given task comletes.
        /// </summary>
        public static bool ShowDialog(string title, Task task, AsyncProgressDialogOptions options = null)
        {
            // The progress reporter is ignored because the task already exists.
            return ShowDialog(title, _ => task, options);
        }

        /// <summary>
        /// Displays a modal progress dialog on the UI thread while the given callback's Task completes.
        /// </summary>
        public static bool ShowDialog(string title, Func<Task> action, AsyncProgressDialogOptions options = null)
        {
            return ShowDialog(title, _ => action(), options);
        }

        /// <summary>
        /// Displays a modal progress dialog on the UI thread while the given callback's Task completes.
        /// </summary>
        public static bool ShowDialog(string title, AsyncDialogCallback action, AsyncProgressDialogOptions options = null)
        {
            // Defaults give an immediate, non-cancellable dialog with the waiting bar.
            options = options ?? new AsyncProgressDialogOptions();
            var dialog = new AsyncProgressDialogForm(options.Style, options.CancellationSource);
            var cancelled = false;
            try
            {
                var task = action(dialog.ProgressReporter);
                // Short-circuiting on a zero delay avoids blocking the UI thread at all;
                // exceptions from a quick task propagate from this wait.
                bool wasQuick = options.InitialDelay != default(TimeSpan) &&
                                task.WaitAndPropagateExceptions(options.InitialDelay);
                if (!wasQuick)
                {
                    if (options.Message != null)
                    {
                        // The initial message is only reported when the dialog will actually be
                        // shown.
                        dialog.ProgressReporter.Report(new Tuple<int, string>(0, options.Message));
                    }

                    dialog.Text = title;
                    dialog.ShowDialogWhileTaskIsRunning(task);
                }
            }
            catch (TaskCanceledException)
            {
                // Only cancellation exceptions are swallowed; any other failure escapes after the
                // dialog is disposed.
                cancelled = true;
            }
            catch (OperationCanceledException)
            {
                cancelled = true;
            }
            finally
            {
                dialog.Dispose();
            }

            // A cancelled source counts as cancellation even when the task finished normally, e.g.
            // when it ignored the token.
            var wasCancelled = options.CancellationSource != null && options.CancellationSource.IsCancellationRequested;

            // True only when neither a cancellation exception was caught nor the source was
            // cancelled.
            return !cancelled && !wasCancelled;
        }

        #endregion
    }
}
