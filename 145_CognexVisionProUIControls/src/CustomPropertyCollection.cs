/*
 * Builds an ordered, editable list of CustomProperty objects by parsing the device's
 * custom-property text from CustomPropertyAccess, one property per line. All list mutations go
 * through Insert, Add, RemoveAt, Remove, Move, Clear and the indexer setter. Each one raises a
 * "-ing" event before touching the inner list and an "-ed" event afterward, so listeners see both
 * states. ToString concatenates each property's own line, and WriteToFifo pushes that text back
 * through the same access object, completing the read–edit–write round trip.
 */
using System.Collections;
using System.Collections.Generic;

using Cognex.Rbbt;
using MivaNix.Acquisition;

namespace Cognex.VisionProUI.Controls
{
    internal class CustomPropertyCollection :  IList<CustomProperty>, ICollectionEvents<CustomProperty>, ICollection
    {
        public CustomPropertyCollection(
          CustomPropertyAccess access)
        {
            _mAccess = access;

            // Splitting on the individual CR and LF characters with RemoveEmptyEntries drops the
            // blank pieces between them. For example, "Write\tGain\t5\n\rCommand\tReset\n\r"
            // yields ["Write\tGain\t5", "Command\tReset"].
            string[] customPropString = 
                access.CustomPropsAsString.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            _internalList = new List<CustomProperty>();

            foreach (string item in customPropString)
            {
                CustomProperty prop = null;
                // Field 0 is the verb and is never checked; field 1 is the feature name and field
                // 2 the value.
                string[] components = item.Split("\t".ToCharArray());
                CustomPropertyTypeConstants type;
                // A lookup failure falls back to integer. A line with only one field throws
                // IndexOutOfRangeException at components[1], is caught here, and then fails the
                // length check below.
                try
                {
                    type = access.GetFeatureType(components[1]);
                }
                catch (System.Exception)
                {
                    type = CustomPropertyTypeConstants.TypeInteger;
                }
                // The type found above is not used for two-field lines; they always become
                // commands with an empty value.
                if (components.Length == 2) // command
                {
                    prop = new CustomProperty(CustomPropertyTypeConstants.TypeCommand, components[1], "");
                }
                else if (components.Length == 3) // param
                {
                    // Enum choices are fetched fresh from the device for each enum line.
                    if (type == CustomPropertyTypeConstants.TypeEnum)
                        prop = new CustomProperty(components[1], new List<string>(access.GetValidEnumValues(components[1])), components[2]);
                    else
                        prop = new CustomProperty(type, components[1], components[2]);
                }
                else
                {
                    // A line with fewer than two or more than three fields aborts the whole
                    // construction, so no partial collection is returned.
                    throw new System.ArgumentException("Error parsing CustomProperty input string");
                }
                _internalList.Add(prop);
            }
        }

        public IEnumerator<CustomProperty> GetEnumerator()
        {
            return this._internalList.GetEnumerator();
        }

        /// <summary>
        /// Removal happens before insertion, so toIndex is a position in the shortened list. For
        /// example, Move(0, 2) on [A, B, C] removes A to give [B, C], then inserts at 2 to give [B,
        /// C, A].
        /// </summary>
        public void Move(int fromIndex, int toIndex)
        {
            OnMovingItem(fromIndex, toIndex);
            CustomProperty item = _internalList[fromIndex];
            _internalList.RemoveAt(fromIndex);
            _internalList.Insert(toIndex, item);
            OnMovedItem(fromIndex, toIndex);
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (CustomProperty property in _internalList)
            {
                sb.Append(property.ToString());    
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the device's entire custom-property text with the current list, in list order,
        /// in the same format the constructor parses.
        /// </summary>
        public void WriteToFifo()
        {
            _mAccess.CustomPropsAsString = this.ToString();
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _internalList.GetEnumerator();
        }

        #endregion // IEnumerable Members

        #region ICollectionEvents<CustomProperty> Members
        //
        // Events
        //
        #region Events
        public event System.EventHandler<System.EventArgs> Clearing;
        public event System.EventHandler<System.EventArgs> Cleared;
        public event System.EventHandler<CollectionInsertEventArgs<CustomProperty>> InsertingItem;
        public event System.EventHandler<CollectionInsertEventArgs<CustomProperty>> InsertedItem;
        public event System.EventHandler<CollectionRemoveEventArgs<CustomProperty>> RemovingItem;
        public event System.EventHandler<CollectionRemoveEventArgs<CustomProperty>> RemovedItem;
        public event System.EventHandler<CollectionReplaceEventArgs<CustomProperty>> ReplacingItem;
        public event System.EventHandler<CollectionReplaceEventArgs<CustomProperty>> ReplacedItem;
        /// <summary>
        /// Move events carry only the two indices, not the item.
        /// </summary>
        public event System.EventHandler<CollectionMoveEventArgs> MovingItem;
        public event System.EventHandler<CollectionMoveEventArgs> MovedItem;
        #endregion Events

        /// <summary>
        /// Call the custom Clearing event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnClearing()
        {
            // Each On* helper invokes its handler only when at least one subscriber exists.
            if (Clearing != null)
                Clearing(this, new System.EventArgs());
        }

        /// <summary>
        /// Call the custom Cleared event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnCleared()
        {
            if (Cleared != null)
                Cleared(this, new System.EventArgs());
        }


        /// <summary>
        /// Call the custom InsertingItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnInsertingItem(int index, CustomProperty value)
        {
            if (InsertingItem != null)
                InsertingItem(this, new CollectionInsertEventArgs<CustomProperty>(index, value));
        }

        /// <summary>
        /// Call the custom InsertedItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnInsertedItem(int index, CustomProperty value)
        {
            if (InsertedItem != null)
                InsertedItem(this, new CollectionInsertEventArgs<CustomProperty>(index, value));
        }

        /// <summary>
        /// Call the custom RemovingItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnRemovingItem(int index, CustomProperty value)
        {
            if (RemovingItem != null)
                RemovingItem(this, new CollectionRemoveEventArgs<CustomProperty>(index, value));
        }

        /// <summary>
        /// Call the custom RemovedItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnRemovedItem(int index, CustomProperty value)
        {
            if (RemovedItem != null)
                RemovedItem(this, new CollectionRemoveEventArgs<CustomProperty>(index, value));
        }

        /// <summary>
        /// Call the custom ReplacingItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnReplacingItem(int index, CustomProperty oldValue, CustomProperty newValue)
        {
            if (ReplacingItem != null)
                ReplacingItem(this, new CollectionReplaceEventArgs<CustomProperty>(index, oldValue, newValue));
        }

        /// <summary>
        /// Call the custom ReplacedItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnReplacedItem(int index, CustomProperty oldValue, CustomProperty newValue)
        {
            if (ReplacedItem != null)
                ReplacedItem(this, new CollectionReplaceEventArgs<CustomProperty>(index, oldValue, newValue));
        }

        /// <summary>
        /// Call the custom MovingItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnMovingItem(int fromIndex, int toIndex)
        {
            if (MovingItem != null)
                MovingItem(this, new CollectionMoveEventArgs(fromIndex, toIndex));
        }

        /// <summary>
        /// Call the custom MovedItem event handler if there are any 
        /// listeners to the event.
        /// </summary>
        public void OnMovedItem(int fromIndex, int toIndex)
        {
            if (MovedItem != null)
                MovedItem(this, new CollectionMoveEventArgs(fromIndex, toIndex));
        }

        #endregion // ICollectionEvents<T> Members

        #region IList<CustomProperty> Members

        public int IndexOf(CustomProperty item)
        {
            return _internalList.IndexOf(item);
        }

        /// <summary>
        /// The Inserting event fires before the list changes, so handlers still see the old
        /// contents.
        /// </summary>
        public void Insert(int index, CustomProperty item)
        {
            OnInsertingItem(index, item);
            _internalList.Insert(index, item);
            OnInsertedItem(index, item);
        }

        public void RemoveAt(int index)
        {
            // The item is read first so both events can carry it; an out-of-range index throws
            // before any event fires.
            CustomProperty oldValue = _internalList[index];
            OnRemovingItem(index, oldValue);
            _internalList.RemoveAt(index);
            OnRemovedItem(index, oldValue);
        }

        public CustomProperty this[int index]
        {
            get
            {
                return _internalList[index];
            }
            set
            {
                // Replace events carry both the outgoing and incoming items at the same index.
                CustomProperty oldValue = _internalList[index];
                OnReplacingItem(index, oldValue, value);
                _internalList[index] = value;
                OnReplacedItem(index, oldValue, value);
            }
        }

        #endregion // IList<CustomProperty> Members

        #region ICollection<CustomProperty> Members


        public void Add(CustomProperty item)
        {
            // Both events report the same index. For example, with Count 3, Inserting reports 3
            // and Inserted reports 4 - 1 = 3.
            OnInsertingItem(_internalList.Count, item);
            _internalList.Add(item);
            OnInsertedItem(_internalList.Count - 1, item);
        }

        public void Clear()
        {
            OnClearing();
            _internalList.Clear();
            OnCleared();
        }

        public bool Contains(CustomProperty item)
        {
            return _internalList.Contains(item);
        }

        public void CopyTo(CustomProperty[] array, int arrayIndex)
        {
            _internalList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _internalList.Count; }
        }

        /// <summary>
        /// The collection is always reported as editable.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(CustomProperty item)
        {
            // The index is looked up first so the events can report a position. An absent item
            // returns false without raising any event. Both IndexOf and List.Remove act on the
            // first equal occurrence, so the index matches the removed element.
            int index = _internalList.IndexOf(item);
            if (index < 0)
                return false;
            OnRemovingItem(index, item);
            bool result = _internalList.Remove(item);
            OnRemovedItem(index, item);
            return result;
        }

        #endregion // ICollection<CustomProperty> Members

        #region ICollection Members

        public void CopyTo(System.Array array, int index)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public bool IsSynchronized
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public object SyncRoot
        {
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        #endregion // ICollection Members         

        /// <summary>
        /// List order is the order in which properties are written back to the device.
        /// </summary>
        private List<CustomProperty> _internalList = null;
        /// <summary>
        /// Kept only so that WriteToFifo can write to the same source the constructor read from.
        /// </summary>
        CustomPropertyAccess               _mAccess = null;
    }
}
