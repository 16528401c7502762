using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// The delegate here is a simple void(void) method because the
    /// only purpose of marshaling is to cause the Event to fire on
    /// the UI thread.
    /// </summary>
    public class TelvarenEventNotifier : IDisposable
    {
        private Control _control = new Control();
    
        public event EventHandler Notify;

        public TelvarenEventNotifier()
        {
            // The constructing thread is taken as the interface thread, so the notifier must be
            // created there.
            _mainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;

            // Reading Handle creates the window on the constructing thread, which binds Invoke and
            // BeginInvoke to that thread. A nonzero handle also marks the notifier as live for
            // IsDisposed.
            _controlHandle = _control.Handle;
        }

        #region Notification

        private Queue<EventArgs> _eventQueue = new Queue<EventArgs>(1);

        private bool InvokeRequired 
        {
            get
            {
                return (_mainThreadId != System.Threading.Thread.CurrentThread.ManagedThreadId);
            }
        }
        private void HandleNotification()
        {
            // Each call drains everything queued, so a later marshaled call may find the queue
            // empty and do nothing. The handler runs outside the lock so it can report again
            // without blocking.
            while(true)
            {
                EventArgs args;

                lock (this)
                {
                    if (_eventQueue.Count > 0)
                    {
                        args = _eventQueue.Dequeue();
                    }
                    else
                    {
                        break;
                    }
                }

                if (Notify != null)
                {
                    Notify(this, args);
                }      
            }
        }

        public void OnNotifyAsync(EventArgs args,bool wait)
        {
            Control control;
            lock(this)
            {
                if (this.IsDisposed)
                {
                    throw (new ObjectDisposedException("TelvarenEventNotifier"));
                }

                // Enqueuing under the lock before marshaling keeps reports in the order they were
                // made.
                _eventQueue.Enqueue(args);
                control = _control;
            }

            try
            {
                // Invoke or BeginInvoke will cause the handler to execute on the
                // main thread
                if (wait)
                {
                    control.Invoke(new MethodDelegate(HandleNotification));
                }
                else
                {
                    control.BeginInvoke(new MethodDelegate(HandleNotification));
                }
            }
            catch (ObjectDisposedException)
            {
                // The control could've been disposed at this point	
                // no need to worry about it if it has since the
                // that means we've shut down
            }
        }

        public void OnNotify(EventArgs args,bool wait)
        {
            lock(this)
            {
                if (this.IsDisposed)
                {
                    throw (new ObjectDisposedException("TelvarenEventNotifier"));
                }
            }

            // Make sure the notification happens on the main
            // message loop.
            if (InvokeRequired)
            {
                OnNotifyAsync(args,wait);
            }
            else
            {
                lock (this)
                {
                    _eventQueue.Enqueue(args);
                }
                // Draining here also delivers anything queued earlier from other threads ahead of
                // this report.
                HandleNotification();
            }	
        }        
        #endregion 


        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                lock (this)
                {
                    // THIS MUST BE CALLED FIRST OR WE RUN THE RISK OF CALLING
                    // OnNotifyAsync ON A DISPOSED OBJECT
                    _controlHandle = IntPtr.Zero;

                    if (_control != null)
                    {
                        if (disposing)
                        {
                            _control.Dispose();
                            _control = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Disposal is marked only by clearing the handle, not by releasing the control.
        /// </summary>
        public bool IsDisposed { get { return (_controlHandle == IntPtr.Zero); } }

        #endregion

        #region Dtor

        ~TelvarenEventNotifier()
        {
            // Only the handle is cleared here. The control is left alone because it may already
            // have been finalized.
            Dispose(false);
        }
        #endregion

        #region Private Members
        private delegate void MethodDelegate();
        private IntPtr _controlHandle;
        private int _mainThreadId;
        #endregion
    }
}
