using System;
using System.Annotations;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.Extensions;
using Cognex.Mvvm;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Implements a status for an operation.  This is a data context that can be stored in a View model.
    /// This notifies binding clients that the view is waiting for an operation occurs.  A from of this 
    /// implementation is described as follows:
    /// Status HasNoOperationsPending;
    ///
    /// OnStartLongOperation()
    /// {
    ///     using(Status.ScopedStatus("Wait For a Long time"))
    ///     {
    ///         Task LongTask = DoSomethingThatTakesALongTime();
    ///         Status.Enqueue(LongTask);
    ///         
    ///     }
    ///     
    ///     
    /// }
    /// 
    /// Property "HasNoOperationsPending" will turn false once the long task is running
    /// until it is complete.
    /// </summary>
    public sealed class ViewModelOperationStatus : BasePropertyChanged
    {
        /// <summary>
        /// Indicates the number of pending operations
        /// </summary>
        private int _pendingCount;

        /// <summary>
        /// Instance of a using statement that will dequeue an operation when returning from a
        /// using statement.  An instance of this field can be stored and passed around
        /// instead of creating this instance once when ScopedStatus is called.
        /// </summary>
        private readonly UsingStatement _dequeueUsingStatement;

        /// <summary>
        /// Mutex used to lock enqueue / dequeue operations
        /// </summary>
        private readonly Object _lock = new object();

        /// <summary>
        /// View Model Operation Observers.  These objects are stored as weak references to ensure
        /// the observer objects do not outlive their expected life
        /// </summary>
        private readonly List<WeakReference<IViewModelOperationStatusObserver>> _observers
            = new List<WeakReference<IViewModelOperationStatusObserver>>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ViewModelOperationStatus()
        {
            // One shared disposable is created per status object, so ScopedStatus allocates
            // nothing per call, and every disposal runs Dequeue on this same instance.
            this._dequeueUsingStatement = new UsingStatement(this.Dequeue);
        }

        /// <summary>
        /// Indicates the View Model Operation Status is currently tracking at least one
        /// operation in progress
        /// </summary>
        public bool HasOperationsPending => this._pendingCount > 0;

        /// <summary>
        /// Indicates the View Model Operation Status is not currently tracking anything.
        /// </summary>
        public bool HasNoOperationsPending => !this.HasOperationsPending;

        /// <summary>
        /// Indicates the status description.  This provides a human readable status of
        /// the current operation,(e.g. perhaps the last operation status)
        /// </summary>
        public String StatusDescription { get; set; }


        /// <summary>
        /// Add the operation status observer
        /// </summary>
        /// <param name="observer">the observer</param>
        public void AddObserver(IViewModelOperationStatusObserver observer)
        {
            lock (this._observers)
            {
                // Only a weak reference is kept, so an observer that is never removed can still be
                // collected; adding the same observer twice makes it get notified twice.
                this._observers.Add(new WeakReference<IViewModelOperationStatusObserver>(observer));
            }
        }

        /// <summary>
        /// Allows the implementation to remove an observer
        /// </summary>
        /// <param name="observerToRemove"></param>
        public void RemoveObserver(IViewModelOperationStatusObserver observerToRemove)
        {
            lock (this._observers)
            {
                // Besides the requested observer, this also drops every entry whose target has
                // already been collected.
                this._observers.RemoveAll(weak => weak.GetValueOrDefault(null) == null
                                                  || weak.GetValueOrDefault(null) == observerToRemove);
            }
        }

        /// <summary>
        /// Increments the pending operation count indicating a task was started to resolve an
        /// operation.  When the pending count transitions to '0', this is assumed that the last
        /// pending operation has been resolved.
        /// </summary>
        /// <param name="description"></param>
        public void IncrementPendingCount([CanBeNull] String description)
        {
            // Observers are told only when the busy state flipped or a new description was set; a
            // second nested increment with no description stays silent.
            if (this.EnqueueWithoutTask(description))
            {
                this.OnOperationsChanged();
            }
        }


        /// <summary>
        /// Decrements the pending operation count.  If the pending count ever transitions to 0,
        /// this indicates the last pending operation has been resolved.
        /// </summary>
        public void DecrementPendingCount()
        {
            // There is no guard against going below zero; an extra call leaves the count negative,
            // and HasOperationsPending then stays false until enough increments bring it back
            // above zero.
            this.Dequeue();
        }

        /// <summary>
        /// Implement a scoped operation status.   Increments the pending operations, and returns
        /// a disposable object that will automatically decrement the pending operations when it
        /// is disposed.  
        /// 
        /// Use:
        /// using (OperaitonStatus.ScopeStatus(...))
        /// {
        ///    // Status Has Operations
        /// }
        /// // Status has No Operations
        /// </summary>
        /// <param name="description">Describes the state of the pending status if there are
        /// pending operations.
        /// </param>
        /// <returns>Disposable object for automatic status release</returns>
        public IDisposable ScopedStatus(String description = null)
        {
            this.IncrementPendingCount(description);
            // Each returned scope must be disposed exactly once, since every disposal decrements
            // the same count.
            return this._dequeueUsingStatement;
        }

        /// <summary>
        /// This method increments the operation pending count, and decrements the pending count
        /// upon input task resolution
        /// </summary>
        /// <param name="task">The task that will resolve an operation.  When this task is resolved,
        /// the operation status is decremented</param>
        /// <param name="description"></param>
        public void Enqueue(Task task, String description = null)
        {
            // A finished task is not counted at all, so no observer sees a busy flicker and its
            // description is never shown.
            if (task.IsCompleted) return; // Already resolved

            bool didChange;
            lock (this._lock)
            {
                // Checked again under the lock, so the count is not raised for a task that
                // finished between the first check and taking the lock.
                if (task.IsCompleted) return; // Somehow already resolved, IE there is a race condition.

                // The continuation is attached before the count rises. If the task finishes right
                // away, Dequeue can run on another thread but blocks on the lock until the
                // increment below is done, so the count never dips below zero.
                task.ContinueWith(this.Dequeue);
                
                // The lock is taken again inside; Monitor locks are re-entrant, so this does not
                // deadlock.
                didChange = this.EnqueueWithoutTask(description);
            }

            if (didChange)
            {
                // Observers are notified outside _lock, so a callback that reads or changes the
                // status cannot deadlock against a continuation that is dequeuing.
                this.OnOperationsChanged();
            }
        }

        /// <summary>
        /// Internal method for enqueuing a task.  The method assumes the calling code resolves
        /// the other half of the enqueue task which is signalling that the operation is complete.
        /// </summary>
        /// <param name="description"></param>
        /// <returns>True if the pending status or the description changed</returns>
        private bool EnqueueWithoutTask(String description)
        {
            bool beforeIsBusy, afterIsBusy, didChange = false;
            lock (this._lock)
            {
                beforeIsBusy = this.HasOperationsPending;
                this._pendingCount++;
                if (description != null)
                {
                    // The most recent non-null description wins, even while older operations are
                    // still pending; a null description keeps the current text.
                    this.StatusDescription = description;
                    didChange = true;
                }

                afterIsBusy = this.HasOperationsPending;
            }

            // Example: count 0 to 1 with no description makes afterIsBusy differ from
            // beforeIsBusy, so this returns true. Count 1 to 2 with no description returns false.
            didChange = didChange || (afterIsBusy != beforeIsBusy);
            return didChange;
        }

        /// <summary>
        /// Callback for completed enqueued tasks 
        /// </summary>
        /// <param name="resolvedTask"></param>
        private void Dequeue(Task resolvedTask)
        {
            // This overload matches the ContinueWith callback signature. It runs whether the task
            // completed, faulted or was cancelled, so every enqueued task is always decremented.
            this.Dequeue();
        }

        /// <summary>
        /// This method decrements number of operations pending, and fires an operation changed
        /// event if the Operation pending status changes from true to false, or from false
        /// to true.
        /// </summary>
        private void Dequeue()
        {
            bool beforeIsBusy, afterIsBusy;
            bool didChange = false;
            lock (this._lock)
            {
                beforeIsBusy = this.HasOperationsPending;
                // Example: two tracked tasks give a count of 2. The first to finish brings it to 1
                // with no event, and the second brings it to 0, which clears the text and
                // notifies.
                this._pendingCount--;
                afterIsBusy = this.HasOperationsPending;
              
                // This holds whenever the count is zero or below, so after an unmatched decrement,
                // every further decrement clears the description again and notifies again.
                if (!this.HasOperationsPending)
                {
                    this.StatusDescription = null;
                    didChange = true;
                }
            }

            if (afterIsBusy != beforeIsBusy || didChange)
            {
                this.OnOperationsChanged();
            }
        }

        /// <summary>
        /// Notifies trackers that the operation status has changed.
        /// </summary>
        private void OnOperationsChanged()
        {
            // Observers are called while the list lock is held. A callback that adds or removes an
            // observer on another thread would block, while one on this same thread would change
            // the list during the foreach and throw.
            lock (this._observers)
            {
                foreach (WeakReference<IViewModelOperationStatusObserver> weak in this._observers)
                {
                    IViewModelOperationStatusObserver observer = weak.GetValueOrDefault(null);
                    observer?.NotifyChanged(this);
                }

                // Entries for collected observers are pruned after every notification, so the list
                // does not grow with dead references.
                this._observers.RemoveAll(w => w.GetValueOrDefault(null) == null);
            }
        }
    }

    /// <summary>
    /// Extensions to allow tasks to be tracked with an operation status
    /// </summary>
    public static class ViewModelOperationStatusTaskExtensions
    {
        /// <summary>
        /// Indicates view model operation is waiting for this task to complete
        /// </summary>
        /// <param name="task">Task to wait for to complete</param>
        /// <param name="status">The status object to associate with this task</param>
        /// <returns>The resulting task</returns>
        public static Task WithStatus(this Task task, ViewModelOperationStatus status)
        {
            // The same task is returned, so the call can be chained or awaited inline, e.g. await
            // LoadAsync().WithStatus(status).
            status.Enqueue(task);
            return task;
        }

        /// <summary>
        /// Indicates view model operation is waiting for this task to complete
        /// </summary>
        /// <param name="task">Task to wait for to complete</param>
        /// <param name="status">The status object to associate with this task</param>
        /// <param name="textDescription">Text to display for the status of this task model
        /// for the duration of this task</param>
        /// <returns>The resulting task</returns>
        public static Task WithStatus(this Task task, ViewModelOperationStatus status, String textDescription)
        {
            status.Enqueue(task, textDescription);
            return task;
        }

        /// <summary>
        /// Indicates view model operation is waiting for this task to complete
        /// </summary>
        /// <typeparam name="T">The type of the task</typeparam>
        /// <param name="task">Task for status to wait for to complete</param>
        /// <param name="status">The status object to associate with this task</param>
        /// <returns>The resulting task</returns>
        public static Task<T> WithStatus<T>(this Task<T> task, ViewModelOperationStatus status)
        {
            status.Enqueue(task, null);
            return task;
        }

        /// <summary>
        /// Indicates view model operation is waiting for this task to complete
        /// </summary>
        /// <param name="task">Task for status to wait for to complete</param>
        /// <param name="status">The status object to associate with this task</param>
        /// <param name="textDescription">Text to display for the status of this task model
        /// for the duration of this task</param>
        /// <typeparam name="T">The type of the task</typeparam>
        /// <returns>The resulting task</returns>
        public static Task<T> WithStatus<T>(this Task<T> task, ViewModelOperationStatus status, string textDescription)
        {
            status.Enqueue(task, textDescription);
            return task;
        }
    }


    


}
