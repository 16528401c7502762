using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// A queue that retains objects in the queue after they have been dequeued.  Will automatically trim the current count if more
    /// objects are enqueued than the max length specified by the user.
    /// </summary>
    public class CogHistoryQueue : ICollection
    {
        /// <summary>
        /// Capacity is fixed for the life of the queue; only Clear resets the contents. A size of
        /// zero makes the first Enqueue index out of range.
        /// </summary>
        public CogHistoryQueue(int newSize)
        {
            _maxLength = newSize;
            _buffer = new object[_maxLength];
            ResetCounters();
        }

        private void ResetCounters()
        {
            // An empty queue has _oldest and _newest at -1. Writing starts at the top slot and
            // moves downward, so the newest item always sits at the lowest logical index.
            _oldest = -1;
            _next = _maxLength - 1;
            _newest = -1;
            _count = 0;
        }

        /// <summary>
        /// Used to overwrite the most recent item enqueued.
        /// use shift = true , to enqueue items in a shifting queue.
        /// use shift = false , to change the current item without changing its place in the list.
        /// </summary>
        /// <param name="val">Overwrite the most recent enqueued item with this new object.</param>
        public void Enqueue(object val, bool shift)
        {
            lock (this)
            {
                // With nothing enqueued there is no newest slot to overwrite, so a non-shifting
                // call still falls through to a real enqueue.
                if (shift || _count == 0)
                {
                    Enqueue(val);
                }
                else
                {
                    _buffer[_newest] = val;
                }

                OnItemsChanged();
            }
        }

        /// <summary>
        /// Single enqueue function.  Wraps around the buffer automatically.
        /// </summary>
        /// <param name="val">Add to the queue.</param>
        void Enqueue(object val)
        {
            // Slots are filled from high to low. With _maxLength 3 the first three items land at
            // 2, 1, 0, and the fourth wraps back to slot 2.
            _newest = _next;

            //overflow condition.
            if (_next == _oldest)
            {
                // Once the write position reaches the oldest item, that item is overwritten and
                // the next slot down becomes the oldest. When this drops to -1, the wrap check
                // below moves it to the top slot.
                _oldest--;
            }

            _buffer[_next--] = val;

            //increment count
            if (_count < _maxLength)
            {
                _count++;
            }

            // Check the wrap around condition.
            if (_oldest == -1)
            {
                _oldest = _maxLength - 1;
            }

            if (_next == -1)
            {
                _next = _maxLength - 1;
            }
        }

        /// <summary>
        /// Return the maximum number of items the Queue can hold.
        /// </summary>
        public int MaxLength
        {
            get { return _maxLength; }
        }

        /// <summary>
        /// Access an item randomly by referencing it by position in the buffer.
        /// </summary>
        public object this[int index]
        {
            get
            {
                lock (this)
                {
                    if ((index < 0) || (index >= _count))
                        throw new System.InvalidOperationException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkJobResultHistoryQueueBounds"));

                    object ret;
                    // Logical index 0 is the newest item, and higher indexes are older. Because
                    // writes move downward, adding the index walks back toward older items. For
                    // example, with _maxLength 3 and _newest 1, index 1 reads slot 2.
                    ret = _buffer[(index + _newest) % _maxLength];
                    return ret;
                }
            }
        }

        /// <summary>
        /// Used to determine if an object is still in the queue or not.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Contains(object obj)
        {
            int ind = IndexOf(obj);

            if (ind == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Used to determine if an object is still in the queue or not.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int IndexOf(object obj)
        {
            lock (this)
            {
                for (int i = 0; i < _count; i++)
                {
                    // This compares references, so an equal but distinct object is not found.
                    if (this[i] == obj)
                    {
                        return i;
                    }
                }

                return -1;
            }
        }

        /// <summary>
        /// Used to be able to "reset" the Queue.  Erases all elements currently in the queue.
        /// </summary>
        public void Clear()
        {
            lock (this)
            {
                _buffer = new object[_maxLength];
                ResetCounters();

                OnItemsChanged();
            }
        }

        public event EventHandler ItemsChanged;

        #region ICollection

        // ICollection methods.
        public bool IsSynchronized
        {
            // Callers synchronise on SyncRoot. Each member here locks the instance itself, and
            // that instance is what SyncRoot returns.
            get { return false; }
        }
        public int Count
        {
            get { lock (this) { return _count; } }
        }

        public void CopyTo(Array array, int index)
        {
            lock (this)
            {
                for (int i = 0; i < _count; i++)
                {
                    array.SetValue(this[i], index++);
                }
            }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public IEnumerator GetEnumerator()
        {
            lock (this)
            {
                // The lock covers only creating the enumerator. Enumerating afterwards is not
                // guarded against concurrent enqueues.
                return new CogHistoryQueueEnumerator(this);
            }
        }

        #endregion ICollection

        private void OnItemsChanged()
        {
            // The handler runs while the queue lock is still held, because Enqueue and Clear call
            // this from inside their lock.
            if (ItemsChanged != null)
                ItemsChanged(this, new EventArgs());
        }

        int _maxLength;               //max number of samples.
        object[] _buffer;             //circular buffer for the samples.
        int _oldest;                  //circular buffer index of oldest point.
        int _next;                    //index into the circular buffer of position to replace with next point.
        int _newest;                  //index into circular buffer of position containing the newest point.
        int _count;                   //number of elements in the buffer
    }
}
