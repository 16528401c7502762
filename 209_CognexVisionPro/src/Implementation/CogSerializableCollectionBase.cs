using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A serializable list that raises the ICogCollectionEvents around every change and a Changed
    /// event (bit Sf0) after it. Derived classes extend the virtual On* methods; an exception thrown
    /// from an -ing method cancels the change.
    /// </summary>
    [Serializable]
    public class CogSerializableCollectionBase : CogSerializableChangedEventBase, IList, ICogCollectionEvents, ICloneable
    {
        #region State flags
        private const long Sf0 = 1;

        /// <summary>
        /// The first state flag that derived classes use.
        /// </summary>
        protected const long SfNextSf = 2;
        #endregion

        private ArrayList mInnerList = new ArrayList();

        public event CogCollectionInsertEventHandler InsertingItem;
        public event CogCollectionInsertEventHandler InsertedItem;
        public event CogCollectionRemoveEventHandler RemovingItem;
        public event CogCollectionRemoveEventHandler RemovedItem;
        public event CogCollectionReplaceEventHandler ReplacingItem;
        public event CogCollectionReplaceEventHandler ReplacedItem;
        public event CogCollectionMoveEventHandler MovingItem;
        public event CogCollectionMoveEventHandler MovedItem;
        public event EventHandler Clearing;
        public event EventHandler Cleared;

        public CogSerializableCollectionBase()
        {
        }

        /// <summary>
        /// A deep copy of other: items that are ICloneable are cloned, and each goes through the
        /// insert hooks, so derived classes index the copies as they would added items.
        /// </summary>
        public CogSerializableCollectionBase(CogSerializableCollectionBase other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            foreach (object item in other.mInnerList)
            {
                ICloneable cloneable = item as ICloneable;
                ((IList)this).Add(cloneable != null ? cloneable.Clone() : item);
            }
        }

        protected CogSerializableCollectionBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (mInnerList == null)
                mInnerList = new ArrayList();
        }

        /// <summary>
        /// The items themselves; changes made here raise no events.
        /// </summary>
        protected virtual IList InnerList
        {
            get { return mInnerList; }
        }

        /// <summary>
        /// This collection as an IList; changes made through it raise the events.
        /// </summary>
        protected IList List
        {
            get { return this; }
        }

        public int Count
        {
            get { return InnerList.Count; }
        }

        public void Clear()
        {
            OnClearing();
            InnerList.Clear();
            OnCleared();
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= InnerList.Count)
                throw new ArgumentOutOfRangeException("index");
            object value = InnerList[index];
            OnRemovingItem(index, value);
            InnerList.RemoveAt(index);
            OnRemovedItem(index, value);
        }

        /// <summary>
        /// Moves the item at fromIndex so that it ends up at toIndex.
        /// </summary>
        public void Move(int fromIndex, int toIndex)
        {
            if (fromIndex < 0 || fromIndex >= InnerList.Count)
                throw new ArgumentOutOfRangeException("fromIndex");
            if (toIndex < 0 || toIndex >= InnerList.Count)
                throw new ArgumentOutOfRangeException("toIndex");
            if (fromIndex == toIndex)
                return;
            OnMovingItem(fromIndex, toIndex);
            object value = InnerList[fromIndex];
            InnerList.RemoveAt(fromIndex);
            InnerList.Insert(toIndex, value);
            OnMovedItem(fromIndex, toIndex);
        }

        /// <summary>
        /// A copy holding the same items; derived classes return deep copies.
        /// </summary>
        protected virtual object Clone()
        {
            CogSerializableCollectionBase copy = (CogSerializableCollectionBase)Activator.CreateInstance(GetType(), true);
            foreach (object item in InnerList) copy.InnerList.Add(item);
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #region hooks
        protected virtual void OnClearing()
        {
            Clearing.Raise(this, new EventArgs());
        }

        protected virtual void OnCleared()
        {
            Cleared.Raise(this, new EventArgs());
            this.OnChanged(Sf0);
        }

        protected virtual void OnInsertingItem(int index, object value)
        {
            if (InsertingItem != null)
                InsertingItem(this, new CogCollectionInsertEventArgs(index, value));
        }

        protected virtual void OnInsertedItem(int index, object value)
        {
            if (InsertedItem != null)
                InsertedItem(this, new CogCollectionInsertEventArgs(index, value));
            this.OnChanged(Sf0);
        }

        protected virtual void OnRemovingItem(int index, object value)
        {
            if (RemovingItem != null)
                RemovingItem(this, new CogCollectionRemoveEventArgs(index, value));
        }

        protected virtual void OnRemovedItem(int index, object value)
        {
            if (RemovedItem != null)
                RemovedItem(this, new CogCollectionRemoveEventArgs(index, value));
            this.OnChanged(Sf0);
        }

        protected virtual void OnReplacingItem(int index, object oldValue, object newValue)
        {
            if (ReplacingItem != null)
                ReplacingItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
        }

        protected virtual void OnReplacedItem(int index, object oldValue, object newValue)
        {
            if (ReplacedItem != null)
                ReplacedItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
            this.OnChanged(Sf0);
        }

        protected virtual void OnMovingItem(int fromIndex, int toIndex)
        {
            if (MovingItem != null)
                MovingItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
        }

        protected virtual void OnMovedItem(int fromIndex, int toIndex)
        {
            if (MovedItem != null)
                MovedItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
            this.OnChanged(Sf0);
        }
        #endregion

        #region IList
        int IList.Add(object value)
        {
            int index = InnerList.Count;
            OnInsertingItem(index, value);
            InnerList.Insert(index, value);
            OnInsertedItem(index, value);
            return index;
        }

        void IList.Insert(int index, object value)
        {
            if (index < 0 || index > InnerList.Count)
                throw new ArgumentOutOfRangeException("index");
            OnInsertingItem(index, value);
            InnerList.Insert(index, value);
            OnInsertedItem(index, value);
        }

        void IList.Remove(object value)
        {
            int index = InnerList.IndexOf(value);
            if (index < 0)
                throw new ArgumentException("The item is not in the collection.", "value");
            RemoveAt(index);
        }

        object IList.this[int index]
        {
            get { return InnerList[index]; }
            set
            {
                if (index < 0 || index >= InnerList.Count)
                    throw new ArgumentOutOfRangeException("index");
                object oldValue = InnerList[index];
                OnReplacingItem(index, oldValue, value);
                InnerList[index] = value;
                OnReplacedItem(index, oldValue, value);
            }
        }

        bool IList.Contains(object value)
        {
            return InnerList.Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return InnerList.IndexOf(value);
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        /// <summary>Copies the items into the array from the index on (236's tab collection keeps its order so).</summary>
        public void CopyTo(Array array, int index)
        {
            InnerList.CopyTo(array, index);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            InnerList.CopyTo(array, index);
        }

        object ICollection.SyncRoot
        {
            get { return InnerList.SyncRoot; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }
        #endregion
    }

    /// <summary>
    /// Typed form of <see cref="CogSerializableCollectionBase"/>: an item of another type is
    /// refused before the InsertingItem and ReplacingItem events.
    /// </summary>
    [Serializable]
    public class CogSerializableCollectionBase<T> : CogSerializableCollectionBase, IList<T>
    {
        public CogSerializableCollectionBase()
        {
        }

        public CogSerializableCollectionBase(CogSerializableCollectionBase<T> other)
            : base(other)
        {
        }

        protected CogSerializableCollectionBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public T this[int index]
        {
            get { return (T)InnerList[index]; }
            set { List[index] = value; }
        }

        public void Add(T value)
        {
            List.Add(value);
        }

        public void Insert(int index, T value)
        {
            List.Insert(index, value);
        }

        public bool Remove(T value)
        {
            int index = InnerList.IndexOf(value);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public bool Contains(T value)
        {
            return InnerList.Contains(value);
        }

        public int IndexOf(T value)
        {
            return InnerList.IndexOf(value);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            InnerList.CopyTo(array, arrayIndex);
        }

        public new IEnumerator<T> GetEnumerator()
        {
            foreach (object item in InnerList)
                yield return (T)item;
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        protected override void OnInsertingItem(int index, object value)
        {
            CheckType(value);
            base.OnInsertingItem(index, value);
        }

        protected override void OnReplacingItem(int index, object oldValue, object newValue)
        {
            CheckType(newValue);
            base.OnReplacingItem(index, oldValue, newValue);
        }

        private static void CheckType(object value)
        {
            if (value == null ? default(T) != null : !(value is T))
                throw new ArgumentException("The item is not of type " + typeof(T).Name + ".", "value");
        }
    }
}
