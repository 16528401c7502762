using System;
using System.Collections;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    [Serializable]
    public sealed class CogRandomAccessQueue : Cognex.VisionPro.Implementation.CogSerializableObjectBase
    {
        #region Constructor
        /// <summary>
        /// Create a new queue with max default length of 32.
        /// </summary>
        public CogRandomAccessQueue()
            : this(32)
        {
        }

        /// <summary>
        /// Create a queue with a specified length.  Currently allows for a dynamic resize of the buffer.
        /// </summary>
        /// <param name="capacity"></param>
        public CogRandomAccessQueue(int capacity)
        {
            // setup capacity and buffer. 
            _capacity = capacity;
            // Items are stored in fixed slots. _orderList holds the slot indexes in queue order,
            // and _freeList holds the unused slots as a stack.
            _data = new object[_capacity];

            _orderList = new ArrayList(_capacity);
            _freeList = new ArrayList(_capacity);

            _overflowing = false;

            // make the free list contain all of the indexes in reverse order 
            // so it acts like a stack.
            for (int i = _capacity - 1; i >= 0; i--)
            {
                // The indexes are pushed in reverse, so popping the top hands out slot 0 first.
                _freeList.Add(i);
            }
        }

        /// <summary>
        /// Initializes a new instance of this class from serialized data.
        /// This method is an implementation of the ISerializeable interface
        /// used by the serialization framework and should not be called
        /// from your code.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        private CogRandomAccessQueue(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Clear all items
        /// </summary>
        public void Clear()
        {
            _orderList.Clear();
            _freeList.Clear();

            for (int i = _capacity - 1; i >= 0; i--)
            {
                _freeList.Add(i);
                _data[i] = null;
            }

            _overflowing = false;
        }

        #region Enqueue/Dequeue stuff
        public void Enqueue(object obj)
        {
            int freeCount = _freeList.Count;

            if (freeCount > 0)
            {
                int index = (int)_freeList[freeCount - 1];

                // remove it from the free pile
                _freeList.RemoveAt(freeCount - 1);

                // add it to the ordered list
                _orderList.Add(index);

                // set the object
                _data[index] = obj;
            }
            else
            {
                // we need to overwrite the last element in the ordered list.
                int index = (int)_orderList[_orderList.Count - 1];

                // set the object
                _data[index] = obj;
                // This stays true until the next dequeue. A single dequeue clears it, whatever
                // happened before.
                _overflowing = true;
            }

            // take care of notifying listeners
            OnEnqueued();                
        }

        public object Dequeue()
        {
            if (_orderList.Count > 0)
            {
                // get a pointer from the head of the ordered list.
                int index = (int)_orderList[0];

                // remove it from the ordered list
                _orderList.RemoveAt(0);

                // retreive the data
                object ret = _data[index];
                _data[index] = null;

                // put it on the free list
                _freeList.Add(index);

                // Freeing a slot always ends the overflow condition.
                _overflowing = false;

                return ret;
            }
            throw new CogQueueEmptyException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkRAQueueDequeue"));            
        }

        public object Dequeue(int index)
        {
            if (_orderList.Count == 0)
                throw new CogQueueEmptyException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkRAQueueDequeue"));
            // A negative index is not checked here. It reaches ArrayList, which throws
            // ArgumentOutOfRangeException instead.
            if (index >= _orderList.Count)
                throw new IndexOutOfRangeException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkRAQueueDequeueIndex2"), index));

            // get a pointer from the ordered list at the index.
            int i = (int)_orderList[index];

            // retreive the data
            object ret = _data[i];
            _data[i] = null;

            // remove it from the ordered list
            _orderList.RemoveAt(index);

            // put it on the free list
            _freeList.Add(i);

            _overflowing = false;

            return ret;
        }

        public object Peek(int index)
        {
            if (_orderList.Count == 0)
                throw new CogQueueEmptyException(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkRAQueuePeek1"));
            if (index >= _orderList.Count)
                throw new IndexOutOfRangeException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Core.Resources.CogResourceKeys), "RkRAQueuePeek2"), index));

            // get a pointer from the ordered list at the index.
            int i = (int)_orderList[index];

            // return the data
            return _data[i];
        }
        #endregion

        /// <summary>
        /// Property to access the buffer size of the queue.  If the buffer is resized,
        /// it will keep the oldest point as element 0.  If the new buffer is smaller than 
        /// the old buffer, it will truncate elements until the new buffer size is met, keeping the oldest
        /// points in the buffer.
        /// </summary>
        public int Capacity
        {
            get { return _capacity; }
            set { Resize(value); }
        }

        /// <summary>
        /// Property to return the current number of elements in the Queue.
        /// </summary>
        public int Count
        {
            get { return _orderList.Count; }
        }

        /// <summary>
        /// Property to return the current number of available capacity in the Queue.
        /// This indicates nofing about the overflow condition.
        /// </summary>
        public int AvailableCount
        {
            get { return _freeList.Count; }
        }

        public bool IsOverflowing
        {
            get
            {
                return _overflowing;
            }
        }

        public bool IsFull
        {
            get
            {
                // Full means every slot is in use. It says nothing about whether an overwrite has
                // already happened.
                return (Count == Capacity);
            }
        }
        #endregion

        #region Utility methods
        private void Resize(int newCapacity)
        {
            // Allow for a dynamic resizing of the buffer.
            int iTime;
            if (newCapacity == _capacity)
            {
                // no resize needed.
                return;
            }

            // A capacity of zero is ignored, and the old buffer stays as it is.
            if (newCapacity == 0)
            {
                // no buffer?
                return;
            }

            // create a new data, ordering list and a freelist
            object[] newData = new object[newCapacity];
            ArrayList newOrderList = new ArrayList(newCapacity);
            ArrayList newFreeList = new ArrayList(newCapacity);

            if (_orderList.Count > 0)
            {
                // the count of elements on the ordered pile.
                if (newCapacity > _capacity)
                {
                    // new buffer is bigger than the old one.

                    // copy the old data into the first x elements of the new list.
                    Array.Copy(_data, newData, _capacity);

                    // copy the ordering list over
                    for (int i = 0; i < _orderList.Count; i++)
                    {
                        newOrderList.Add(_orderList[i]);
                    }

                    // copy the free lists over
                    for (int i = 0; i < _freeList.Count; i++)
                    {
                        newFreeList.Add(_freeList[i]);
                    }

                    // add any additional spaces to the free list (in reverse order).
                    for (iTime = newCapacity - 1; iTime >= _capacity; iTime--)
                    {
                        newFreeList.Add(iTime);
                    }

                }
                else
                {
                    // new buffer is smaller than the old one.
                    // copy over the entries from the ordered list.

                    // setup the new free list so it contains every entry (in reverse order)
                    for (int i = newCapacity - 1; i >= 0; i--)
                    {
                        newFreeList.Add(i);
                    }

                    // copy the data to the new data chunk.
                    for (int i = 0; i < _orderList.Count && i < newCapacity; i++)
                    {
                        // get the pointer for the 'ith' element
                        int dataIndex = (int)_orderList[i];

                        // copy the data
                        newData[i] = _data[dataIndex];
                        // Allow the old object to be destroyed later
                        _data[dataIndex] = null;

                        // build an ordered list
                        newOrderList.Add(i);

                        // remove the index from the new free list
                        newFreeList.RemoveAt(newFreeList.Count - 1);
                    }
                }

            }
            else
            {
                // no elements on the ordered list, empty queue.
                // just build the free list.
                // setup the new free list so it contains every entry (in reverse order)
                for (int i = newCapacity - 1; i >= 0; i--)
                {
                    newFreeList.Add(i);
                }
            }

            // assign everything.
            _orderList = newOrderList;
            _freeList = newFreeList;
            _data = newData;
            _capacity = newCapacity;
        }
        #endregion

        #region Events
        public delegate void EnqueuedEventHandler(Object sender, System.EventArgs e);
        public event EnqueuedEventHandler Enqueued;
        internal void OnEnqueued()
        {
            Object staleCopy = null;
            // The handler is copied to a local before it is invoked, so a concurrent unsubscribe
            // can't null it between the check and the call.
            System.Threading.Interlocked.Exchange(ref staleCopy, Enqueued);
            if (staleCopy != null)
            {
                ((EnqueuedEventHandler)staleCopy)(this, new System.EventArgs());
            }
        }
        #endregion

        #region for VisualRandomAccessQueue
        /// <summary>
        /// These return the live internal structures, not copies, so callers can change the queue's
        /// state through them.
        /// </summary>
        public ArrayList OrderList()
        {
            return _orderList;
        }

        public ArrayList FreeList()
        {
            return _freeList;
        }

        public object[] Data()
        {
            return _data;
        }
        #endregion

        #region Private members
        private int _capacity;  // the size of the buffer.  Set after the buffer is allocated,
        // only changed it you also change the buffer.
        private ArrayList _orderList; // the list of data points (random number to the buffer) in the correct order. 
        private ArrayList _freeList;  // the list of position in the buffer that are not in use.
        private object[] _data; // the object data

        private bool _overflowing = false;

        #endregion

    }
}
