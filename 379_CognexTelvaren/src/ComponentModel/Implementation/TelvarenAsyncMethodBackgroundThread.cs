using System;
using System.Threading;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Implements a background thread for doing an asynchronous task.
    /// </summary>
    public abstract class TelvarenAsyncMethodBackgroundThread : ITelvarenAsyncMethod, IDisposable
    {
        /// <summary>
        /// Captures the current operation/thread.
        /// </summary>
        private readonly SynchronizationContext _operation;

        /// <summary>
        /// Background thread for system service functions.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Guards access to state info (status, exception, result).
        /// </summary>
        private readonly object _syncLock = new object();
        /// <summary>
        /// Message describing the current action taking place.
        /// </summary>
        private string _status = null;
        /// <summary>
        /// Signaled when an abort of the operation has been requested.
        /// </summary>
        private ManualResetEvent _abortEvent = new ManualResetEvent(false);
        /// <summary>
        /// Percentage complete.
        /// </summary>
        private int _progress = -1;
        /// <summary>
        /// Exception generatged while executing.
        /// </summary>
        private Exception _exception;
        /// <summary>
        /// Results of the method.
        /// </summary>
        private object _results;
        /// <summary>
        /// Object that raises the background completion.
        /// </summary>
        protected object sender;
        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenAsyncMethodBackgroundThread"/> class.
        /// </summary>
        /// <param name="completeEventSender">Object to raise the complete event.</param>
        protected TelvarenAsyncMethodBackgroundThread(object completeEventSender)
        {
            this.sender = completeEventSender;
            // Captured on the constructing thread; when it is null (no UI context), results and
            // completion are delivered directly on the worker thread instead of being posted.
            _operation = SynchronizationContext.Current;
            // An empty handler keeps Completed non-null, so FireCompleteEvent can invoke it
            // without a null check.
            Completed += delegate { };
        }

        void IDisposable.Dispose()
        {
            DoDispose();
        }
        protected virtual void DoDispose()
        {
            if (_abortEvent != null)
            {
                // After this the field is null, so Start throws ObjectDisposedException; Abort and
                // AbortRequested would dereference null if called after disposal.
                _abortEvent.Close();
                _abortEvent = null;
            }
        }

        /// <summary>
        /// Handle completion of task.
        /// </summary>
        public event TelvarenCompletedEventHandler Completed;

        #region ITelvarenAsyncMethod Members

        /// <summary>
        /// Requests that this task be aborted.
        /// </summary>
        public void Abort()
        {
            DoAbort();
        }

        /// <summary>
        /// Gets the current status message and the percent progress.
        /// </summary>
        /// <param name="status"></param>
        /// <returns>The method progress, in the range -1 to 100.  -1 indicates
        /// that the progress cannot be determined.</returns>
        public int GetProgress(out string status)
        {
            int percent = (int)-1;

            lock (_syncLock)
            {
                status = _status;
                percent = _progress;
            }
            return percent;
        }

        /// <summary>
        /// Starts the system service operation.
        /// </summary>
        public void Start()
        {
            lock (_syncLock)
            {
                // A null abort event means DoDispose has run.
                if (_abortEvent == null)
                {
                    throw new ObjectDisposedException(GetType().FullName);
                }

                // Clean up the status vars
                _abortEvent.Reset();
                _progress = -1;
                _status = null;
                _exception = null;

                // Runs under _syncLock and before the worker exists, so overrides may touch state
                // without racing the task.
                DoExtraInitialization();

                // Start the function running
                QueueWorkItem(new Action<object>(ThreadFunc));
            }
        }
        #endregion

        /// <summary>
        /// Starts a thread to execute the work item.
        /// </summary>
        /// <param name="workItem"></param>
        protected virtual void QueueWorkItem(Action<object> workItem)
        {
            // Only one thread per instance: a second Start on the same object throws here, even
            // after the first task has finished.
            if (_thread != null)
            {
                throw new InvalidOperationException();
            }

            // Copying both cultures makes formatting and resource lookups on the worker match the
            // starting thread.
            _thread = new Thread(workItem.Invoke)
            {
                CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture,
                CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture
            };
            // The completion sender becomes the state argument passed to DoTask.
            _thread.Start(sender);
        }

        /// <summary>
        /// Derived classes can overide this method to provide subclass-specific
        /// setup behavior when Start is called.  This is called at under the _syncLock.
        /// </summary>
        protected virtual void DoExtraInitialization()
        {
        }

        /// <summary>
        /// Derived classes can overide this method to provide subclass-specific
        /// Abort behavior.
        /// </summary>
        protected virtual void DoAbort()
        {
            _abortEvent.Set();
        }

        /// <summary>
        /// Derived classes can check this property to determine if the Abort
        /// method has been called.
        /// </summary>
        protected bool AbortRequested
        {
            get
            {
                // A zero timeout polls the event without blocking; it stays set until the next
                // Start resets it.
                return _abortEvent.WaitOne(0, false);
            }
        }

        /// <summary>
        /// Gets or sets the percent complete.
        /// </summary>
        /// <value>The percent complete.</value>
        protected int PercentComplete
        {
            get
            {
                int percent = (int)-1;

                lock (_syncLock)
                {
                    percent = _progress;
                }
                return percent;
            }
            set
            {
                lock (_syncLock)
                {
                    _progress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the status message.
        /// </summary>
        /// <value>The status message.</value>
        protected string StatusMessage
        {
            get
            {
                string result = null;

                lock (_syncLock)
                {
                    result = _status;
                }
                return result;
            }
            set
            {
                lock (_syncLock)
                {
                    _status = value;
                }
            }
        }

        /// <summary>
        /// Gets the SyncLock object, used to serialize access to the results,
        /// exceptions, status, and progress members.
        /// </summary>
        protected object SyncLock
        {
            get
            {
                return _syncLock;
            }
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        protected object Result
        {
            get
            {
                object result = null;	 // C# doesnt know that lock blocks are execute immediately

                lock (_syncLock)
                {
                    result = _results;
                }
                return result;
            }
            set
            {
                try
                {
                    // With a captured context the store is posted, so a Result set just before
                    // DoTask returns is queued ahead of the completion callback and is visible to
                    // it.
                    if (_operation != null)
                    {
                        SendOrPostCallback cb = delegate
                        {
                            lock (_syncLock)
                            {
                                _results = value;
                            }
                        };
                        _operation.Post(cb, null);
                    }
                    else
                    {
                        lock (_syncLock)
                        {
                            _results = value;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures from Post are logged rather than thrown back into DoTask.
                    TelvarenApplication.LogCriticalException("TelvarenAsyncMethodBackgroundThread.StatusMessage", ex);
                }
            }
        }

        /// <summary>
        /// Gets the abort event.
        /// </summary>
        /// <value>The abort event.</value>
        protected ManualResetEvent AbortEvent
        {
            get
            {
                return _abortEvent;
            }
        }

        /// <summary>
        /// Acts as a "trampoline" to get the derived classes DoTask method
        /// to run on a thread.
        /// </summary>
        /// <param name="state">The object passed when the thread was started.</param>
        private void ThreadFunc(object state)
        {
            try
            {
                DoTask(state);
            }
            catch (Exception ex)
            {
                // Any exception from DoTask is captured and reported through the completion args
                // instead of ending the thread.
                _exception = ex;
            }

            // Fire off an event to our owner view back on the GUI thread.
            FireCompleteEvent();
        }

        /// <summary>
        /// Derived classes implement this method to run on a thread.
        /// </summary>
        /// <param name="state">Passed to system services start function.</param>
        protected abstract void DoTask(object state);

        /// <summary>
        /// Fires off an event to our owner view back on the GUI thread.
        /// </summary>
        private void FireCompleteEvent()
        {
            try
            {
                if (_operation == null)
                {
                    // ProcessException runs on the same thread that raises Completed, letting
                    // overrides translate the exception there.
                    Exception exception = ProcessException(_exception);
                    Completed(this, new TelvarenCompletedEventArgs(_results, exception));
                }
                else
                {
                    // _exception and _results are read when the posted callback runs, not when it
                    // is queued.
                    SendOrPostCallback cb = (state) =>
                    {
                        Exception exception = ProcessException(_exception);
                        Completed(this, new TelvarenCompletedEventArgs(_results, exception));
                    };
                    _operation.Post(cb, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from handlers in the direct path, or from Post, are logged so the
                // worker thread does not die with an unhandled exception.
                TelvarenApplication.LogCriticalException("TelvarenAsyncMethodBackgroundThread.FireCompleteEvent", ex);
            }
        }

        /// <summary>
        /// Override to wrap or replace the captured exception; the default returns it unchanged,
        /// including null on success.
        /// </summary>
        protected virtual Exception ProcessException(Exception ex)
        {
            return ex;
        }
    }
}
