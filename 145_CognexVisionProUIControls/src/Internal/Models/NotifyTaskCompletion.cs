/*
 * Wraps a Task so that WPF bindings can observe its state. The constructor starts WatchTaskAsync,
 * which awaits the task without rethrowing and then calls the optional ContinueWith callback. It
 * then raises PropertyChanged for Status and the completion flags, plus the group that matches the
 * outcome: canceled, faulted with the exception and its message, or successful with Result. Every
 * property reads straight from the wrapped Task.
 */
using System;
using System.Threading.Tasks;
using System.ComponentModel;

namespace Cognex.VisionProUI.Controls.Internal.Models
{
    public sealed class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            Task = task;
            // If the task has already finished, WatchTaskAsync runs to its end inside this
            // constructor. That is before ContinueWith or any handler can be attached, so neither
            // is invoked.
            TaskCompletion = WatchTaskAsync(task);
        }

        private async Task WatchTaskAsync(Task task)
        {
            try
            {
                // A fault or cancellation is swallowed here because the outcome is read back from
                // the task's own properties below.
                await task;
            }
            catch
            {
            }

            // The callback runs before any notifications, on the context the await resumed on.
            if (ContinueWith != null)
            {
                ContinueWith(task);
            }

            // Copying the delegate once keeps all the notifications below going to the same set of
            // handlers.
            var propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }

            propertyChanged(this, new PropertyChangedEventArgs("Status"));
            propertyChanged(this, new PropertyChangedEventArgs("IsCompleted"));
            propertyChanged(this, new PropertyChangedEventArgs("IsNotCompleted"));
            // Canceled is checked before faulted, and only the properties whose values differ by
            // outcome are raised per branch.
            if (task.IsCanceled)
            {
                propertyChanged(this, new PropertyChangedEventArgs("IsCanceled"));
            }
            else if (task.IsFaulted)
            {
                propertyChanged(this, new PropertyChangedEventArgs("IsFaulted"));
                propertyChanged(this, new PropertyChangedEventArgs("Exception"));
                propertyChanged(this, new PropertyChangedEventArgs("InnerException"));
                propertyChanged(this, new PropertyChangedEventArgs("ErrorMessage"));
            }
            else
            {
                propertyChanged(this, new PropertyChangedEventArgs("IsSuccessfullyCompleted"));
                propertyChanged(this, new PropertyChangedEventArgs("Result"));
            }
        }

        public Task<TResult> Task { get; private set; }

        public Task TaskCompletion { get; private set; }

        public TResult Result
        {
            get
            {
                // Checking the status first means Result never blocks on an unfinished task and
                // never throws for a faulted or canceled one; it yields default instead.
                if (Task.Status != TaskStatus.RanToCompletion)
                    return default(TResult);
                return Task.Result;
            }
        }

        public TaskStatus Status
        {
            get { return Task.Status; }
        }

        public bool IsCompleted
        {
            get { return Task.IsCompleted; }
        }

        public bool IsNotCompleted
        {
            get { return !Task.IsCompleted; }
        }

        public bool IsSuccessfullyCompleted
        {
            get { return Task.Status == TaskStatus.RanToCompletion; }
        }

        public bool IsCanceled
        {
            get { return Task.IsCanceled; }
        }

        public bool IsFaulted
        {
            get { return Task.IsFaulted; }
        }

        public AggregateException Exception
        {
            get { return Task.Exception; }
        }

        public Exception InnerException
        {
            get
            {
                if (Exception != null)
                    return Exception.InnerException;

                return null;
            }
        }

        public string ErrorMessage
        {
            get
            {
                if (InnerException != null)
                    return InnerException.Message;

                return null;
            }
        }

        public Action<Task> ContinueWith { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
