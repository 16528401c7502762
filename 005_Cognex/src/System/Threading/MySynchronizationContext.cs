using System;
using System.Diagnostics;
using System.Threading;

// Simple class to bind a object callback method to Sending and Posting events.

namespace System.Threading
{
    /// <summary>
    /// Post and Send both pass the delegate and the state, wrapped in a one-element array, to the
    /// supplied callbacks. Whether work runs synchronously depends only on those callbacks.
    /// </summary>
    public class MySynchronizationContext
    {
        private SyncContextCallback m_syncContextCallbackPost;
        private SyncContextCallback m_syncContextCallbackSend;

        // Default constructor.
        public MySynchronizationContext()
        {
            // Always throws; both callbacks must be supplied through the other constructor.
            throw new NotSupportedException();
        }

        // Constructor taking a callback delegate.
        public MySynchronizationContext(SyncContextCallback syncContextCallbackPost, SyncContextCallback syncContextCallbackSend)
        {
            // Both callbacks are checked before either is stored, so a failed construction stores
            // neither.
            if (syncContextCallbackPost == null)
            {
                throw new ArgumentNullException("syncCongtextCallbackPost");
            }

            if (syncContextCallbackSend == null)
            {
                throw new ArgumentNullException("syncCongtextCallbackSend");
            }

            m_syncContextCallbackPost = syncContextCallbackPost;
            m_syncContextCallbackSend = syncContextCallbackSend;
        }


        /// <summary>
        /// Each call allocates a new one-element array, and the callback receives the array rather
        /// than the bare state.
        /// </summary>
        public virtual void Post(SendOrPostCallback d, Object state)
        {
            // For speed I dropped the "message stack" we use on the desktop.
            m_syncContextCallbackPost(d, new object[] { state });
        }

        /// <summary>
        /// Same body as Post; any blocking must come from the send callback.
        /// </summary>
        public virtual void Send(SendOrPostCallback d, Object state)
        {
            // For speed I dropped the "message stack" we use on the desktop.
            m_syncContextCallbackSend(d, new object[] { state });
        }

        // Note: I renamed these from the desktop version to avoid "hiding" anything
        static MySynchronizationContext _current = null;
        /// <summary>
        /// Evaluated once, when the type is initialized.
        /// </summary>
        private static bool _isCE = (Environment.OSVersion.Platform == PlatformID.WinCE);
        public static MySynchronizationContext Current
        {
            get
            {
                // On Windows CE, Current is per thread. It returns null on a thread that never set
                // it, or if the slot holds another type.
                if (_isCE)
                {
                    LocalDataStoreSlot storeSlot = Thread.GetNamedDataSlot("SyncCtx");
                    return Thread.GetData(storeSlot) as MySynchronizationContext;
                }
                else
                {
                    // Off CE, a single static value is shared by all threads.
                    return _current;
                }
            }
            set
            {
                if (_isCE)
                {
                    LocalDataStoreSlot storeSlot = Thread.GetNamedDataSlot("SyncCtx");
                    Thread.SetData(storeSlot, value);
                }
                else
                {
                    _current = value;
                }
            }
        }

        /// <summary>
        /// Empty hooks that subclasses may override.
        /// </summary>
        public virtual void OperationStarted()
        {
        }

        public virtual void OperationCompleted()
        {
        }
    }
}
