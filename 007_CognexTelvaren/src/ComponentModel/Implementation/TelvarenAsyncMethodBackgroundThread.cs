/*
 * Base class that runs a subclass's DoTask on a new thread and reports the outcome through the
 * Completed event. Start resets the abort event, progress, status and stored exception under
 * SyncLock, calls DoExtraInitialization, then QueueWorkItem starts a thread that runs ThreadFunc,
 * which calls DoTask and then FireCompleteEvent. While it runs, DoTask reports through
 * PercentComplete, StatusMessage and Result, which share SyncLock with GetProgress, and it checks
 * AbortRequested or AbortEvent to honour Abort. Completed is raised directly on the worker thread
 * when no synchronization context was captured, and is otherwise posted to that context.
 */
using System;
using System.Threading;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// ITelvaren Async method that runs on a background thread.
    /// </summary>
    public abstract class TelvarenAsyncMethodBackgroundThread : ITelvarenAsyncMethod, IDisposable
    {
        /// <summary>
        /// Captured from MySynchronizationContext.Current in the constructor. When it is null,
        /// Result writes and the Completed event run on the worker thread itself.
        /// </summary>
        private readonly MySynchronizationContext _operation;
        /// <summary>
        /// The default QueueWorkItem sets this and never clears it, so each instance starts at most
        /// one thread; a second Start then throws InvalidOperationException.
        /// </summary>
        private Thread _thread;
        private string _status;
        /// <summary>
        /// -1 means no progress has been reported yet; Start puts it back to -1 on each run.
        /// </summary>
        private int _progress = -1;
        private readonly object _syncLock = new object();
        private Exception _exception;
        private object _results;
        /// <summary>
        /// Manual-reset, so one Abort stays signalled until the next Start resets it. DoDispose
        /// sets it to null, after which Start throws ObjectDisposedException.
        /// </summary>
        private ManualResetEvent _abortEvent = new ManualResetEvent(false);
        /// <summary>
        /// Becomes the state argument of DoTask: QueueWorkItem hands it to the work item, which is
        /// ThreadFunc. The Completed event itself is raised with this object as sender.
        /// </summary>
        protected object sender;

        protected abstract void DoTask(object state);

        protected object SyncLock
        {
            get { return _syncLock; }
        }

        protected TelvarenAsyncMethodBackgroundThread(object completeEventSender)
        {
            sender = completeEventSender;

            _operation = MySynchronizationContext.Current;
            // An empty handler keeps Completed non-null, so FireCompleteEvent can invoke it
            // without a null check even when nobody subscribed.
            Completed += delegate(object s, TelvarenCompletedEventArgs args) { return; };
        }

        void IDisposable.Dispose()
        {
            DoDispose();
        }

        /// <summary>
        /// Only closes and drops the abort event; a thread that is already running is neither
        /// stopped nor joined. An override that skips the base call leaves the event open.
        /// </summary>
        protected virtual void DoDispose()
        {
            if (_abortEvent != null)
            {
                _abortEvent.Close();
                _abortEvent = null;
            }
        }

        public event TelvarenCompletedEventHandler Completed;

        /// <summary>
        /// Only signals the abort event. DoTask must check AbortRequested or AbortEvent to stop,
        /// and Completed still fires when DoTask returns.
        /// </summary>
        public void Abort()
        {
            DoAbort();
        }

        public int GetProgress(out string status)
        {
            int progress = -1;

            // Reads under SyncLock, the same lock that the PercentComplete and StatusMessage
            // setters take on the worker thread.
            lock (_syncLock)
            {
                status = _status;
                progress = _progress;
            }

            return progress;
        }

        public void Start()
        {
            // Holding SyncLock here means the reset, DoExtraInitialization and the thread start
            // all finish before the worker can get through any lock-based member.
            lock (_syncLock)
            {
                if (_abortEvent == null)
                    throw new ObjectDisposedException(GetType().FullName);

                _abortEvent.Reset();
                _progress = -1;
                _status = null;
                // _results is not cleared, so a result from an earlier run stays until DoTask sets
                // a new one.
                _exception = null;

                // Runs on the caller's thread, with SyncLock held, before the worker exists.
                DoExtraInitialization();
                QueueWorkItem(ThreadFunc);
            }
        }

        /// <summary>
        /// Virtual, so a subclass can run the work item some other way; the default creates one
        /// dedicated thread per instance.
        /// </summary>
        protected virtual void QueueWorkItem(Action<object> workItem)
        {
            if (_thread != null)
            {
                throw new InvalidOperationException();
            }
            _thread = new Thread(delegate()
            {
                try
                {
                    // The delegate passed in is invoked with the completion sender as its
                    // state; it reports its own completion.
                    workItem(sender);
                }
                catch (Exception ex)
                {
                    _exception = ex;
                    // Runs only if the work item threw, so Completed still fires once per run; the
                    // thrown exception is delivered through the event args.
                    FireCompleteEvent();
                }
            });
            // A new Thread is a foreground thread by default, so an unfinished DoTask can keep the
            // process alive.
            _thread.Start();
        }

        protected virtual void DoExtraInitialization()
        {
        }

        protected virtual void DoAbort()
        {
            _abortEvent.Set();
        }

        /// <summary>
        /// Polls with a zero timeout, so it never blocks; it is true from Abort until the next
        /// Start.
        /// </summary>
        protected bool AbortRequested
        {
            get { return _abortEvent.WaitOne(0, false); }
        }

        protected int PercentComplete
        {
            get
            {
                int progress = -1;

                lock (_syncLock)
                {
                    progress = _progress;
                }

                return progress;
            }
            set
            {
                lock (_syncLock)
                {
                    _progress = value;
                }
            }
        }

        protected string StatusMessage
        {
            get
            {
                string status;
                lock (_syncLock)
                {
                    status = _status;
                }

                return status;
            }
            set
            {
                lock (_syncLock)
                {
                    _status = value;
                }
            }
        }

        protected object Result
        {
            get
            {
                object results = null;
                lock (_syncLock)
                {
                    results = _results;
                }

                return results;
            }

            // With a context, the value is stored only when the posted callback runs, so the field
            // can still hold the old value right after the setter returns. Exceptions from Post
            // are logged, not thrown.
            set
            {
                try
                {
                    if (_operation == null)
                    {
                        lock (_syncLock)
                        {
                            _results = value;
                        }

                        return;
                    }

                    // use the SynchronizationContext of this operation to set the result
                    _operation.Post((state) =>
                        {
                            lock (_syncLock)
                            {
                                _results = value;
                            }

                            return;
                        }, null);
                }
                catch (Exception ex)
                {
                    TelvarenApplication.LogCriticalException("TelvarenAsyncMethodBackgroundThread.StatusMessage", ex);
                }

                return;
            }
        }

        /// <summary>
        /// Exposes the handle so DoTask can block on it with a timeout rather than polling; it is
        /// null after disposal.
        /// </summary>
        protected ManualResetEvent AbortEvent
        {
            get { return _abortEvent; }
        }

        /// <summary>
        /// Exceptions from DoTask are captured rather than rethrown, so FireCompleteEvent runs once
        /// whether DoTask returns or throws.
        /// </summary>
        private void ThreadFunc(object state)
        {
            try
            {
                DoTask(state);
            }
            catch (Exception ex)
            {
                _exception = ex;
            }
            FireCompleteEvent();
        }

        /// <summary>
        /// ProcessException is applied to the stored exception just before raising, and _results is
        /// read at that moment without SyncLock. Exceptions from Post, or from handlers when there
        /// is no context, are logged rather than escaping the worker thread.
        /// </summary>
        private void FireCompleteEvent()
        {
            try
            {
                if (_operation == null)
                {
                    // null sync context means just rais the event
                    Exception args = ProcessException(_exception);
                    Completed(this, new TelvarenCompletedEventArgs(_results, args));
                    return;
                }

                // fire an event using the sync context of our original Start call
                _operation.Post(delegate(object state)
                {
                    Exception args = ProcessException(_exception);
                    Completed(this, new TelvarenCompletedEventArgs(_results, args));
                    return;
                }, null);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TelvarenAsyncMethodBackgroundThread.FireCompleteEvent", ex);
            }
        }

        /// <summary>
        /// Hook for subclasses to replace or wrap the exception handed to Completed. The default
        /// passes it through, including null for a run that did not throw.
        /// </summary>
        protected virtual Exception ProcessException(Exception ex)
        {
            return ex;
        }
    }
}
