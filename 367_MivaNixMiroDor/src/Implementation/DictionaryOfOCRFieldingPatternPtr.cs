using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using MivaNix.Meta;
using System.Collections.Generic;
using System.Linq;
namespace MivaNix.MiroDor.Implementation
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// A variant container representing a dynamic mapping of String keys to OCRFieldingPattern values
    /// with unique keys.
    /// </summary>
    public abstract class DictionaryOfOCRFieldingPatternPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyDictionary<string, OCRFieldingPattern>, Cognex.Rbbt.IDictionary<string, OCRFieldingPattern>, System.Collections.Generic.IDictionary<string, OCRFieldingPattern>
    {
        #region C++/CLI InterfacePointers
        #endregion C++/CLI InterfacePointers
        #region C++/CLI StaticPropertiesMethods
        #endregion C++/CLI StaticPropertiesMethods
        #region C++/CLI InstancePropertyMethods
        /// <summary>
        /// Native interaction interface (internal).
        /// </summary>
        /// <remarks>
        /// Type: IInteropHandle (read-only)<br />
        /// </remarks>
        public abstract override IInteropHandle Handle { get; }
        #endregion C++/CLI InstancePropertyMethods
        #region C++/CLI IndexerPropertyMethods
        #endregion C++/CLI IndexerPropertyMethods
        #region C++/CLI NormalMethods
        /// <summary>
        /// Occurs when the container has changed, because of a container-specific item
        /// operation or manual state change.
        /// </summary>
        public abstract override event EventHandler<ChangedEventArgs> Changed;
        /// <summary>
        /// Occurs before the collection is cleared.
        /// </summary>
        public abstract event EventHandler<EventArgs> Clearing;
        /// <summary>
        /// Occurs after the collection is cleared.
        /// </summary>
        public abstract event EventHandler<EventArgs> Cleared;
        /// <summary>
        /// Occurs before an item is inserted into the collection.
        /// </summary>
        public abstract event EventHandler<DictionaryInsertEventArgs<string, OCRFieldingPattern>> InsertingItem;
        /// <summary>
        /// Occurs after an item is inserted into the collection.
        /// </summary>
        public abstract event EventHandler<DictionaryInsertEventArgs<string, OCRFieldingPattern>> InsertedItem;
        /// <summary>
        /// Occurs before an item is removed from the collection.
        /// </summary>
        public abstract event EventHandler<DictionaryRemoveEventArgs<string, OCRFieldingPattern>> RemovingItem;
        /// <summary>
        /// Occurs after an item is removed from the collection.
        /// </summary>
        public abstract event EventHandler<DictionaryRemoveEventArgs<string, OCRFieldingPattern>> RemovedItem;
        /// <summary>
        /// Occurs before an item is replaced with another item in the collection.
        /// </summary>
        public abstract event EventHandler<DictionaryReplaceEventArgs<string, OCRFieldingPattern>> ReplacingItem;
        /// <summary>
        /// Occurs after an item is replaced with another item in the collection.
        /// </summary>
        public abstract event EventHandler<DictionaryReplaceEventArgs<string, OCRFieldingPattern>> ReplacedItem;
        /// <summary>
        /// Returns the number of items in the object.
        /// </summary>
        /// <value>The number of items in the object.</value>
        public abstract int Count { get; }
        /// <summary>
        /// Gets a value indicating whether the object is read-only.
        /// </summary>
        /// <value>True if the object is read-only, <c>false</c> otherwise.</value>
        public abstract bool IsReadOnly { get; }
        /// <summary>
        /// Informs if the Changed event is suspended.
        /// </summary>
        /// <value>The integer value representing changed event suspension count.</value>
        public abstract override int ChangedEventSuspended { get; }
        /// <summary>
        /// Returns whether the collection contains an item with the specified key.
        /// </summary>
        /// <param name="key">The value of type String.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool ContainsKey(string key);
        /// <summary>
        /// Returns an item key at a given index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <returns>The value type String.</returns>
        public abstract string Key(int index);
        /// <summary>
        /// A caller-provided key value.
        /// </summary>
        /// <param name="key">The value of type String.</param>
        /// <returns>The value of type OCRFieldingPattern.</returns>
        public abstract OCRFieldingPattern GetItemByKey(string key);
        /// <summary>
        /// Returns a value indicating whether the specified key can be found in the Dictionary,
        /// and if found, the associated value.
        /// </summary>
        /// <param name="key">The value type String.</param>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool TryGetValue(string key, out OCRFieldingPattern value);
        /// <summary>
        /// Returns a key-value pair in the Dictionary located at a given index.
        /// </summary>
        /// <param name="index">The value of type Int32.</param>
        /// <param name="key">The value of type String.</param>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool TryGetByIndex(int index, out string key, out OCRFieldingPattern value);
        /// <summary>
        /// Removes all key-value pairs from the dictionary.
        /// </summary>
        public abstract void Clear();
        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="key">The value of type String.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool Remove(string key);
        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        /// <param name="key">The value of type String.</param>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        public abstract void Add(string key, OCRFieldingPattern value);
        /// <summary>
        /// Replaces an item at a given index.
        /// </summary>
        /// <param name="key">The value of type String.</param>
        /// <param name="value">The value of type OCRFieldingPattern.</param>
        public abstract void setItem(string key, OCRFieldingPattern value);
        /// <summary>
        /// Decrements manual suspension of the Changed event, and raises a single Changed
        /// event notification if event suspension was previously suspended.
        /// </summary>
        public abstract override void ResumeAndRaiseChangedEvent();
        /// <summary>
        /// Increments manual suspension of the Changed event.
        /// </summary>
        public abstract override void SuspendChangedEvent();
        /// <summary>
        /// Returns type meta information for the object.
        /// </summary>
        /// <returns>Type meta information.</returns>
        public abstract override TypeMeta GetTypeMeta();
        /// <summary>
        /// Converts the value of this instance to a String.
        /// </summary>
        /// <returns>The String representation of the value of this instance, consisting
        /// of a sequence of characters ending with a null character.</returns>
        public abstract override string ToString();
        #endregion C++/CLI NormalMethods
        #region C++/CLI IndexerMethods
        /// <summary>
        /// A caller-provided key value.
        /// </summary>
        /// <param name="key">The value of type String.</param>
        /// <value>The value of type OCRFieldingPattern.</value>
        public abstract OCRFieldingPattern this[string key] { get; set; }
        /// <summary>
        /// Returns whether the collection contains be specified key and a match for the
        /// value of the specified key-value item.
        /// </summary>
        /// <param name="item">The value of type KeyValuePair&lt;String, OCRFieldingPattern&gt;.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool Contains(KeyValuePair<string, OCRFieldingPattern> item);
        /// <summary>
        /// Copies elements of a collection to a caller-provided array.
        /// </summary>
        /// <param name="array">The value of type KeyValuePair&lt;String, OCRFieldingPattern&gt;[].</param>
        /// <param name="arrayIndex">The value of type Int32.</param>
        public abstract void CopyTo(KeyValuePair<string, OCRFieldingPattern>[] array, int arrayIndex);
        /// <summary>
        /// Adds a new item to the collection.
        /// </summary>
        /// <param name="value">The value of type KeyValuePair&lt;String, OCRFieldingPattern&gt;.</param>
        public abstract void Add(KeyValuePair<string, OCRFieldingPattern> value);
        /// <summary>
        /// Removes an item from the collection with the specified key and value.
        /// </summary>
        /// <param name="value">The value of type KeyValuePair&lt;String, OCRFieldingPattern&gt;.</param>
        /// <returns>The value of type Boolean.</returns>
        public abstract bool Remove(KeyValuePair<string, OCRFieldingPattern> value);
        #endregion C++/CLI IndexerMethods
        #region CustomCode
        /// <summary>
        /// Returns the interop object hash as a hash code.
        /// </summary>
        /// <returns>Hash code of the object's interop object.</returns>
        /// <exception cref="System.ObjectDisposedException">The object is disposed. The 'Handle' block content.</exception>
        public override int GetHashCode()
        {
            // Hashing depends on the native handle. A wrapper whose Handle is gone throws instead
            // of returning a hash that other wrappers could share by chance.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, not from the managed reference. Two managed
            // wrappers over the same native dictionary therefore hash alike, which is what Equals
            // and == rely on.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Provides implementation for the managed object's <see cref="object.Equals(object)"/> method.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns>True if the instances are the same, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal. This early return also keeps the null from reaching
            // obj.GetHashCode().
            if (!(obj is DictionaryOfOCRFieldingPatternPtr other))
            {
                return false;
            }
            // Equality is decided by comparing the two hash codes and addresses. GetHashCode() on
            // this instance runs after obj.GetHashCode(), and either call throws
            // ObjectDisposedException when that object's Handle is null.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        /// <summary>
        /// Compares two managed objects and returns a value indicating if the objects
        /// share the same native interop object.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>True if the instances are the same, otherwise false.</returns>
        public static bool operator ==(DictionaryOfOCRFieldingPatternPtr a, DictionaryOfOCRFieldingPatternPtr b)
        {
             // ReferenceEquals is used for the null checks so that this operator does not call
             // itself. Both null gives true. Only a null gives false. Otherwise the result comes
             // from Equals, which returns false for a null b.
             return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }
        /// <summary>
        /// Compares two managed objects and returns a value indicating if the objects
        /// do not share the same native interop object.
        /// </summary>
        /// <param name="a">The first instance to compare.</param>
        /// <param name="b">The second instance to compare.</param>
        /// <returns>True if the instances are not the same, otherwise false.</returns>
        public static bool operator !=(DictionaryOfOCRFieldingPatternPtr a, DictionaryOfOCRFieldingPatternPtr b)
        {
            // Defined as the negation of == so the two operators always agree, including on null
            // operands.
            return !(a == b);
        }
        /// <summary>
        /// Returns a read-only collection containing the keys of this read-only container.
        /// </summary>
        /// <value>ICollection of keys (implements <see cref="System.Collections.Generic.IDictionary" />).</value>
        public System.Collections.Generic.ICollection<string> Keys
        {
            // The view is created on first access and then reused. It is a live view, not a
            // snapshot: it reads Count and keys from this dictionary each time it is used.
            get {return _keys  ?? (_keys =  new  KeysCollection (this)); }
        }
        /// <summary>
        /// The IReadOnlyDictionary Keys property returns the same cached view as the public Keys
        /// property, so both paths see identical contents.
        /// </summary>
        System.Collections.Generic.IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, OCRFieldingPattern>.Keys { get { return Keys; } }
        /// <summary>
        /// Returns a read-only collection containing the values of this read-only container.
        /// </summary>
        /// <value>IEnumerable of values (implements <see cref="System.Collections.Generic.IReadOnlyDictionary" />).</value>
        public System.Collections.Generic.ICollection<OCRFieldingPattern> Values
        {
            // Same lazy, reused and live view pattern as Keys, but it yields values in index
            // order.
            get {return _values  ?? (_values =  new  ValuesCollection (this)); }
        }
        /// <summary>
        /// The IReadOnlyDictionary Values property returns the same cached ValuesCollection as the
        /// public property.
        /// </summary>
        System.Collections.Generic.IEnumerable<OCRFieldingPattern> System.Collections.Generic.IReadOnlyDictionary<string, OCRFieldingPattern>.Values { get { return Values; } }
        /// <summary>
        /// Pairs are built from index order through TryGetByIndex, not from a native enumerator.
        /// This iterator body runs only as MoveNext is called.
        /// </summary>
        System.Collections.Generic.IEnumerator<KeyValuePair<string, OCRFieldingPattern>> System.Collections.Generic.IEnumerable<KeyValuePair<string, OCRFieldingPattern>>.GetEnumerator()
        {
            // Count is read once when enumeration starts. Entries added later are not visited. An
            // index for which TryGetByIndex returns false is skipped rather than raising an error,
            // so an enumeration over a dictionary that shrinks yields fewer pairs. For example,
            // Count 4 with the last entry removed after two steps yields 3 pairs.
            for (int count = Count, i = 0; i < count; i++)
            {
                string key;
                OCRFieldingPattern value;
                // Key and value come from one call per index, so a pair is never mixed from two
                // separate lookups.
                if (TryGetByIndex(i, out key, out value))
                {
                    yield return new KeyValuePair<string, OCRFieldingPattern>(key, value);
                }
            }
        }
        /// <summary>
        /// The generic enumerator is an explicit interface member, so the cast is needed to reach
        /// it. Without the cast this line would call itself.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return ((System.Collections.Generic.IEnumerable<KeyValuePair<string, OCRFieldingPattern>>) this).GetEnumerator(); }
        /// <summary>
        /// Cached Keys view, created on first access to Keys.
        /// </summary>
        private KeysCollection _keys;
        /// <summary>
        /// Cached Values view, created on first access to Values.
        /// </summary>
        private ValuesCollection _values;
        /// <summary>
        /// Read-only key view over the parent. It uses only Count, Key(i) and ContainsKey, and
        /// every mutating member throws NotSupportedException.
        /// </summary>
        private class KeysCollection : System.Collections.Generic.ICollection<string>
        {
            public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, OCRFieldingPattern> parent) { _parent = parent; }
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, OCRFieldingPattern> _parent;
            /// <summary>
            /// Keys come out in index order. The parent Count is captured once, at the first
            /// MoveNext.
            /// </summary>
            public System.Collections.Generic.IEnumerator<string> GetEnumerator() { for(int count = _parent.Count, i = 0; i < count; i++) { yield return _parent.Key(i); } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(string item) { throw new System.NotSupportedException("Keys are read-only"); }
            public void Clear() { throw new System.NotSupportedException("Keys are read-only"); }
            /// <summary>
            /// Membership is a key lookup on the parent, not a scan of the enumerated keys.
            /// </summary>
            public bool Contains(string item) { return _parent.ContainsKey(item); }
            public void CopyTo(string[] array, int arrayIndex)
            {
                // The checks run in this order: null array, then start index, then room. An
                // arrayIndex equal to array.Length passes the second check, so an empty dictionary
                // can be copied to the end of an array.
                if (array == null) { throw new System.ArgumentNullException("array is null"); }
                if (arrayIndex < 0 || arrayIndex > array.Length) { throw new System.ArgumentOutOfRangeException("arrayIndex is out of range"); }
                // There must be room for every key from arrayIndex on. For example, array.Length
                // 5, arrayIndex 3 and Count 3 leaves 2 < 3, so it throws before anything is
                // written.
                if (array.Length - arrayIndex < Count) { throw new System.ArgumentException("Array is too small"); }
                // Count is read from the parent again here. The room check above only covers this
                // loop if the dictionary has not grown in between.
                for (int count = _parent.Count, i = 0; i < count; i++) { array[arrayIndex++] = _parent.Key(i); }
            }
            public bool Remove(string item) { throw new System.NotSupportedException("Keys are read-only"); }
            /// <summary>
            /// Forwarded to the parent on every read, so the view always reports the current size.
            /// </summary>
            public int Count { get { return _parent.Count; } }
            /// <summary>
            /// Always true for this view, whatever the parent's own IsReadOnly reports.
            /// </summary>
            public bool IsReadOnly { get { return true; } }
        }
        /// <summary>
        /// Read-only value view over the parent. Every mutating member throws
        /// NotSupportedException.
        /// </summary>
        private class ValuesCollection : System.Collections.Generic.ICollection<OCRFieldingPattern>
        {
            public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, OCRFieldingPattern> parent) { _parent = parent; }
            private readonly Cognex.Rbbt.IReadOnlyDictionary<string, OCRFieldingPattern> _parent;
            /// <summary>
            /// Each value is fetched by first reading the key at index i and then looking that key
            /// up, so there are two parent calls per item. Count is captured once, at the first
            /// MoveNext.
            /// </summary>
            public System.Collections.Generic.IEnumerator<OCRFieldingPattern> GetEnumerator() { for(int count = _parent.Count, i = 0; i < count; i++) { yield return _parent[_parent.Key(i)]; } }
            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
            public void Add(OCRFieldingPattern item) { throw new System.NotSupportedException("Values are read-only"); }
            public void Clear() { throw new System.NotSupportedException("Values are read-only"); }
            /// <summary>
            /// Linear scan over all values. A match is decided by the == operator of
            /// OCRFieldingPattern, so its equality rules apply here. Null is compared like any
            /// other value.
            /// </summary>
            public bool Contains(OCRFieldingPattern item) { foreach (OCRFieldingPattern i in this) { if (i == item) { return true; } } return false; }
            /// <summary>
            /// The values are first copied into a new array through LINQ ToArray. Array.CopyTo then
            /// does the copy, so argument checks and exceptions for a null array, a negative index
            /// or too little room come from Array.CopyTo.
            /// </summary>
            public void CopyTo(OCRFieldingPattern[] array, int arrayIndex) { this.ToArray().CopyTo(array, arrayIndex); }
            public bool Remove(OCRFieldingPattern item) { throw new System.NotSupportedException("Values are read-only"); }
            /// <summary>
            /// Forwarded to the parent on every read, so the view tracks additions and removals.
            /// </summary>
            public int Count { get { return _parent.Count; } }
            /// <summary>
            /// Always true for this view, whatever the parent's own IsReadOnly reports.
            /// </summary>
            public bool IsReadOnly { get { return true; } }
        }
        #endregion CustomCode
    }
}
