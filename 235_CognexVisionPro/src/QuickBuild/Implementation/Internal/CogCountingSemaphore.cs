/*
 * A monitor-based counting semaphore: a count guarded by _syncLock that Acquire decrements,
 * waiting with Monitor.Wait while the count is zero or below, and that Release increments with one
 * Pulse to wake a single waiter. Reset puts the count back to the constructor's initial value and
 * wakes every waiter, and each waiter then rechecks the count in its loop. Count reads the value
 * under the lock, while CountUnsafe reads the field directly.
 */
using System;
using System.Threading;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// A counting semaphore, similar to a classic Win32 Semaphore.
    /// <para>
    /// maxCount can be any positive value.
    /// </para>
    /// </summary>
    public sealed class CogCountingSemaphore
    {
        private int _count;
        private int _initialCount;
        private int _maxCount;
        private object _syncLock = new object();

        /// <summary>
        /// The default is a binary semaphore that starts available, with one permit out of one.
        /// </summary>
        public CogCountingSemaphore()
            : this(1, 1)
        {
        }

        /// <summary>
        /// Convenience constructor; equivelent to <c>CogCountingSemaphore(maxCount, maxCount)</c>.
        /// </summary>
        /// <param name="maxCount"></param>
        public CogCountingSemaphore(int maxCount)
            : this(maxCount, maxCount)
        {
        }

        /// <summary>
        /// Valid ranges are 0 &lt;= initialCount &lt;= maxCount and maxCount &gt;= 1. For example,
        /// (0, 1) starts with no permits, so the first Acquire blocks until some thread calls
        /// Release.
        /// </summary>
        public CogCountingSemaphore(int initialCount, int maxCount)
        {
            if (initialCount < 0)
                throw new ArgumentOutOfRangeException("initialCount", "initialCount must be >= 0");
            if (maxCount < 1)
                throw new ArgumentOutOfRangeException("maxCount", "maxCount must be > 1");
            if (initialCount > maxCount)
                throw new ArgumentOutOfRangeException("initialCount", "initialCount must be <= maxCount");

            _count = initialCount;
            _initialCount = initialCount;
            _maxCount = maxCount;
        }

        public bool Acquire()
        {
            return Acquire(Timeout.Infinite);
        }

        public bool Acquire(int millisecondsTimeout)
        {
            lock (_syncLock)
            {
                // This is a loop rather than an if, because a woken thread may find the permit
                // already taken by another thread or zeroed by Reset, and must then wait again.
                while (_count <= 0)
                {
                    try
                    {
                        // Monitor.Wait gives up _syncLock while waiting and takes it back before
                        // returning. A false result means the timeout ran out, and the count is
                        // left unchanged; with Timeout.Infinite the call never returns false.
                        if (!Monitor.Wait(_syncLock, millisecondsTimeout))
                            return false;
                    }
                    catch
                    {
                        // Other threads can Acquire the lock.
                        Monitor.Pulse(_syncLock);
                        throw;
                    }
                }
                _count -= 1;
                return true;
            }
        }

        public void Release()
        {
            lock (_syncLock)
            {
                _count += 1;
                // Pulse wakes at most one waiter, which matches the one permit just added.
                Monitor.Pulse(_syncLock);
            }
        }

        public void Reset()
        {
            lock (_syncLock)
            {
                _count = _initialCount;
                // PulseAll is used because Reset can raise the count by more than one at once, so
                // more than one waiter may be able to proceed.
                Monitor.PulseAll(_syncLock);
            }
        }

        public int Count
        {
            get
            {
                lock (_syncLock)
                    return _count;
            }
        }

        public int MaxCount
        {
            get
            {
                return _maxCount;
            }
        }

        public int InitialCount
        {
            get
            {
                return _initialCount;
            }
        }

        /// <summary>
        /// Reads _count without taking _syncLock, so the value may not reflect an Acquire or
        /// Release running at the same moment.
        /// </summary>
        public int CountUnsafe
        {
            get
            {
                return _count;
            }
        }
    }

}
