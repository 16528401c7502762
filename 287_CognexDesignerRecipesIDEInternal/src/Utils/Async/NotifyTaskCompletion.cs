/*
 * Wraps a task so data bindings can observe its outcome. The constructor starts WatchTaskAsync,
 * which awaits the task and swallows any failure. It then runs the optional ContinueWith callback
 * and raises PropertyChanged for the status properties, plus the canceled, faulted or success
 * group that applies. The read-only properties read Task on every access and keep no state of
 * their own.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils.Async
{
    public sealed class NotifyTaskCompletion<TResult> : System.ComponentModel.INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            // If the task has already finished, the watch completes inside this constructor,
            // before ContinueWith or any handler can be attached, so neither fires and readers
            // just see the final values.
            TaskCompletion = WatchTaskAsync(task);
        }

        /// <summary>
        /// Watch the task for continuation or error.
        /// </summary>
        private async Task WatchTaskAsync(Task task)
        {
            // Failures are not rethrown here; they stay visible through IsFaulted, Exception and
            // ErrorMessage instead.
            try
            {
                await task;
            }
            catch
            {
                // ignored
            }

            // The callback runs even when nobody listens for PropertyChanged; if it throws, the
            // exception ends up in TaskCompletion and no change events are raised.
            if (ContinueWith != null)
            {
                ContinueWith(task);
            }

            // The handler is copied once so every event below goes to the same subscriber list.
            PropertyChangedEventHandler eventHandler = this.PropertyChanged;
            if (eventHandler == null)
            {
                return;
            }

            eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Status)));
            eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsCompleted)));
            eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsNotCompleted)));

            if (task.IsCanceled)
            {
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsCanceled)));
            }
            else if (task.IsFaulted)
            {
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsFaulted)));
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Exception)));
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(InnerException)));
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ErrorMessage)));
            }
            else
            {
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsSuccessfullyCompleted)));
                eventHandler(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(Result)));
            }
        }

        #region Propories

        public Task<TResult> Task { get; private set; }
        public Task TaskCompletion { get; private set; }
        public TResult Result
        {
            get
            {
                // Avoids the blocking or throwing of Task.Result: while running, canceled or
                // faulted this returns default(TResult), e.g. 0 for a Task<int>.
                return (Task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion) ? Task.Result : default(TResult);
            }
        }
        public System.Threading.Tasks.TaskStatus Status { get { return Task.Status; } }
        public Boolean IsCompleted { get { return Task.IsCompleted; } }
        public Boolean IsNotCompleted { get { return !Task.IsCompleted; } }
        public Boolean IsSuccessfullyCompleted
        {
            get
            {
                return Task.Status == System.Threading.Tasks.TaskStatus.RanToCompletion;
            }
        }
        public Boolean IsCanceled { get { return Task.IsCanceled; } }
        public Boolean IsFaulted { get { return Task.IsFaulted; } }
        public AggregateException Exception { get { return Task.Exception; } }
        public Exception InnerException
        {
            get
            {
                // Task.Exception is null unless the task faulted, so this and ErrorMessage are
                // null for running, canceled or successful tasks.
                return (Exception == null) ? null : Exception.InnerException;
            }
        }
        public string ErrorMessage
        {
            get
            {
                return (InnerException == null) ? null : InnerException.Message;
            }
        }
        public Action<Task> ContinueWith { get; set; }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
