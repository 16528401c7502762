/*
 * Implements a counting semaphore on a private lock object using Monitor wait and pulse. Acquire
 * takes one unit of the count, blocking while the count is zero or less until Release adds a unit
 * and pulses a waiter, or until the timeout passes. Reset restores the initial count and wakes
 * every waiter so each rechecks it. Count reads under the lock, while CountUnsafe reads the field
 * without it.
 */
using System;
using System.Threading;


namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	public sealed class CogIOSemaphore
	{
		private int _count;
        private int _initialCount;
		private int _maxCount;

        /// <summary>
        /// A single-slot semaphore that starts free, so the first Acquire succeeds at once.
        /// </summary>
        public CogIOSemaphore () : this (1, 1)
		{
		}

        /// <summary>
        /// Starts with every slot free, so the count equals the maximum.
        /// </summary>
        public CogIOSemaphore (int maxCount) : this (maxCount, maxCount)
		{
		}


		private object _syncLock = new object ();

        /// <summary>
        /// Rejects a negative initial count, a maximum below one, or an initial count above the
        /// maximum; for example, (2, 1) throws on the third check.
        /// </summary>
        public CogIOSemaphore (int initialCount, int maxCount)
        {
            if (initialCount < 0)
            {
                throw new ArgumentOutOfRangeException ("initialCount", "initialCount must be >= 0");
            }

            if (maxCount < 1)
            {
                throw new ArgumentOutOfRangeException ("maxCount", "maxCount must be > 1");
            }

            if (initialCount > maxCount)
            {
                throw new ArgumentOutOfRangeException("initialCount", "initialCount must be <= maxCount");
            }

			_count = initialCount;
            _initialCount = initialCount;
			_maxCount = maxCount;
        }


        public bool Acquire ()
        {
			return Acquire (Timeout.Infinite);
        }

        public bool Acquire (int millisecondsTimeout)
        {
			lock (_syncLock)
			{
				// The loop rechecks after each wake-up because another thread may take the freed
				// unit first. The timeout applies to each wait separately, so such a thread waits
				// the full time again.
				while (_count <= 0)
				{
		            try
		            {
						if (!Monitor.Wait (_syncLock, millisecondsTimeout))
						{
							return false;
						}
		            }
		            catch
		            {
						// Passes on a pulse this thread may have received before the exception, so
						// another waiter is not left blocked.
						Monitor.Pulse (_syncLock); // let someone else have a chance
		                throw;
		            }
				}

				_count--;

				return true;
			}
        }


        public void Release ()
        {
			lock (_syncLock)
			{
				_count++;

				// Wakes only one waiter, because only one unit was added.
				Monitor.Pulse (_syncLock);
			}
        }

        /// <summary>
        /// All waiters are pulsed so they recheck the count after it is restored.
        /// </summary>
        public void Reset ()
        {
            lock (_syncLock)
            {
                _count = _initialCount;
                Monitor.PulseAll (_syncLock);
            }
        }

		public int Count
		{
			get
			{
				lock (_syncLock)
				{
					return _count;
				}
			}
		}

		/// <summary>
		/// Read without the lock because the field is set only in the constructor.
		/// </summary>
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
        /// Return the status flag -- Not synchronized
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
