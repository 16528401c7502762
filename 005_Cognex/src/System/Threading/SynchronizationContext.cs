/*
 * Forwards Post and Send to two delegates supplied at construction, each receiving the callback
 * plus the state wrapped in a one-element object array. Only the two-delegate constructor yields
 * an instance; the parameterless one throws. Current lives in a per-thread named data slot on
 * Windows CE and in one static field shared by all threads elsewhere.
 */
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

namespace System.Threading
{
    public class SynchronizationContext
    {
        public SynchronizationContext() { throw new System.NotSupportedException(); }

        public SynchronizationContext(SyncContextCallback syncContextCallbackPost, SyncContextCallback syncContextCallbackSend)
        {
            // Either delegate being null throws ArgumentNullException before anything is stored.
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

        public virtual void Post(SendOrPostCallback d, Object state)
        {
            // Post never invokes d itself; the stored post delegate decides how and where d runs.
            m_syncContextCallbackPost(d, new object[] { state });
        }

        public virtual void Send(SendOrPostCallback d, Object state)
        {
            m_syncContextCallbackSend(d, new object[] { state });
        }

        private SyncContextCallback m_syncContextCallbackPost;
        private SyncContextCallback m_syncContextCallbackSend;

        private static SynchronizationContext _current = null;
        /// <summary>
        /// Evaluated once at type initialization, so the storage Current uses is fixed for the
        /// process.
        /// </summary>
        private static bool _isCE = (Environment.OSVersion.Platform == PlatformID.WinCE);
        public static SynchronizationContext Current
        {
            get
            {
                if (_isCE)
                {
                    return Thread.GetData(Thread.GetNamedDataSlot("SyncCtx")) as SynchronizationContext;
                }
                else
                {
                    return _current;
                }
            }
            set
            {
                if (_isCE)
                {
                    Thread.SetData(Thread.GetNamedDataSlot("SyncCtx"), value);
                }
                else
                {
                    _current = value;
                }
            }
        }


        /// <summary>
        /// Empty virtual hooks that do nothing unless a subclass overrides them.
        /// </summary>
        public virtual void OperationStarted() {}

        public virtual void OperationCompleted() {}
    }
}
