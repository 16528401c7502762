using System.Collections;
using System.Collections.Generic;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// Base of the UI library's collections: a list kept in InnerList (a derived class may hand its own list)
    /// that raises Changed with state flags.
    /// </summary>
    public abstract class CollectionBase<T> : ChangedEventBase, IList<T>
    {
        private readonly List<T> _items = new List<T>();

        protected CollectionBase()
        {
        }

        protected CollectionBase(CollectionBase<T> other)
        {
            foreach (T item in other)
                InnerList.Add(item);
        }

        protected virtual IList<T> InnerList
        {
            get { return _items; }
        }

        protected IList<T> List
        {
            get { return this; }
        }

        protected virtual object Clone()
        {
            return MemberwiseClone();
        }

        public T this[int index]
        {
            get { return InnerList[index]; }
            set
            {
                T oldValue = InnerList[index];
                InnerList[index] = value;
                OnReplacedItem(index, oldValue, value);
            }
        }

        public int Count
        {
            get { return InnerList.Count; }
        }

        public bool IsReadOnly
        {
            get { return InnerList.IsReadOnly; }
        }

        public void Add(T item)
        {
            InnerList.Add(item);
        }

        public void Clear()
        {
            OnClearing();
            InnerList.Clear();
        }

        public bool Contains(T item)
        {
            return InnerList.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            InnerList.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return InnerList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return InnerList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            InnerList.Insert(index, item);
        }

        public bool Remove(T item)
        {
            int index = InnerList.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            T value = InnerList[index];
            InnerList.RemoveAt(index);
            OnRemovedItem(index, value);
        }

        /// <summary>
        /// Called before the items are cleared, while they are still in the list.
        /// </summary>
        protected virtual void OnClearing()
        {
        }

        protected virtual void OnRemovedItem(int index, T value)
        {
        }

        protected virtual void OnReplacedItem(int index, T oldValue, T newValue)
        {
        }
    }
}
