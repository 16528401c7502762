using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Rbbt;
using MivaNix;
using EventArgs = System.EventArgs;

namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// A list of objects that raise Changed, funnelled into one ItemChanged event (the sender is the item that changed);
    /// it also tells of items inserted, removed and replaced and of the list being cleared.
    /// </summary>
    public class ChangedEventFunnel : IList<IChangedEvent>
    {
        private readonly List<IChangedEvent> _items = new List<IChangedEvent>();

        public event EventHandler<ChangedEventArgs> ItemChanged;

        public event EventHandler Cleared;

        public event EventHandler<CollectionInsertEventArgs<IChangedEvent>> InsertedItem;

        public event EventHandler<CollectionRemoveEventArgs<IChangedEvent>> RemovedItem;

        public event EventHandler<CollectionReplaceEventArgs<IChangedEvent>> ReplacedItem;

        public IChangedEvent this[int index]
        {
            get { return _items[index]; }
            set
            {
                IChangedEvent oldItem = _items[index];
                Unhook(oldItem);
                _items[index] = value;
                Hook(value);
                if (ReplacedItem != null)
                    ReplacedItem(this, new CollectionReplaceEventArgs<IChangedEvent>(index, oldItem, value));
            }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(IChangedEvent item)
        {
            Insert(_items.Count, item);
        }

        public void Insert(int index, IChangedEvent item)
        {
            _items.Insert(index, item);
            Hook(item);
            if (InsertedItem != null)
                InsertedItem(this, new CollectionInsertEventArgs<IChangedEvent>(index, item));
        }

        public bool Remove(IChangedEvent item)
        {
            int index = _items.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            IChangedEvent item = _items[index];
            _items.RemoveAt(index);
            Unhook(item);
            if (RemovedItem != null)
                RemovedItem(this, new CollectionRemoveEventArgs<IChangedEvent>(index, item));
        }

        public void Clear()
        {
            foreach (IChangedEvent item in _items)
                Unhook(item);
            _items.Clear();
            if (Cleared != null)
                Cleared(this, EventArgs.Empty);
        }

        public bool Contains(IChangedEvent item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(IChangedEvent item)
        {
            return _items.IndexOf(item);
        }

        public void CopyTo(IChangedEvent[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<IChangedEvent> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void Hook(IChangedEvent item)
        {
            if (item != null)
                item.Changed += Item_Changed;
        }

        private void Unhook(IChangedEvent item)
        {
            if (item != null)
                item.Changed -= Item_Changed;
        }

        private void Item_Changed(object sender, ChangedEventArgs e)
        {
            if (ItemChanged != null)
                ItemChanged(sender, e);
        }
    }
}
