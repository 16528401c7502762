using System;
using System.Threading;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A lock that a tool, a job or an edit control shares between threads. The lock is re-entrant
    /// for the thread that holds it; when the holder releases its last lock, Unlocked is raised on
    /// that thread so that waiting controls can run what they queued meanwhile.
    /// </summary>
    public class CogSyncObject
    {
        /// <summary>Handler of the Unlocked event.</summary>
        public delegate void CogUnlockedEventHandler(object sender, EventArgs e);

        private readonly object _gate = new object();
        private int _depth;

        /// <summary>Raised when the holding thread releases its last lock.</summary>
        public event CogUnlockedEventHandler Unlocked;

        /// <summary>
        /// Managed id of the thread that holds the lock (0 when free). Controls set it while they
        /// run queued work on behalf of the holder.
        /// </summary>
        public int ThreadID { get; set; }

        /// <summary>Waits for the lock and takes it.</summary>
        public void Lock()
        {
            Monitor.Enter(_gate);
            Taken();
        }

        /// <summary>Takes the lock if no other thread holds it; returns whether it was taken.</summary>
        public bool TryLock()
        {
            if (!Monitor.TryEnter(_gate))
                return false;
            Taken();
            return true;
        }

        /// <summary>Releases one lock; the last release raises Unlocked.</summary>
        public void Unlock()
        {
            if (!Monitor.IsEntered(_gate))
                throw new SynchronizationLockException("CogSyncObject.Unlock called by a thread that does not hold the lock");
            bool last = --_depth == 0;
            if (last)
                ThreadID = 0;
            Monitor.Exit(_gate);
            if (last)
                Unlocked?.Invoke(this, EventArgs.Empty);
        }

        private void Taken()
        {
            if (_depth++ == 0)
                ThreadID = Thread.CurrentThread.ManagedThreadId;
        }
    }
}
