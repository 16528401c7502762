using System;
using System.Threading;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Raises Notify on the thread that constructed this notifier. Calls from other threads are
    /// sent or posted to the MySynchronizationContext captured at construction.
    /// </summary>
    public class TelvarenEventNotifier
    {
        private readonly MySynchronizationContext _currentSyncContext;
        private readonly int _threadId;

        public TelvarenEventNotifier()
	    {
            _currentSyncContext = MySynchronizationContext.Current;
            _threadId = Thread.CurrentThread.ManagedThreadId;
	    }

        public event EventHandler Notify;

        public void OnNotifyAsync(EventArgs e, bool wait)
        {

            try
            {
                // On the owning thread handlers run before this returns. From any other thread
                // they run through Send when wait is set, else later through Post; without a
                // captured context they run directly on the calling thread.
                if (_threadId != Thread.CurrentThread.ManagedThreadId)
                {
                    SendOrPostCallback cb = delegate(object o)
                                                {
                                                    if (Notify != null)
                                                        Notify(this, e);
                                                };
                    if (_currentSyncContext != null && wait)
                        _currentSyncContext.Send(cb, this);
                    else if (_currentSyncContext != null)
                        _currentSyncContext.Post(cb, this);
                    else
                        cb(this);
                }
                else
                {
                    if (Notify != null)
                        Notify(this, e);
                }
            }
            catch(Exception ex)
            {
                // Only exceptions thrown before this method returns are logged here, and they are
                // not rethrown.
                TelvarenTrace.LogCriticalException("OnNotifyAsync",ex);
            }
        }


        public void OnNotify(EventArgs e, bool wait)
        {
            OnNotifyAsync(e, wait);
        }
    }

}
