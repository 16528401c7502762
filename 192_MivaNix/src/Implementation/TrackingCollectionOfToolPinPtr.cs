/*
 * Abstract base for a collection of ToolPin items that acts both as an indexed, event-raising list
 * and as a read-only dictionary keyed by string. Subclasses supply the storage, keys, events and
 * native handle through the abstract members, and this base only adds the dictionary-shaped views
 * on top of them. Pair enumeration, Keys and Values all walk indices 0 to Count-1 and call Key,
 * TryGetByIndex or the string indexer, so they show whatever those members return at the time of
 * reading.
 */
using System;
using System.Collections;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Implementation
{
    using EventArgs = System.EventArgs;
    using System.Collections.Generic;


    public abstract class TrackingCollectionOfToolPinPtr : ChangedEventShareableBase,
            Cognex.Rbbt.IReadOnlyCollection<ToolPin>,
            IReadOnlyList<ToolPin>,
            Cognex.Rbbt.ICollection<ToolPin>,
            IList<ToolPin>,
            ICollectionEvents<ToolPin>,
            Cognex.Rbbt.IReadOnlyDictionary<string, ToolPin>
    {
        /// <summary>
        /// SfItem and SfCount are distinct single bits, so they can be combined with bitwise OR and
        /// tested independently.
        /// </summary>
        public const long SfItem = 0x1;
        public const long SfCount = 0x2;
        public override abstract IInteropHandle Handle { get; }
        public override abstract event EventHandler<ChangedEventArgs> Changed;

        public abstract event EventHandler<EventArgs> Clearing;
        public abstract event EventHandler<EventArgs> Cleared;

        public abstract event EventHandler<CollectionInsertEventArgs<ToolPin>> InsertingItem;
        public abstract event EventHandler<CollectionInsertEventArgs<ToolPin>> InsertedItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovingItem;
        public abstract event EventHandler<CollectionMoveEventArgs> MovedItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<ToolPin>> RemovingItem;
        public abstract event EventHandler<CollectionRemoveEventArgs<ToolPin>> RemovedItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<ToolPin>> ReplacingItem;
        public abstract event EventHandler<CollectionReplaceEventArgs<ToolPin>> ReplacedItem;

        public abstract event EventHandler<CancelChangingStringEventArgs> TrackedItemNameChanging;


        public abstract int Count { get; }

        public abstract bool ContainsKey(string key);
        public abstract string Key(int index);
        public abstract ToolPin GetItemByKey(string key);
        public abstract bool TryGetValue(string key, out ToolPin value);
        public abstract bool TryGetByIndex(int index, out string key, out ToolPin value);

        public abstract ToolPin GetItem(int index);
        public abstract bool IsReadOnly { get; }
        public abstract long Capacity { get; }
        public abstract void Add(ToolPin value);
        public abstract void Clear();
        public abstract bool Contains(ToolPin item);
        public abstract int IndexOf(ToolPin item);
        public abstract void Insert(int index, ToolPin value);
        public abstract void setItem(int index, ToolPin value);
        public abstract void Move(int fromIndex, int toIndex);
        public abstract bool Remove(ToolPin value);
        public abstract void RemoveAt(int index);
        public abstract bool Remove(string nameOrID);
        public abstract void Reserve(long index);

        public override abstract int ChangedEventSuspended { get; }
        public abstract override void ResumeAndRaiseChangedEvent();
        public abstract override void SuspendChangedEvent();
        public abstract override TypeMeta GetTypeMeta();
        public abstract override string ToString();
        public abstract void CopyTo(ToolPin[] array, int arrayIndex);
        public abstract IEnumerator<ToolPin> GetEnumerator();
        
        public abstract ToolPin this[int index] { set; get; }
        public abstract ToolPin this[string key] { get; }

        public abstract bool Contains(KeyValuePair<string, ToolPin> item);
        public abstract void CopyTo(KeyValuePair<string, ToolPin>[] array, int arrayIndex);


        IEnumerator IEnumerable.GetEnumerator()
        {
            // The cast always succeeds because the generic IEnumerator<ToolPin> derives from the
            // non-generic IEnumerator.
            return (IEnumerator)this.GetEnumerator();
        }

        /// <summary>
        /// The first access creates the wrapper and later accesses return the same cached instance
        /// from _keys; the wrapper keeps no copy of the keys and reads them through the parent on
        /// each call.
        /// </summary>
        public ICollection<string> Keys => _keys ?? (_keys = new KeysCollection(this));
        IEnumerable<string> IReadOnlyDictionary<string, ToolPin>.Keys => Keys;
        public ICollection<ToolPin> Values => _values ?? (_values = new ValuesCollection(this));
        IEnumerable<ToolPin> IReadOnlyDictionary<string, ToolPin>.Values => Values;

        IEnumerator<KeyValuePair<string, ToolPin>> IEnumerable<KeyValuePair<string, ToolPin>>.GetEnumerator()
        {
            // Count is read once before the loop, so later changes to the collection do not change
            // how many indices are visited. Any index where TryGetByIndex returns false is
            // skipped, so fewer than Count pairs can come out: with Count 3 and index 1 failing,
            // only the pairs for indices 0 and 2 are yielded.
            var count = Count;
            for (var i = 0; i < count; i++)
                if (TryGetByIndex(i, out var key, out var value))
                    yield return new KeyValuePair<string, ToolPin>(key, value);
        }


        private KeysCollection _keys;
        private ValuesCollection _values;


        protected TrackingCollectionOfToolPinPtr()
        {
        }

        /// <summary>
        /// Read-only view of the parent's keys; every mutating member throws NotSupportedException,
        /// and all reads go back to the parent.
        /// </summary>
        private class KeysCollection : ICollection<string>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ToolPin> _parent;

            public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ToolPin> parent)
            {
                _parent = parent;
            }

            public IEnumerator<string> GetEnumerator()
            {
                // The count is fixed when enumeration starts, and each key is fetched by position
                // through Key(i).
                var count = _parent.Count;
                for (var i = 0; i < count; i++)
                    yield return _parent.Key(i);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public void Add(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public bool Contains(string item)
            {
                // Membership uses the parent's key lookup rather than scanning the enumerated
                // keys.
                return _parent.ContainsKey(item);
            }

            public void CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new System.ArgumentNullException(nameof(array) + " is null");

                // An arrayIndex equal to array.Length is accepted, but the size check below then
                // passes only when Count is 0.
                if (arrayIndex < 0 || arrayIndex > array.Length)
                    throw new System.ArgumentOutOfRangeException(nameof(arrayIndex) + " is out of range");

                // With an array of length 5, arrayIndex 2 and Count 4, only 3 slots remain, so
                // this throws before any element is written.
                if (array.Length - arrayIndex < Count)
                    throw new System.ArgumentException("Array is too small");

                foreach (var item in this)
                    array[arrayIndex++] = item;
            }

            public bool Remove(string item)
            {
                throw new System.NotSupportedException("Keys are read-only");
            }

            public int Count => _parent.Count;
            public bool IsReadOnly => true;
        }

        /// <summary>
        /// Read-only view of the parent's values, produced in index order by looking up each
        /// position's key.
        /// </summary>
        private class ValuesCollection : ICollection<ToolPin>
        {
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, ToolPin> _parent;

            public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, ToolPin> parent)
            {
                _parent = parent;
            }

            public IEnumerator<ToolPin> GetEnumerator()
            {
                var count = _parent.Count;
                // Each value takes two calls, Key(i) and then the string indexer. If two indices
                // share a key, both yield whatever the indexer returns for that key.
                for (var i = 0; i < count; i++)
                    yield return _parent[_parent.Key(i)];
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public void Add(ToolPin item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public void Clear()
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public bool Contains(ToolPin item)
            {
                // A linear scan that compares with the == operator, which means reference identity
                // unless ToolPin overloads it.
                foreach (var value in this)
                    if (value == item)
                        return true;

                return false;
            }

            public void CopyTo(ToolPin[] array, int arrayIndex)
            {
                // The values are buffered into a list and then copied with Array.CopyTo. That call
                // checks for a null or too-small target array, since this method does no checks of
                // its own.
                var values = new List<ToolPin>(Count);
                foreach (var value in this)
                    values.Add(value);
                values.ToArray().CopyTo(array, arrayIndex);
            }

            public bool Remove(ToolPin item)
            {
                throw new System.NotSupportedException("Values are read-only");
            }

            public int Count => _parent.Count;
            public bool IsReadOnly => true;
        }
    }
}
