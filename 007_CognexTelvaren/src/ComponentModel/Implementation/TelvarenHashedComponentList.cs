using System.Collections;
using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Collection that maintains the elements ordered by ascending hash code.
    /// </summary>
    [ComVisible(false)]
    [TelvarenSerializable]
    public class TelvarenHashedComponentList : TelvarenComponentList
    {
        /// <summary>
        /// Inserts the item in collection according to its hash code
        /// </summary>
        /// <param name="item">the item to add. It can not be null</param>
        public override void Add(ITelvarenComponent item)
        {
            if (item == null) throw new ArgumentNullException("item");

            int hashCode = item.GetHashCode();
            int insertionIndex;

            if (InternalList.Count == 0 || hashCode >= InternalList[InternalList.Count - 1].GetHashCode())
            {
                insertionIndex = InternalList.Count;
            }
            else
            {
                int count;
                int index = IndexOfAll(hashCode, out count);
                if (index < 0)
                    insertionIndex = ~index;
                else
                    insertionIndex = index + count;
            }
            InternalInsert(insertionIndex, item);
        }

        public override void Insert(int index, ITelvarenComponent item)
        {
            throw new NotSupportedException("This list maintains items in hash code order and does not support inserting items at a specific index");
        }

        public override int IndexOf(object value)
        {
            int hashCode = value.GetHashCode();
            int index = IndexOf(hashCode);
            if (index >= 0)
            {
                object item = this[index];
                do
                {
                    if (object.ReferenceEquals(item, value))
                        return index;

                    ++index;
                    if (index >= Count) break;
                    item = this[index];
                } while (item.GetHashCode() == hashCode);
            }
            return -1;
        }
        /// <param name="count">returns the number of elements retuned on this search</param>
        public int IndexOfAll(int hashCode, out int count)
        {
            int index = IndexOf(hashCode);
            if (index < 0) count = 0;
            else
            {
                int i = index + 1;
                while (i < InternalList.Count && InternalList[i].GetHashCode() == hashCode)
                    ++i;

                count = i - index;
            }

            return index;
        }

        public int IndexOf(int hashCode)
        {
            int index = InternalList.BinarySearch(0, InternalList.Count, hashCode, HashCodeComparer.Only);

            // binary search is not stable, so now we have to roll back to the first item with the same hash code
            while (index > 0 && InternalList[index - 1].GetHashCode() == hashCode)
            {
                --index;
            }

            return index;
        }

        /// <summary>
        /// Compares the values inside the collection
        /// </summary>
        private class HashCodeComparer : IComparer
        {
            public static readonly HashCodeComparer Only = new HashCodeComparer();

            public int Compare(object x, object y)
            {
                int left = x.GetHashCode();
                int right = y.GetHashCode();
                if (left > right)
                    return 1;
                if (left < right)
                    return -1;

                return 0;
            }
        }
    }
}
