using System;
using System.Threading;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// A lock shared by a tool's worker thread and the controls that show the tool: TryLock takes it
    /// without waiting, Unlock gives it back and raises Unlocked once no lock is held.
    /// </summary>
    public class SyncObject
    {
        public delegate void UnlockedEventHandler(object sender, EventArgs e);

        public event UnlockedEventHandler Unlocked;

        private readonly object _lock = new object();
        private int _lockCount;
        private int _threadID;

        /// <summary>
        /// The managed id of the thread that holds the lock, 0 while it is free.
        /// </summary>
        public int ThreadID
        {
            get { return _threadID; }
        }

        public bool TryLock()
        {
            if (!Monitor.TryEnter(_lock))
                return false;
            _lockCount++;
            _threadID = Thread.CurrentThread.ManagedThreadId;
            return true;
        }

        public void Unlock()
        {
            bool free = --_lockCount == 0;
            if (free)
                _threadID = 0;
            Monitor.Exit(_lock);
            if (free && Unlocked != null)
                Unlocked(this, EventArgs.Empty);
        }
    }
}
