using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;

#pragma warning disable CA1034 // 'DictionaryOfStringCollectionPtr.SettingsCollection' should not be nested

// ReSharper disable RedundantEmptyObjectCreationArgumentList
// ReSharper disable DelegateSubtraction
// ReSharper disable ConvertNullableToShortForm
// ReSharper disable RedundantNameQualifier

namespace MivaNix.MiroDor.Implementation
{
    using EventArgs = System.EventArgs;
	/// <summary>
	/// Abstract managed view of a native map from string keys to StringCollection values, exposing
	/// both the Rbbt and the System.Collections.Generic dictionary contracts. Entries are addressed
	/// by position through Key(int) and TryGetByIndex, and the key, value and pair enumerations
	/// here are all built on those positional members.
	/// </summary>
	public abstract class DictionaryOfStringCollectionPtr : ChangedEventShareableBase, Cognex.Rbbt.IReadOnlyDictionary<string, StringCollection>, System.Collections.Generic.IReadOnlyDictionary<string, StringCollection>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, StringCollection>>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyCollection<System.Collections.Generic.KeyValuePair<string, StringCollection>>, Cognex.Rbbt.IDictionary<string, StringCollection>, System.Collections.Generic.IDictionary<string, StringCollection>, System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, StringCollection>>, Cognex.Rbbt.IDictionaryEvents<string, StringCollection>
	{
		#region InteropHandle access
		/// <summary>
		/// Returns the handle of this object
		/// Warning: This property is for testing only and may be removed without notice.
		/// </summary>
		public abstract override IInteropHandle Handle {get;}
		#endregion

		#region IObject implementation
		/// <inheritdoc cref="Cognex.Rbbt.IObject.Changed"/>
		public abstract override event EventHandler<ChangedEventArgs>? Changed;
		#endregion

        /// <summary>
        /// Events come in before and after pairs for clear, insert, remove and replace.
        /// </summary>
        public abstract event EventHandler<EventArgs>? Clearing;
        public abstract event EventHandler<EventArgs>? Cleared;
        public abstract event EventHandler<DictionaryInsertEventArgs<string, StringCollection>>? InsertingItem;
        public abstract event EventHandler<DictionaryInsertEventArgs<string, StringCollection>>? InsertedItem;
        public abstract event EventHandler<DictionaryRemoveEventArgs<string, StringCollection>>? RemovingItem;
        public abstract event EventHandler<DictionaryRemoveEventArgs<string, StringCollection>>? RemovedItem;
        public abstract event EventHandler<DictionaryReplaceEventArgs<string, StringCollection>>? ReplacingItem;
        public abstract event EventHandler<DictionaryReplaceEventArgs<string, StringCollection>>? ReplacedItem;
		/// <inheritdoc cref="Cognex.Rbbt.IReadOnlyDictionary{TKey, TValue}.Count"/>
		public abstract int Count {get;}

		/// <inheritdoc cref="Cognex.Rbbt.ICollection.IsReadOnly"/>
		public abstract bool IsReadOnly {get;}
		/// <inheritdoc cref="ObjectEventSuspension.ChangedEventSuspended"/>
		public abstract override int ChangedEventSuspended {get;}

		#region Contains
		/// <inheritdoc cref="Cognex.Rbbt.IReadOnlyDictionary{TKey,TValue}.ContainsKey(TKey)"/>
		/// <param name="key">Key to find</param>
		public abstract bool ContainsKey(string key);

		/// <inheritdoc cref="IReadOnlyDictionary{TKey, TValue}.Key(int)"/>
		/// <param name="index">Index in dictionary</param>
		public abstract string Key(int index);

		/// <inheritdoc cref="IReadOnlyDictionary{TKey, TValue}.GetItemByKey(TKey)"/>
		/// <param name="key">Key to find</param>
		public abstract StringCollection GetItemByKey(string key);
		/// <inheritdoc cref="IReadOnlyDictionary{TKey, TValue}.TryGetValue(TKey, out TValue)"/>
		/// <param name="key">Key to find</param>
		/// <param name="value">If key was found, this is the corresponding value</param>
		public abstract bool TryGetValue(string key, out StringCollection value);

		/// <inheritdoc cref="IReadOnlyDictionary{TKey, TValue}.TryGetByIndex(int, out TKey, out TValue)"/>
		/// <param name="index">Index in dictionary</param>
		/// <param name="key">If index is valid, this is the corresponding key</param>
		/// <param name="value">If index is valid, this is the corresponding value</param>
		public abstract bool TryGetByIndex(int index, out string key, out StringCollection value);
		#endregion

		#region Dictionary functions
		/// <inheritdoc cref="Cognex.Rbbt.IReadOnlyDictionary{TKey,TValue}.Clear()"/>
		public abstract void Clear();
    
		/// <inheritdoc cref="Cognex.Rbbt.IReadOnlyDictionary{TKey,TValue}.Remove(TKey)"/>
		public abstract bool Remove(string key);
    
		/// <inheritdoc cref="Cognex.Rbbt.IReadOnlyDictionary{TKey,TValue}.Add(TKey, TValue)"/>
		/// <param name="key">New key to set</param>
		/// <param name="value">New value to set</param>
		public abstract void Add(string key, StringCollection value);
    
		/// <inheritdoc cref="Cognex.Rbbt.IReadOnlyDictionary{TKey, TValue}.setItem(TKey, TValue)"/>
		/// <param name="key">New key to set</param>
		/// <param name="value">New value to set</param>
		public abstract void setItem(string key, StringCollection value);
		#endregion

		#region IObjectEvents implementation
		/// <inheritdoc cref="ObjectEventSuspension.ResumeAndRaiseChangedEvent()"/>
		public abstract override void ResumeAndRaiseChangedEvent();
		/// <inheritdoc cref="ObjectEventSuspension.SuspendChangedEvent()"/>
		public abstract override void SuspendChangedEvent();
		#endregion

		#region ShareableBase overrides
		/// <inheritdoc cref="Cognex.Rbbt.IObject.GetTypeMeta()"/>
		public abstract override TypeMeta GetTypeMeta();
		/// <inheritdoc cref="Cognex.Rbbt.Interop.ShareableBase.ToString()"/>
		public abstract override string ToString();
		#endregion

		#region GetHashCode and equals
		/// <inheritdoc cref="Cognex.Rbbt.Interop.ShareableBase.GetHashCode()"/>
		// no [MethodAccessDefinition] because this uses InteropHandle.Address property which needs no locking.
		public override int GetHashCode()
		{
			// A null handle is treated as disposed. The hash comes from the native address, so two
			// managed wrappers around the same native instance hash alike.
			if(Handle == null) throw new ObjectDisposedException(nameof(Handle));
			return Handle.Address.GetHashCode();
		}

		/// <inheritdoc cref="Cognex.Rbbt.Interop.ShareableBase.Equals(object)"/>
		// no [MethodAccessDefinition] because this uses GetHashCode(), which internally uses InteropHandle.Address property which needs no locking.
		public override bool Equals(object? obj)
		{
			if (!(obj is DictionaryOfStringCollectionPtr other))
				return false;
			// Equality is decided by native address. Any wrapper of this type at this handle's
			// address compares equal, including a different wrapper over the same native
			// instance.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>Checks if two instances of <see cref="DictionaryOfStringCollectionPtr"/> are equal.</summary>
		/// <remarks>No <c>MethodAccess</c> needed because implementation uses <see cref="GetHashCode()"/> and <see cref="Equals(object)"/></remarks>
		public static bool operator ==(DictionaryOfStringCollectionPtr? a, DictionaryOfStringCollectionPtr? b)
		{
			// Two nulls are equal. A non-null left side compared with null returns false inside
			// Equals before any handle is read, so it does not throw for a disposed wrapper.
			if (a is null)
				return b is null;
			return a.Equals(b);
		}

		/// <summary>Checks if two instances of <see cref="DictionaryOfStringCollectionPtr"/> are not equal.</summary>
		/// <remarks>No <c>MethodAccess</c> needed because implementation uses <see cref="op_Equality"/></remarks>
		public static bool operator !=(DictionaryOfStringCollectionPtr? a, DictionaryOfStringCollectionPtr? b) => !(a == b);
		#endregion

		#region IDictionary, IReadOnlyDictionary implementation
		/// <inheritdoc cref="Cognex.Rbbt.IDictionary{TKey, TValue}.Keys" />
		// Needed because RBBT's WrapsNet does not generate <see cref="System.Collections.Generic.IDictionary{TKey, TValue}.Keys" /> properties.
		public System.Collections.Generic.ICollection<string> Keys => _keys ?? (_keys = new KeysCollection(this));
		/// <summary>
		/// Both the BCL and the read-only interface hand out the same cached view, created on first
		/// use.
		/// </summary>
		System.Collections.Generic.IEnumerable<string> System.Collections.Generic.IReadOnlyDictionary<string, StringCollection>.Keys => Keys;
		private KeysCollection? _keys;

		/// <summary>
		/// Read-only live view over the parent's keys. It stores no keys of its own, so every call
		/// reads the current state of the dictionary.
		/// </summary>
		private class KeysCollection : System.Collections.Generic.ICollection<string>
		{
			private readonly Cognex.Rbbt.IReadOnlyDictionary<string, StringCollection> _parent;
			public KeysCollection(Cognex.Rbbt.IReadOnlyDictionary<string, StringCollection> parent) => _parent = parent;

			public IEnumerator<string> GetEnumerator()
			{
			    // Count is read once before the loop, so entries added while enumerating are not
			    // visited.
			    for (int count = _parent.Count, i = 0; i < count; i++)
			    {
			        yield return _parent.Key(i);
			    }
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

			public void Add(string item) => throw new System.NotSupportedException("Keys are read-only");
			public void Clear() => throw new System.NotSupportedException("Keys are read-only");
			public bool Contains(string item) => _parent.ContainsKey(item);
			public void CopyTo(string[] array, int arrayIndex)
			{
				if (array == null)
					throw new System.ArgumentNullException("array is null");

				// An arrayIndex equal to array.Length is accepted, which only succeeds when the
				// dictionary is empty.
				if ((arrayIndex < 0) || (arrayIndex > array.Length))
					throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");

				// Example: a 5-element array with arrayIndex 3 leaves room for 2 keys, so a
				// dictionary of 3 keys throws here before anything is written.
				if (array.Length - arrayIndex < Count)
					throw new System.ArgumentException("Array is too small");

			    for (int count = _parent.Count, i = 0; i < count; i++)
			    {
			        array[arrayIndex++] = _parent.Key(i);
			    }
			}

			public bool Remove(string item) => throw new System.NotSupportedException("Keys are read-only");
			public int Count => _parent.Count;
			public bool IsReadOnly => true;
		}

		/// <inheritdoc cref="Cognex.Rbbt.IDictionary{TKey, TValue}.Values" />
		// Needed because RBBT's WrapsNet does not generate <see cref="System.Collections.Generic.IDictionary{TKey, TValue}.Values" /> properties.
		public System.Collections.Generic.ICollection<StringCollection> Values => _values ?? (_values = new ValuesCollection(this));
		System.Collections.Generic.IEnumerable<StringCollection> System.Collections.Generic.IReadOnlyDictionary<string, StringCollection>.Values => Values;
		private ValuesCollection? _values;

		/// <summary>
		/// Read-only live view over the parent's values, found through the key at each position.
		/// </summary>
		private class ValuesCollection : System.Collections.Generic.ICollection<StringCollection>
		{
			private readonly Cognex.Rbbt.IReadOnlyDictionary<string, StringCollection> _parent;
			public ValuesCollection(Cognex.Rbbt.IReadOnlyDictionary<string, StringCollection> parent) => _parent = parent;

			public IEnumerator<StringCollection> GetEnumerator()
			{
			    for (int count = _parent.Count, i = 0; i < count; i++)
			    {
			        // Each value costs a positional key lookup plus a second lookup by that key
			        // through the indexer.
			        yield return _parent[_parent.Key(i)];
			    }
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

			public void Add(StringCollection item) => throw new System.NotSupportedException("Values are read-only");
			public void Clear() => throw new System.NotSupportedException("Values are read-only");
			public bool Contains(StringCollection item)
			{
				// Linear scan over all values using StringCollection's == operator, so each check
				// walks the whole dictionary.
				foreach (var value in this)
					if (value == item)
						return true;
				return false;
			}

			/// <summary>
			/// All values are copied into a temporary array first; the null and bounds checks are
			/// those of Array.CopyTo.
			/// </summary>
			public void CopyTo(StringCollection[] array, int arrayIndex) => this.ToArray().CopyTo(array, arrayIndex);

			public bool Remove(StringCollection item) => throw new System.NotSupportedException("Values are read-only");
			public int Count => _parent.Count;
			public bool IsReadOnly => true;
		}

		System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, StringCollection>> System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, StringCollection>>.GetEnumerator()
		{
		    // Count is captured once. An index for which TryGetByIndex returns false is skipped
		    // rather than reported, so the sequence can hold fewer pairs than the captured count.
		    for (int count = Count, i = 0; i < count; i++)
		    {
		        if (TryGetByIndex(i, out string tmpKey, out StringCollection tmpValue))
		        {
		            yield return new System.Collections.Generic.KeyValuePair<string, StringCollection>(tmpKey, tmpValue);
		        }
		    }
		}

	    /// <summary>
	    /// Non-generic enumeration is routed through the pair enumerator so both yield the same
	    /// sequence.
	    /// </summary>
	    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => ((System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, StringCollection>>)this).GetEnumerator();
		/// <inheritdoc cref="Cognex.Rbbt.IDictionary{TKey, TValue}.this[TKey]" />
		public abstract StringCollection this[string key] {get; set;}

		/// <inheritdoc cref="Cognex.Rbbt.ICollection{T}.Contains(T)" />
		public abstract bool Contains(System.Collections.Generic.KeyValuePair<string, StringCollection> item);
		/// <inheritdoc cref="Cognex.Rbbt.ICollection{T}.CopyTo(T[], int)" />
		public abstract void CopyTo(System.Collections.Generic.KeyValuePair<string, StringCollection>[] array, int arrayIndex);
		/// <inheritdoc cref="Cognex.Rbbt.ICollection{T}.Add(T)" />
		public abstract void Add(System.Collections.Generic.KeyValuePair<string, StringCollection> value);
		/// <inheritdoc cref="Cognex.Rbbt.ICollection{T}.Remove(T)" />
		public abstract bool Remove(System.Collections.Generic.KeyValuePair<string, StringCollection> value);
		#endregion
	}
}
