using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Serialization.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    ///     An ordered collection that stores key/<see cref="IPellaRioData" /> pairs
    ///     and raises collection events whenever its contents change.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Cognex.VisionPro.PellaRioDataContainer")]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F9D47278-3B31-4DAE-9847-2A0C3B9BCA5C")]
    [Serializable]
    public class PellaRioDataContainer : CogSerializableChangedEventBase, IList<KeyValuePair<string, IPellaRioData>>,
        IDictionary<string, IPellaRioData>, ICogCollectionEvents, IDeserializationCallback,
        IPellaRioData, Interop.IPellaRioData, IPellaRioDataContainerLegacy
    {
        /// <summary>
        /// Guards OnDeserialization so it runs at most once per instance. The copy constructor
        /// carries this flag over, so a copy of an already loaded container never repeats the
        /// legacy conversion.
        /// </summary>
        [NonSerialized] private bool mDeserialized = false;
        /// <summary>
        /// Holds contents saved in the older dictionary-based format until OnDeserialization moves
        /// them into mList. It is null at all other times.
        /// </summary>
        [NonSerialized] private Dictionary<string, IPellaRioData> mLegacy = null;
        /// <summary>
        /// The single store for all entries. Its order is the index order used by every indexer,
        /// event and extraction method.
        /// </summary>
        private List<KeyValuePair<string, IPellaRioData>> mList = null;

#region Serialization Flags

        /// <summary>
        ///     The special flag value that indicates all part serialization flags are to be serialized/deserialized.
        /// </summary>
        private const long Sf0 = 0x0000000000000001;

        /// <summary>
        ///     The part serialization flag for the Collection Item property.
        /// </summary>
        public const long SfItem = 0x0000000000000001;

        /// <summary>
        ///     The part serialization flag to serialize the collection count.
        /// </summary>
        public const long SfCount = 0x00000000000000002;

        /// <summary>
        ///     The last serialization flag index used in this class. Derived classes should start their flags with (LastSf * 2).
        /// </summary>
        protected const long SfNextSf = 0x0000000000000004;

#endregion

#region ctor

        /// <summary>
        ///     Standard copy constructor, copies all key/value pairs of the specified collection.
        /// </summary>
        /// <param name="Other">The collection to copy.</param>
        public PellaRioDataContainer(PellaRioDataContainer Other)
        {
            if (Other == null)
                throw new ArgumentNullException(nameof(Other));

            HasChanged = Other.HasChanged;
            mDeserialized = Other.mDeserialized;
            // Only the pairs are copied. The IPellaRioData values are references, so both
            // containers share the same image objects. Event handlers are not carried over to the
            // new instance.
            mList = new List<KeyValuePair<string, IPellaRioData>>(Other.mList);
        }

        /// <summary>
        ///     Standard empty constructor.
        /// </summary>
        public PellaRioDataContainer()
        {
            mList = new List<KeyValuePair<string, IPellaRioData>>();
        }

#endregion

#region Implementation of ICogCollectionEvents

#region Clearing event

        /// <summary>
        ///     The event that fires before the entire collection is cleared (<see cref="Clear" />),
        ///     also named "Clearing".
        /// </summary>
        [field: NonSerialized]
        public virtual event EventHandler Clearing;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="Clearing" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_Clearing(object sender, EventArgs e)
        {
            if (Clearing != null)
                Clearing(sender, e);
        }

#endregion

#region Cleared event

        /// <summary>
        ///     The event that fires after the entire collection has cleared (<see cref="Clear" />),
        ///     also named "Cleared".
        /// </summary>
        [field: NonSerialized]
        public virtual event EventHandler Cleared;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="Cleared" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_Cleared(object sender, EventArgs e)
        {
            if (Cleared != null)
                Cleared(sender, e);
        }

#endregion

#region InsertingItem event

        /// <summary>
        ///     The event that fires before an item is inserted,
        ///     also named "InsertingItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionInsertEventHandler InsertingItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="InsertingItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_InsertingItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (InsertingItem != null)
                InsertingItem(sender, e);
        }

#endregion

#region InsertedItem event

        /// <summary>
        ///     The event that fires after an item is inserted,
        ///     also named "InsertedItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionInsertEventHandler InsertedItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="InsertedItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (InsertedItem != null)
                InsertedItem(sender, e);
        }

#endregion

#region RemovingItem event

        /// <summary>
        ///     The event that fires before an item is removed (<see cref="RemoveAt(int)" />),
        ///     also named "RemovingItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionRemoveEventHandler RemovingItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="RemovingItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_RemovingItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (RemovingItem != null)
                RemovingItem(sender, e);
        }

#endregion

#region RemovedItem event

        /// <summary>
        ///     The event that fires after an item is removed (<see cref="RemoveAt(int)" />),
        ///     also named "RemovedItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionRemoveEventHandler RemovedItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="RemovedItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            if (RemovedItem != null)
                RemovedItem(sender, e);
        }

#endregion

#region ReplacingItem event

        /// <summary>
        ///     The event that fires before an item is replaced through an indexer,
        ///     also named "ReplacingItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionReplaceEventHandler ReplacingItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="ReplacingItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (ReplacingItem != null)
                ReplacingItem(sender, e);
        }

#endregion

#region ReplacedItem event

        /// <summary>
        ///     The event that fires after an item is replaced through an indexer,
        ///     also named "ReplacedItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionReplaceEventHandler ReplacedItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="ReplacedItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (ReplacedItem != null)
                ReplacedItem(sender, e);
        }

#endregion

#region MovingItem event

        /// <summary>
        ///     The event that fires before an item is moved (<see cref="Move(int,int)" />),
        ///     also named "MovingItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionMoveEventHandler MovingItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="MovingItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_MovingItem(object sender, CogCollectionMoveEventArgs e)
        {
            if (MovingItem != null)
                MovingItem(sender, e);
        }

#endregion

#region MovedItem event

        /// <summary>
        ///     The event that fires after an item is moved (<see cref="Move(int,int)" />),
        ///     also named "MovedItem".
        /// </summary>
        [field: NonSerialized]
        public virtual event CogCollectionMoveEventHandler MovedItem;

        /// <summary>
        ///     Invokes the handlers registered for the <see cref="MovedItem" /> event.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The event data.</param>
        protected virtual void raise_MovedItem(object sender, CogCollectionMoveEventArgs e)
        {
            if (MovedItem != null)
                MovedItem(sender, e);
        }

#endregion

        /// <summary>
        ///     Fires the Clearing event.
        /// </summary>
        protected virtual void OnClearing()
        {
            raise_Clearing(this, new EventArgs());
        }

        /// <summary>
        ///     Fires the Cleared event.
        /// </summary>
        protected virtual void OnCleared()
        {
            raise_Cleared(this, new EventArgs());
            // Cleared and the change notification fire even when the collection was already empty.
            // No per-item RemovingItem/RemovedItem events are raised by Clear.
            OnChanged(SfItem | SfCount);
        }

        /// <summary>
        ///     Fires the InsertingItem event.
        /// </summary>
        /// <param name="index">The index at which the new item will be inserted.</param>
        /// <param name="value">The value of the new item.</param>
        protected virtual void OnInsertingItem(int index, object value)
        {
            raise_InsertingItem(this, new CogCollectionInsertEventArgs(index, value));
        }

        /// <summary>
        ///     Fires the InsertedItem event.
        /// </summary>
        /// <param name="index">The index at which the new item was inserted.</param>
        /// <param name="value">The value of the new item.</param>
        protected virtual void OnInsertedItem(int index, object value)
        {
            raise_InsertedItem(this, new CogCollectionInsertEventArgs(index, value));
            OnChanged(SfItem | SfCount);
        }

        /// <summary>
        ///     Fires the RemovingItem event.
        /// </summary>
        /// <param name="index">The index of the item to be removed.</param>
        /// <param name="value">The value of the item to be removed.</param>
        protected virtual void OnRemovingItem(int index, object value)
        {
            raise_RemovingItem(this, new CogCollectionRemoveEventArgs(index, value));
        }

        /// <summary>
        ///     Fires the RemovedItem event.
        /// </summary>
        /// <param name="index">The index of the item that was removed.</param>
        /// <param name="value">The value of the item that was removed.</param>
        protected virtual void OnRemovedItem(int index, object value)
        {
            raise_RemovedItem(this, new CogCollectionRemoveEventArgs(index, value));
            OnChanged(SfItem | SfCount);
        }

        /// <summary>
        ///     Fires the ReplacingItem event.
        /// </summary>
        /// <param name="index">The index of the existing item to be replaced.</param>
        /// <param name="oldValue">The value of the existing item to be replaced.</param>
        /// <param name="newValue">The value of the new item.</param>
        protected virtual void OnReplacingItem(int index, object oldValue, object newValue)
        {
            raise_ReplacingItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
        }

        /// <summary>
        ///     Fires the ReplacedItem event.
        /// </summary>
        /// <param name="index">The index of the existing item that was replaced.</param>
        /// <param name="oldValue">The value of the existing item that was replaced.</param>
        /// <param name="newValue">The value of the new item.</param>
        protected virtual void OnReplacedItem(int index, object oldValue, object newValue)
        {
            raise_ReplacedItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
            // A replace leaves the count unchanged, so only SfItem is reported. Insert, remove and
            // clear report SfItem | SfCount.
            OnChanged(SfItem);
        }

        /// <summary>
        ///     Fires the MovingItem event.
        /// </summary>
        /// <param name="fromIndex">The index of the existing item to be moved.</param>
        /// <param name="toIndex">The index of the new location.</param>
        protected virtual void OnMovingItem(int fromIndex, int toIndex)
        {
            raise_MovingItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
        }

        /// <summary>
        ///     Fires the MovedItem event.
        /// </summary>
        /// <param name="fromIndex">The index of the existing item to be moved.</param>
        /// <param name="toIndex">The index of the new location.</param>
        protected virtual void OnMovedItem(int fromIndex, int toIndex)
        {
            raise_MovedItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
            // A move also leaves the count unchanged, so only SfItem is reported.
            OnChanged(SfItem);
        }

#endregion

#region IDeserializationCallback Members

        public virtual void OnDeserialization(Object sender)
        {
            if (!mDeserialized)
            {
                // The flag is set before any work, so a second callback does nothing and the
                // legacy contents are never appended twice.
                mDeserialized = true;

                if (mLegacy != null)
                {
                    // Whatever mList held is discarded. The container's order then follows the
                    // dictionary's enumeration order, not any index order the older format had.
                    mList = new List<KeyValuePair<string, IPellaRioData>>();
                    // A Dictionary restored by the formatter is not filled until its own
                    // deserialization callback runs, so it must be completed here before it is
                    // enumerated. Enumerating it first would copy nothing.
                    mLegacy.OnDeserialization(this);

                    foreach (KeyValuePair<string, IPellaRioData> pair in mLegacy)
                    {
                        mList.Add(pair);
                    }

                    // Dropping the dictionary after the copy keeps mList as the only store once
                    // loading is done.
                    mLegacy = null;
                }
            }
        }

#endregion

#region IDictionary<string,IPellaRioData> Members

        /// <summary>
        ///     Gets or sets the element with the specified key. Setting a key that does not exist adds a new element.
        /// </summary>
        /// <value>The element with the specified key.</value>
        /// <exception cref="System.ArgumentNullException">The specified key is null.</exception>
        /// <exception cref="System.ArgumentException">The specified key is empty.</exception>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">The specified key does not exist.</exception>
        public virtual IPellaRioData this[string key]
        {
            get
            {
                // Only null is rejected here. A missing key throws KeyNotFoundException with the
                // key as its message.
                if (key == null)
                    throw new ArgumentNullException(nameof(key));

                int i = IndexOf(key);
                if (i < 0)
                    throw new KeyNotFoundException(key);

                return mList[i].Value;
            }
            set
            {
                if (key == null)
                    throw new ArgumentNullException(nameof(key));
                // Empty keys are rejected only on the setting paths, Add and this setter.
                if (key == "")
                    throw new ArgumentException(nameof(key));

                int i = IndexOf(key);
                if (i < 0)
                {
                    // The count is read before the add, so the events report the index the new
                    // entry lands at. For example, with 3 entries the new one is reported at index
                    // 3.
                    int j = mList.Count;
                    KeyValuePair<string, IPellaRioData> newPair =
                        new KeyValuePair<string, IPellaRioData>(key, value);

                    // The object handed to the Inserting/Inserted events is the boxed
                    // KeyValuePair, not the bare value. Handlers must cast to the pair type. A
                    // handler that throws in InsertingItem stops the change before mList is
                    // touched.
                    OnInsertingItem(j, newPair);
                    mList.Add(newPair);
                    // OnInsertedItem raises OnChanged only after the InsertedItem handlers return.
                    // If a handler throws, the entry stays added but no change notification
                    // follows.
                    OnInsertedItem(j, newPair);
                }
                else
                {
                    KeyValuePair<string, IPellaRioData> oldPair = mList[i];
                    KeyValuePair<string, IPellaRioData> newPair =
                        new KeyValuePair<string, IPellaRioData>(key, value);

                    OnReplacingItem(i, oldPair, newPair);
                    mList[i] = newPair;
                    OnReplacedItem(i, oldPair, newPair);
                }
            }
        } // this[string]

#endregion

#region IList<KeyValuePair<string,IPellaRioData>> Members

        /// <summary>
        ///     Gets or sets the value of the element at the specified index. Setting keeps the element's key.
        /// </summary>
        /// <value>The value of the element at the specified index.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     The specified <paramref name="index" /> is not within the bounds allowed by
        ///     the collection.
        /// </exception>
        public virtual IPellaRioData this[int index]
        {
            get
            {
                int n = mList.Count;
                if (index >= 0 && index < n)
                {
                    KeyValuePair<string, IPellaRioData> pair = mList[index];
                    return pair.Value;
                }
                else
                    throw new ArgumentOutOfRangeException(nameof(index));
            }
            set
            {
                int n = mList.Count;
                if (index >= 0 && index < n)
                {
                    // Setting by index keeps the existing key and replaces only the value.
                    KeyValuePair<string, IPellaRioData> oldPair = mList[index];
                    KeyValuePair<string, IPellaRioData> newPair =
                        new KeyValuePair<string, IPellaRioData>(oldPair.Key, value);

                    OnReplacingItem(index, oldPair, newPair);
                    mList[index] = newPair;
                    OnReplacedItem(index, oldPair, newPair);
                }
                else
                    throw new ArgumentOutOfRangeException(nameof(index));
            }
        } // this[int]

        KeyValuePair<string, IPellaRioData> IList<KeyValuePair<string, IPellaRioData>>.this[int index]
        {
            get
            {
                int n = mList.Count;
                if (index >= 0 && index < n)
                    return mList[index];
                else
                    throw new ArgumentOutOfRangeException(nameof(index));
            }
            set
            {
                int n = mList.Count;
                if (index >= 0 && index < n)
                {
                    if (value.Key == null)
                        throw new ArgumentNullException(nameof(value) + ".Key");
                    if (value.Key == "")
                        throw new ArgumentException(nameof(value) + ".Key");
                    int i = IndexOf(value.Key);
                    if (i >= 0 && i != index) throw new ArgumentException(nameof(value) + ".Key");

                    KeyValuePair<string, IPellaRioData> oldPair = mList[index];
                    // This setter replaces the whole pair, so the key changes to the one supplied.
                    KeyValuePair<string, IPellaRioData> newPair = value;

                    OnReplacingItem(index, oldPair, newPair);
                    mList[index] = newPair;
                    OnReplacedItem(index, oldPair, newPair);
                }
                else
                    throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        /// <summary>
        ///     Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:IEnumerator" /> that can be used to iterate through the collection.</returns>
        public virtual IEnumerator<KeyValuePair<string, IPellaRioData>> GetEnumerator()
        {
            // This is the List<T> enumerator. Any change to the container while it is being
            // enumerated, including one made from an event handler, makes the next MoveNext throw
            // InvalidOperationException.
            return mList.GetEnumerator();
        }

        /// <summary>
        ///     Gets the number of elements contained in the collection.
        /// </summary>
        /// <value>The number of elements contained in the collection.</value>
        public virtual int Count
        {
            get { return mList.Count; }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is read only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return ((ICollection<KeyValuePair<string, IPellaRioData>>)mList).IsReadOnly; }
        }

        /// <summary>
        ///     Adds the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="System.ArgumentNullException">key</exception>
        /// <exception cref="System.ArgumentException">key</exception>
        public virtual void Add(string key, IPellaRioData value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (key == "")
                throw new ArgumentException(nameof(key));

            // The duplicate check is a linear scan, so each keyed add costs O(n).
            if (ContainsKey(key)) throw new ArgumentException(nameof(key));

            int i = mList.Count;
            KeyValuePair<string, IPellaRioData> newPair =
                new KeyValuePair<string, IPellaRioData>(key, value);
            OnInsertingItem(i, newPair);
            mList.Add(newPair);
            OnInsertedItem(i, newPair);
        } // Add

        /// <summary>
        ///     Adds the specified pair.
        /// </summary>
        /// <param name="pair">The pair.</param>
        /// <exception cref="System.ArgumentException">pair.Key</exception>
        /// <exception cref="System.ArgumentNullException">pair.Key</exception>
        public virtual void Add(KeyValuePair<string, IPellaRioData> pair)
        {
            // The key is validated here, but the value is not. Null values are accepted and
            // stored.
            if (pair.Key == null)
                throw new ArgumentNullException(nameof(pair) + ".Key");
            if (pair.Key == "")
                throw new ArgumentException(nameof(pair) + ".Key");

            if (ContainsKey(pair.Key)) throw new ArgumentException(nameof(pair) + ".Key");

            int i = mList.Count;
            // The pair is passed to the events as given, including a null Value.
            OnInsertingItem(i, pair);
            mList.Add(pair);
            OnInsertedItem(i, pair);
        } // Add

        /// <summary>
        ///     Adds a native vision data object by its pointer (the engine's legacy form). The
        ///     engine is not part of this build, so no native object can be taken in.
        /// </summary>
        void IPellaRioDataContainerLegacy.Add(string Key, IntPtr Value)
        {
            throw new NotSupportedException("Native vision data cannot be added: the engine is not part of this build.");
        }

        /// <summary>
        ///     Removes all items from the collection and fires the related events.
        /// </summary>
        public virtual void Clear()
        {
            OnClearing();
            mList.Clear();
            OnCleared();
        }

        /// <summary>
        ///     Gets the index of the specified value. Uses <see cref="object.ReferenceEquals(object,object)" /> to compare
        ///     objects.
        /// </summary>
        /// <param name="value">The value to look for.</param>
        /// <returns>
        ///     The index of the first occurence of the specified value or -1 if it does not appear in the
        ///     collection.
        /// </returns>
        public virtual int IndexOf(IPellaRioData value)
        {
            int result = -1;

            int n = mList.Count;
            for (int i = 0; i < n; ++i)
            {
                KeyValuePair<string, IPellaRioData> pair = mList[i];
                // Reference comparison means only the same object instance matches. A null
                // argument matches the first entry whose value is null.
                if (object.ReferenceEquals(value, pair.Value))
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        ///     Determines the index of a specific key.
        /// </summary>
        /// <param name="key">The key to locate.</param>
        /// <returns>The index of key if found; otherwise, -1.</returns>
        public virtual int IndexOf(string key)
        {
            int result = -1;

            int n = mList.Count;
            for (int i = 0; i < n; ++i)
            {
                KeyValuePair<string, IPellaRioData> pair = mList[i];
                // Keys are compared with ordinal, case-sensitive string equality. The scan returns
                // the first matching index, so lookups by key always resolve to the earliest entry
                // with that key.
                if (key == pair.Key)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        ///     Determines the index of a key-value pair.
        /// </summary>
        /// <param name="pair">The pair to locate.</param>
        /// <returns>The index of the <paramref name="pair" /> if found; otherwise, -1.</returns>
        public virtual int IndexOf(KeyValuePair<string, IPellaRioData> pair)
        {
            // List.IndexOf compares the pair's key and value through their Equals methods. By
            // contrast, IndexOf(IPellaRioData) matches values by reference, so the two overloads
            // can disagree for equal but distinct objects.
            return mList.IndexOf(pair);
        } // IndexOf

        /// <summary>
        ///     Gets the key for the value at the given index.
        /// </summary>
        /// <param name="index">The index of the key to return.</param>
        /// <returns>The key at the given index.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">index</exception>
        public virtual string GetKey(int index)
        {
            int n = mList.Count;
            if (index >= 0 && index < n)
            {
                KeyValuePair<string, IPellaRioData> pair = mList[index];
                return pair.Key;
            }
            else
                throw new ArgumentOutOfRangeException(nameof(index));
        }

        /// <summary>
        ///     Determines whether the specified value is contained. Uses <see cref="object.ReferenceEquals(object,object)" />
        ///     to compare objects.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///     <c>true</c> if the specified value is found; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(IPellaRioData value)
        {
            return IndexOf(value) >= 0;
        }

        /// <summary>
        ///     Determines whether the specified key is contained.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///     <c>true</c> if the specified key is found; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(string key)
        {
            return IndexOf(key) >= 0;
        }

        /// <summary>
        ///     Determines whether the specified pair is found.
        /// </summary>
        /// <param name="pair">The pair.</param>
        /// <returns>
        ///     <c>true</c> if the specified pair is contained; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(KeyValuePair<string, IPellaRioData> pair)
        {
            return mList.Contains(pair);
        }

        /// <summary>
        ///     Copies the contents of this collection to the specified array, starting at the specified index.
        /// </summary>
        /// <param name="arr">The array destination.</param>
        /// <param name="index">The index where the first element will be written.</param>
        public virtual void CopyTo(KeyValuePair<string, IPellaRioData>[] arr, int index)
        {
            mList.CopyTo(arr, index);
        }

        /// <summary>
        ///     Removes the specified value, if found. Uses <see cref="object.ReferenceEquals(object,object)" /> to compare
        ///     objects.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the value was found; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(IPellaRioData value)
        {
            // A value that appears more than once is removed only at its first index.
            bool result = IndexOf(value) >= 0;
            if (result)
                RemoveAt(IndexOf(value));
            return result;
        }

        /// <summary>
        ///     Removes the element with the specified key, if found.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if the key was found; otherwise, <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(string key)
        {
            bool result = IndexOf(key) >= 0;
            if (result)
                RemoveAt(IndexOf(key));
            return result;
        }

        /// <summary>
        ///     Removes the specified pair, it found.
        /// </summary>
        /// <param name="pair">The pair to remove.</param>
        /// <returns><c>true</c> if the pair was found; otherwise <c>false</c>.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(KeyValuePair<string, IPellaRioData> pair)
        {
            bool result = IndexOf(pair) >= 0;
            if (result)
                RemoveAt(IndexOf(pair));
            return result;
        }

        /// <summary>
        ///     Removes the element at the specified index.
        /// </summary>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     The specified <paramref name="index" /> is not within the total range of the
        ///     collection.
        /// </exception>
        public virtual void RemoveAt(int index)
        {
            int n = mList.Count;
            if (index >= 0 && index < n)
            {
                KeyValuePair<string, IPellaRioData> pair = mList[index];
                // The removed pair is captured before removal, so RemovedItem can still report it.
                OnRemovingItem(index, pair);
                mList.RemoveAt(index);
                OnRemovedItem(index, pair);
            }
            else
                throw new ArgumentOutOfRangeException(nameof(index));
        } // RemoveAt

        /// <summary>
        ///     Inserts the specified key and value at the specified index.
        /// </summary>
        /// <param name="index">Index to insert at.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public virtual void Insert(int index, string key, IPellaRioData value)
        {
            KeyValuePair<string, IPellaRioData> pair = new KeyValuePair<string, IPellaRioData>(key, value);
            Insert(index, pair);
        } // Insert

        /// <summary>
        ///     Insert the specified pair.
        /// </summary>
        /// <param name="index">Index to insert at.</param>
        /// <param name="pair">Pair to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        ///     The specified <paramref name="index" /> is not within the total range of the
        ///     collection.
        /// </exception>
        public virtual void Insert(int index, KeyValuePair<string, IPellaRioData> pair)
        {
            if (pair.Key == null)
                throw new ArgumentNullException(nameof(pair) + ".Key");
            if (pair.Key == "")
                throw new ArgumentException(nameof(pair) + ".Key");

            if (ContainsKey(pair.Key)) throw new ArgumentException(nameof(pair) + ".Key");

            // index == Count is accepted and appends at the end.
            if (index >= 0 && index <= mList.Count)
            {
                OnInsertingItem(index, pair);
                mList.Insert(index, pair);
                OnInsertedItem(index, pair);
            }
            else
                throw new ArgumentOutOfRangeException(nameof(index));
        } // Insert

        /// <summary>
        ///     Moves the specified from index.
        /// </summary>
        /// <param name="fromIndex">From index.</param>
        /// <param name="toIndex">To index.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">fromIndex</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">toIndex</exception>
        public virtual void Move(int fromIndex, int toIndex)
        {
            // Both indexes must name existing positions (0 to Count - 1), unlike Insert, which
            // also accepts Count. Because of the remove-then-insert, the item always ends at
            // toIndex. For example, [A,B,C] with Move(0,2) becomes [B,C,A].
            int n = mList.Count;
            if (fromIndex >= 0 && fromIndex < n)
            {
                if (toIndex >= 0 && toIndex < n)
                {
                    // Moving an item to its own index raises no events and no change notification.
                    if (fromIndex != toIndex)
                    {
                        // MovingItem fires before the list is touched, so a throwing handler
                        // leaves the order unchanged.
                        OnMovingItem(fromIndex, toIndex);
                        KeyValuePair<string, IPellaRioData> pair = mList[fromIndex];
                        mList.RemoveAt(fromIndex);
                        mList.Insert(toIndex, pair);
                        OnMovedItem(fromIndex, toIndex);
                    }
                    // else - moving an item to the same place does nothing
                }
                else
                    throw new ArgumentOutOfRangeException(nameof(toIndex));
            }
            else
                throw new ArgumentOutOfRangeException(nameof(fromIndex));
        }

        /// <summary>
        ///     Gets a collection containing the keys in this container.
        /// </summary>
        /// <value>The keys of this container.</value>
        public virtual ICollection<string> Keys
        {
            get
            {
                // Returns a new snapshot list in index order. Changing it does not affect the
                // container.
                List<string> list = new List<string>();

                foreach (KeyValuePair<string, IPellaRioData> pair in mList)
                {
                    list.Add(pair.Key);
                }

                return list;
            }
        } // Keys

        /// <summary>
        ///     Gets a collection containing the values in this container.
        /// </summary>
        /// <value>The values of this container.</value>
        public virtual ICollection<IPellaRioData> Values
        {
            get
            {
                // Returns a new snapshot list in index order. Changing it does not affect the
                // container.
                List<IPellaRioData> list = new List<IPellaRioData>();

                foreach (KeyValuePair<string, IPellaRioData> pair in mList)
                {
                    list.Add(pair.Value);
                }

                return list;
            }
        } // Values

        /// <summary>
        ///     Determines whether the container contains an element with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the container.</param>
        /// <returns>
        ///     <c>true</c> if the container contains an element with the specified key; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ContainsKey(string key)
        {
            return Contains(key);
        }

        /// <summary>
        ///     Determines whether the container contains an element with the specified value.
        /// </summary>
        /// <param name="value">The value to locate in the container.</param>
        /// <returns>
        ///     <c>true</c> if the container contains an element with the specified value; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ContainsValue(IPellaRioData value)
        {
            return Contains(value);
        }

        /// <summary>
        ///     Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key whose value to get.</param>
        /// <param name="value">
        ///     When this method returns, the value associated with the specified key, if the key is found;
        ///     otherwise, the default value for the type of the <paramref name="value" /> parameter. This parameter is passed
        ///     uninitialized.
        /// </param>
        /// <returns>
        ///     <c>true</c> if the container contains an element with the specified key; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool TryGetValue(string key, out IPellaRioData value)
        {
            // A missing key yields false with value set to null. A stored null value also yields
            // null, but with true.
            bool result = IndexOf(key) >= 0;
            if (result)
            {
                KeyValuePair<string, IPellaRioData> pair = mList[IndexOf(key)];
                value = pair.Value;
            }
            else
                value = null;

            return result;
        }

#endregion

        /// <summary>
        ///     Gets a value indicating whether this instance contains a collection of range images only and no other data.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance contains range images only; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsRangeImagesOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // An empty container reports false, not vacuously true.
                if (Count < 1)
                    return false;

                foreach (IPellaRioData item in Values)
                {
                    if (item == null)
                        return false;

                    Type type = item.GetType();
                    // The type match is exact, so a subclass of CogImage16Range makes the result
                    // false.
                    if (type != typeof(CogImage16Range))
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance contains 1 or more pairs of range images and grey images.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance contains range grey image pairs only; otherwise, <c>false</c>.
        /// </value>
        public bool ContainsRangeGreyImagePairsOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (Count < 1)
                    return false;

                foreach (IPellaRioData pair in Values)
                {
                    if (pair == null)
                        return false;

                    // Each value must be a PellaRioDataContainer (subclasses included) that is
                    // itself a range/grey pair. Any null value or other type makes the whole
                    // result false.
                    var dataContainer = pair as PellaRioDataContainer;
                    if (dataContainer == null)
                        return false;

                    if (!dataContainer.IsRangeGreyImagePair)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this instance contains only a single range image and grey image pair.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is a range image and grey image pair only; otherwise, <c>false</c>.
        /// </value>
        public bool IsRangeGreyImagePair
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A pair is exactly two entries with non-null values. One must be exactly a
                // CogImage16Range and the other exactly a CogImage16Grey. Two range images, or one
                // image of another type, give false.
                if (Count != 2)
                    return false;

                bool rangeImageFound = false;
                bool greyImageFound = false;

                foreach (IPellaRioData image in Values)
                {
                    if (image == null)
                        return false;

                    if (image.GetType() == typeof(CogImage16Range))
                        rangeImageFound = true;
                    else if (image.GetType() == typeof(CogImage16Grey))
                        greyImageFound = true;
                }

                return rangeImageFound && greyImageFound;
            }
        }

        /// <summary>
        ///     Gets the range images.
        /// </summary>
        /// <param name="rangeImages">The range images.</param>
        public void GetRangeImages(out CogImage16Range[] rangeImages)
        {
            var list = new List<CogImage16Range>();

            foreach (KeyValuePair<string, IPellaRioData> pair in mList)
            {
                IPellaRioData image = pair.Value;
                if (image != null)
                {
                    // Only values whose exact type is CogImage16Range are returned. Subclasses,
                    // null values and other types are skipped. Container order is preserved. An
                    // empty container yields an empty array, never null.
                    if (image.GetType() == typeof(CogImage16Range))
                        list.Add(image as CogImage16Range);
                }
            }

            var images = new CogImage16Range[list.Count];
            list.CopyTo(images);
            rangeImages = images;
        }

        /// <summary>
        ///     Gets the range images.
        /// </summary>
        /// <param name="rangeImages">The range images.</param>
        /// <param name="identifiers">The identifiers.</param>
        public void GetRangeImages(out CogImage16Range[] rangeImages, out string[] identifiers)
        {
            var imageList = new List<CogImage16Range>();
            var identifierList = new List<string>();

            foreach (KeyValuePair<string, IPellaRioData> pair in mList)
            {
                string key = pair.Key;

                IPellaRioData image = pair.Value;
                if (image != null)
                {
                    if (image.GetType() == typeof(CogImage16Range))
                    {
                        imageList.Add(image as CogImage16Range);
                        // identifiers[i] is the key of rangeImages[i]. Both arrays are filled in
                        // the same step, so their lengths always match.
                        identifierList.Add(key);
                    }
                }
            }

            int count = imageList.Count;
            var images = new CogImage16Range[count];
            imageList.CopyTo(images);
            var ids = new string[count];
            identifierList.CopyTo(ids);
            rangeImages = images;
            identifiers = ids;
        }

        /// <summary>
        ///     Gets the range and grey image pairs.
        /// </summary>
        /// <param name="rangeImages">The range images.</param>
        /// <param name="greyImages">The grey images.</param>
        public void GetRangeGreyImagePairs(out CogImage16Range[] rangeImages, out CogImage16Grey[] greyImages)
        {
            var rangeImageList = new List<CogImage16Range>();
            var greyImageList = new List<CogImage16Grey>();

            foreach (KeyValuePair<string, IPellaRioData> pair in mList)
            {
                IPellaRioData image = pair.Value;
                if (image != null)
                {
                    // The type check is exact, so subclasses of PellaRioDataContainer are skipped
                    // here, even though ContainsRangeGreyImagePairsOnly accepts them through "as".
                    if (image.GetType() == typeof(PellaRioDataContainer))
                    {
                        var container = image as PellaRioDataContainer;
                        bool error = false;
                        CogImage16Range rangeImage = null;
                        CogImage16Grey greyImage = null;
                        // Nested entries of any other type are ignored. A nested container holding
                        // one range image, one grey image and a third item still yields a pair
                        // here, although IsRangeGreyImagePair would return false for it.
                        foreach (KeyValuePair<string, IPellaRioData> camPair in container)
                        {
                            IPellaRioData camImg = camPair.Value;
                            if (camImg == null)
                                continue;

                            Type type = camImg.GetType();
                            if (type == typeof(CogImage16Range))
                            {
                                // A second range image in the same nested container marks it as
                                // ambiguous. That container then contributes nothing, even though
                                // one range image was already found.
                                if (rangeImage == null)
                                    rangeImage = camImg as CogImage16Range;
                                else
                                    error = true;
                            }
                            else if (type == typeof(CogImage16Grey))
                            {
                                if (greyImage == null)
                                    greyImage = camImg as CogImage16Grey;
                                else
                                    error = true;
                            }
                        }

                        // A nested container counts only when it has exactly one range image and
                        // exactly one grey image. This keeps rangeImages[i] and greyImages[i] from
                        // the same nested container, so both arrays always have equal length.
                        if (rangeImage != null && greyImage != null)
                        {
                            if (!error)
                            {
                                rangeImageList.Add(rangeImage);
                                greyImageList.Add(greyImage);
                            }
                        }
                    }
                }
            }

            int count = rangeImageList.Count;
            var rangeBitmaps = new CogImage16Range[count];
            rangeImageList.CopyTo(rangeBitmaps);
            var greyBitmaps = new CogImage16Grey[count];
            greyImageList.CopyTo(greyBitmaps);
            rangeImages = rangeBitmaps;
            greyImages = greyBitmaps;
        }

        /// <summary>
        ///     Gets the range and grey image pairs.
        /// </summary>
        /// <param name="rangeImages">The range images.</param>
        /// <param name="greyImages">The grey images.</param>
        /// <param name="identifiers">The identifiers.</param>
        public void GetRangeGreyImagePairs(out CogImage16Range[] rangeImages, out CogImage16Grey[] greyImages,
            out string[] identifiers)
        {
            var rangeImageList = new List<CogImage16Range>();
            var greyImageList = new List<CogImage16Grey>();
            var identifierList = new List<string>();

            foreach (KeyValuePair<string, IPellaRioData> pair in mList)
            {
                string key = pair.Key;
                IPellaRioData image = pair.Value;
                if (image != null)
                {
                    if (image.GetType() == typeof(PellaRioDataContainer))
                    {
                        var container = image as PellaRioDataContainer;
                        bool error = false;
                        CogImage16Range rangeImage = null;
                        CogImage16Grey greyImage = null;
                        foreach (KeyValuePair<string, IPellaRioData> camPair in container)
                        {
                            IPellaRioData camImg = camPair.Value;
                            if (camImg == null)
                                continue;

                            Type type = camImg.GetType();
                            if (type == typeof(CogImage16Range))
                            {
                                if (rangeImage == null)
                                    rangeImage = camImg as CogImage16Range;
                                else
                                    error = true;
                            }
                            else if (type == typeof(CogImage16Grey))
                            {
                                if (greyImage == null)
                                    greyImage = camImg as CogImage16Grey;
                                else
                                    error = true;
                            }
                        }

                        if (rangeImage != null && greyImage != null)
                        {
                            if (!error)
                            {
                                rangeImageList.Add(rangeImage);
                                greyImageList.Add(greyImage);
                                // The identifier is the outer key of the nested container, kept at
                                // the same index as its pair.
                                identifierList.Add(key);
                            }
                        }
                    }
                }
            }

            int count = rangeImageList.Count;
            var rangeBitmaps = new CogImage16Range[count];
            rangeImageList.CopyTo(rangeBitmaps);
            var greyBitmaps = new CogImage16Grey[count];
            greyImageList.CopyTo(greyBitmaps);
            var ids = new string[count];
            identifierList.CopyTo(ids);
            rangeImages = rangeBitmaps;
            greyImages = greyBitmaps;
            identifiers = ids;
        }

#region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Delegates to the generic enumerator, so the same modification rules apply.
            return GetEnumerator();
        }

#endregion
    }
}
