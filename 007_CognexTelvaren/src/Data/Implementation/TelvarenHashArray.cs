using System.Collections;
using System.Collections.Generic;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// A list of objects kept in order of their hash codes, so that all the items with one hash
    /// code stand side by side and are found by a binary search. Items with equal hash codes keep
    /// the order they were added in.
    /// </summary>
    public class TelvarenHashArray : IEnumerable
    {
        private readonly List<object> _items;
        private readonly List<int> _hashes;

        public TelvarenHashArray()
        {
            _items = new List<object>();
            _hashes = new List<int>();
        }

        public TelvarenHashArray(int capacity)
        {
            _items = new List<object>(capacity);
            _hashes = new List<int>(capacity);
        }

        public TelvarenHashArray(TelvarenHashArray other)
        {
            _items = new List<object>(other._items);
            _hashes = new List<int>(other._hashes);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public object this[int index]
        {
            get { return _items[index]; }
        }

        private static int HashOf(object item)
        {
            return item == null ? 0 : item.GetHashCode();
        }

        /// <summary>
        /// The index of the first item whose hash code is not less than hashCode.
        /// </summary>
        private int LowerBound(int hashCode)
        {
            int lo = 0, hi = _hashes.Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                if (_hashes[mid] < hashCode) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        /// <summary>
        /// Adds the item after any items that have the same hash code.
        /// </summary>
        public void Add(object item)
        {
            int hashCode = HashOf(item);
            int count;
            int index = IndexOfAll(hashCode, out count);
            int at = index < 0 ? LowerBound(hashCode) : index + count;
            _items.Insert(at, item);
            _hashes.Insert(at, hashCode);
        }

        /// <summary>
        /// Replaces the items that have the item's hash code with the item.
        /// </summary>
        public void StoreItem(object item)
        {
            RemoveAll(HashOf(item));
            Add(item);
        }

        /// <summary>
        /// The first item with the hash code, or null.
        /// </summary>
        public object GetItem(int hashCode)
        {
            int index = IndexOf(hashCode);
            return index < 0 ? null : _items[index];
        }

        /// <summary>
        /// The index of the first item with the hash code (or -1), and in count how many follow it with that hash code.
        /// </summary>
        public int IndexOfAll(int hashCode, out int count)
        {
            int first = LowerBound(hashCode);
            int last = first;
            while (last < _hashes.Count && _hashes[last] == hashCode) last++;
            count = last - first;
            return count == 0 ? -1 : first;
        }

        public int IndexOf(int hashCode)
        {
            int count;
            return IndexOfAll(hashCode, out count);
        }

        public int IndexOf(object item)
        {
            int count;
            int first = IndexOfAll(HashOf(item), out count);
            for (int i = 0; i < count; i++)
            {
                if (Equals(_items[first + i], item)) return first + i;
            }
            return -1;
        }

        public bool Remove(object item)
        {
            int index = IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
            _hashes.RemoveAt(index);
        }

        /// <summary>
        /// Removes every item with the hash code.
        /// </summary>
        public void RemoveAll(int hashCode)
        {
            int count;
            int first = IndexOfAll(hashCode, out count);
            if (count > 0)
            {
                _items.RemoveRange(first, count);
                _hashes.RemoveRange(first, count);
            }
        }

        public void Clear()
        {
            _items.Clear();
            _hashes.Clear();
        }

        public void CopyTo(System.Array array, int arrayIndex)
        {
            ((ICollection)_items).CopyTo(array, arrayIndex);
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
