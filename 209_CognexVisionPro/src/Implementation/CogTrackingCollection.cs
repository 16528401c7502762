using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.Implementation
{
    /// <summary>
    /// A collection of tracked items (items with an ID and a unique name, such as tool block
    /// terminals): an item is found by its ID or its name, a rename to a name that another item
    /// holds is refused, and an item's changes come out as the collection's Changed event.
    /// </summary>
    [Serializable]
    public class CogTrackingCollection<T> : CogSerializableCollectionBase<T>, IDeserializationCallback
        where T : ICogTrackingCollectionTrackedItem
    {
        /// <summary>Raised with this flag when an item is renamed.</summary>
        public const long SfTrackedItemName = 2L;
        /// <summary>Raised with this flag when an item's value type changes.</summary>
        public const long SfTrackedItemValueType = 4L;
        /// <summary>Raised with this flag when anything else of an item changes.</summary>
        public const long SfTrackedItem = 8L;
        protected new const long SfNextSf = 16L;

        /// <summary>Raised before an item of the collection is renamed; a handler may cancel.</summary>
        public event CogCancelChangingEventHandler<string> TrackedItemNameChanging;

        public CogTrackingCollection()
        {
        }

        protected CogTrackingCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>The item whose ID, or else whose name, is key.</summary>
        public T this[string key]
        {
            get
            {
                int index = IndexOf(key);
                if (index < 0)
                    throw new CogCollectionKeyNotFoundException("No item with the key " + key + ".");
                return this[index];
            }
        }

        /// <summary>Index of the item whose ID, or else whose name, is key; -1 when there is none.</summary>
        public int IndexOf(string key)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].ID == key) return i;
            for (int i = 0; i < Count; i++)
                if (this[i].Name == key) return i;
            return -1;
        }

        public bool Contains(string key)
        {
            return IndexOf(key) >= 0;
        }

        public void Remove(string key)
        {
            int index = IndexOf(key);
            if (index < 0)
                throw new CogCollectionKeyNotFoundException("No item with the key " + key + ".");
            RemoveAt(index);
        }

        protected override void OnInsertingItem(int index, object value)
        {
            base.OnInsertingItem(index, value);
            CheckUniqueName(((T)value).Name, null);
        }

        protected override void OnInsertedItem(int index, object value)
        {
            Track((T)value);
            base.OnInsertedItem(index, value);
        }

        protected override void OnReplacingItem(int index, object oldValue, object newValue)
        {
            base.OnReplacingItem(index, oldValue, newValue);
            CheckUniqueName(((T)newValue).Name, oldValue);
        }

        protected override void OnReplacedItem(int index, object oldValue, object newValue)
        {
            Untrack((T)oldValue);
            Track((T)newValue);
            base.OnReplacedItem(index, oldValue, newValue);
        }

        protected override void OnRemovedItem(int index, object value)
        {
            Untrack((T)value);
            base.OnRemovedItem(index, value);
        }

        protected override void OnClearing()
        {
            foreach (T item in this) Untrack(item);
            base.OnClearing();
        }

        public virtual void OnDeserialization(object sender)
        {
            foreach (T item in this) Track(item);
        }

        private void CheckUniqueName(string name, object except)
        {
            foreach (T item in this)
                if (!ReferenceEquals(item, except) && item.Name == name)
                    throw new CogCollectionDuplicateKeyException("The collection holds an item named " + name + " already.");
        }

        private void Track(T item)
        {
            Untrack(item);
            item.NameChanging += Item_NameChanging;
            item.Changed += Item_Changed;
            if (item is CogTrackedItemBase tracked) tracked._Parent = this;
        }

        private void Untrack(T item)
        {
            item.NameChanging -= Item_NameChanging;
            item.Changed -= Item_Changed;
            if (item is CogTrackedItemBase tracked && ReferenceEquals(tracked._Parent, this)) tracked._Parent = null;
        }

        private void Item_NameChanging(object sender, CogCancelChangingEventArgs<string> e)
        {
            TrackedItemNameChanging?.Invoke(sender, e);
            if (e.Cancel) return;
            foreach (T item in this)
                if (!ReferenceEquals(item, sender) && item.Name == e.NewValue)
                {
                    e.Cancel = true;
                    e.Exception = new CogCollectionDuplicateKeyException("The collection holds an item named " + e.NewValue + " already.");
                    return;
                }
        }

        private void Item_Changed(object sender, CogChangedEventArgs e)
        {
            long flags = SfTrackedItem;
            if ((e.StateFlags & CogTrackedItemBase.SfName) != 0) flags |= SfTrackedItemName;
            if ((e.StateFlags & CogTrackedItemBase.SfValueType) != 0) flags |= SfTrackedItemValueType;
            OnChanged(flags);
        }
    }
}
