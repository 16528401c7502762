using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// The base class for a dictionary whose key or value can be modified.
	/// </summary>
	[Serializable]
	public class CogSerializableDictionaryBase<TKey, TValue> : CogSerializableChangedEventBase, IDictionary<TKey, TValue>, ICogDictionaryEvents, IDeserializationCallback
	{
		/// <summary>
		/// Event raised before the dictionary is cleared.
		/// </summary>
		public event EventHandler Clearing;

		/// <summary>
		/// Event raised after the dictionary is cleared.
		/// </summary>
		public event EventHandler Cleared;

		/// <summary>
		/// Event raised before a key-value pair is inserted.
		/// </summary>
		public event CogDictionaryInsertEventHandler InsertingItem;

		/// <summary>
		/// Event raised after a key-value pair is inserted.
		/// </summary>
		public event CogDictionaryInsertEventHandler InsertedItem;

		/// <summary>
		/// Event raised before a key-value pair is removed.
		/// </summary>
		public event CogDictionaryRemoveEventHandler RemovingItem;

		/// <summary>
		/// Event raised after a key-value pair is removed.
		/// </summary>
		public event CogDictionaryRemoveEventHandler RemovedItem;

		/// <summary>
		/// Event raised after a key-value pair is replaced.
		/// </summary>
		public event CogDictionaryReplaceEventHandler ReplacedItem;

		/// <summary>
		/// Event raised before a key-value pair is replaced.
		/// </summary>
		public event CogDictionaryReplaceEventHandler ReplacingItem;

		private Dictionary<TKey, TValue> dictionary = null;

		/// <summary>
		/// Protected local routine raises the Clearing event.
		/// </summary>
		protected virtual void OnClearing()
		{ if (Clearing != null) Clearing(this, EventArgs.Empty); }

		/// <summary>
		/// Protected local routine raises the Cleared event.
		/// </summary>
		protected virtual void OnCleared()
		{
			if (Cleared != null) Cleared(this, EventArgs.Empty);
			OnChanged(SfItem | SfCount);
		}

		/// <summary>
		/// Protected local routine raises the InsertingItem event.
		/// </summary>
		protected virtual void OnInsertingItem(object key, object value)
		{ if (InsertingItem != null) InsertingItem(this, new CogDictionaryInsertEventArgs(key, value)); }

		/// <summary>
		/// Protected local routine raises the InsertedItem event.
		/// </summary>
		protected virtual void OnInsertedItem(object key, object value)
		{
			if (InsertedItem != null) InsertedItem(this, new CogDictionaryInsertEventArgs(key, value));
			OnChanged(SfItem | SfCount);
		}

		/// <summary>
		/// Protected local routine raises the RemovingItem event.
		/// </summary>
		protected virtual void OnRemovingItem(object key, object value)
		{ if (RemovingItem != null) RemovingItem(this, new CogDictionaryRemoveEventArgs(key, value)); }

		/// <summary>
		/// Protected local routine raises the RemovedItem event.
		/// </summary>
		protected virtual void OnRemovedItem(object key, object value)
		{
			if (RemovedItem != null) RemovedItem(this, new CogDictionaryRemoveEventArgs(key, value));
			OnChanged(SfItem | SfCount);
		}

		/// <summary>
		/// Protected local routine raises the ReplacingItem event.
		/// </summary>
		protected virtual void OnReplacingItem(object key, object oldValue, object newValue)
		{
			if (ReplacingItem != null) ReplacingItem(
				this, new CogDictionaryReplaceEventArgs(key, oldValue, newValue));
		}

		/// <summary>
		/// Protected local routine raises the ReplacedItem event.
		/// </summary>
		protected virtual void OnReplacedItem(object key, object oldValue, object newValue)
		{
			if (ReplacedItem != null) ReplacedItem(
				this, new CogDictionaryReplaceEventArgs(key, oldValue, newValue));
			OnChanged(SfItem);
		}

		/// <summary>
		/// Returns the inner generic dictionary.
		/// </summary>
		protected Dictionary<TKey, TValue> InnerDictionary
		{
			get
			{
				if (dictionary == null) dictionary = new Dictionary<TKey, TValue>();
				return dictionary;
			}
		}

		/// <summary>
		/// Returns this dictionary, so that changes raise the events.
		/// </summary>
		protected IDictionary<TKey, TValue> Dictionary
		{ get { return this; } }

		/// <summary>
		/// Local flag.
		/// </summary>
		private const long Sf0 = 1;

		/// <summary>
		/// State flag for the item value.
		/// </summary>
		public const long SfItem = 1;

		/// <summary>
		/// State flag for the number of value.
		/// </summary>
		public const long SfCount = 2;

		/// <summary>
		/// State flag for the first available bit not used by derived classes.
		/// </summary>
		protected const long SfNextSf = 4;


		#region Constructors

		/// <summary>
		/// Parameterless constructor
		/// </summary>
		public CogSerializableDictionaryBase()
		{
		}

		/// <summary>
		/// Copy constructor, creates a copy using the clone operator.
		/// </summary>
		/// <param name="other">The dictionary to copy.</param>
		public CogSerializableDictionaryBase(
			CogSerializableDictionaryBase<TKey, TValue> other)
		{
			IEnumerable keys = other.InnerDictionary.Keys;
			IEnumerable values = other.InnerDictionary.Values;
			IEnumerator keysEnum = keys.GetEnumerator();
			IEnumerator valuesEnum = values.GetEnumerator();
			IDictionary dict = InnerDictionary;
			while (keysEnum.MoveNext() && valuesEnum.MoveNext())
			{
				object k = keysEnum.Current;
				object v = valuesEnum.Current;
				ICloneable cloneableK = k as ICloneable;
				if (cloneableK != null)
					k = cloneableK.Clone();
				ICloneable cloneableV = v as ICloneable;
				if (cloneableV != null)
					v = cloneableV.Clone();
				
				dict.Add(k, v);
			}
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">The serialization info containing serialized state.</param>
		/// <param name="ctxt">The serialization context describing the serialization stream.</param>
		public CogSerializableDictionaryBase(
			SerializationInfo info,
			StreamingContext ctxt) : 
			base(info, ctxt)
		{
		}

		/// <summary>
		/// Deserialization callback. Passes the notification on to the inner dictionary.
		/// </summary>
		/// <param name="obj">The object that initiated the callback.</param>
		public void OnDeserialization(object obj)
		{
			InnerDictionary.OnDeserialization(obj);
		}

		#endregion

		/// <summary>
		/// Returns the number of pairs in the dictionary.
		/// </summary>
		public int Count
		{ get { return InnerDictionary.Count; } }

		/// <summary>
		/// Returns the collection of values.
		/// </summary>
		public ICollection<TValue> Values
		{ get { return InnerDictionary.Values; } }

		/// <summary>
		/// Returns the collection of keys.
		/// </summary>
		public ICollection<TKey> Keys
		{ get { return InnerDictionary.Keys; } }

		/// <summary>
		/// The indexer looks up a key in the dictionary and returns the corresponding
		/// value. On setting, raises events for replacing or inserting the value if the old
		/// and new values differ.
		/// </summary>
		public TValue this[TKey key]
		{
			get { return InnerDictionary[key]; }

			set
			{
				if (InnerDictionary.ContainsKey(key))
				{
					TValue oldValue = InnerDictionary[key];
					if (oldValue == null && value == null) return;
					if (object.Equals(oldValue, value)) return;
					OnReplacingItem(key, oldValue, value);
					InnerDictionary[key] = value;
					OnReplacedItem(key, oldValue, value);
				}
				else
				{
					OnInsertingItem(key, value);
					InnerDictionary[key] = value;
					OnInsertedItem(key, value);
				}
			}
		}

		/// <summary>
		/// Always returns false. This implementation does not support a read-only mode.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				IDictionary dict = InnerDictionary;
				return dict.IsReadOnly;
			}
		}

		/// <summary>
		/// Adds a key-value pair to the dictionary. Assumes that the key is not already present.
		/// </summary>
		public void Add(TKey key, TValue value)
		{ Dictionary[key] = value; }

		/// <summary>
		/// Adds a key-value pair to the dictionary. Assumes that the key is not already present.
		/// </summary>
		public void Add(KeyValuePair<TKey, TValue> item)
		{ Dictionary[item.Key] = item.Value; }

		/// <summary>
		/// Remove the given key from the dictionary.
		/// </summary>
		public bool Remove(TKey key)
		{
			bool removed = false;
			if (InnerDictionary.ContainsKey(key))
			{
				TValue value = InnerDictionary[key];
				OnRemovingItem(key, value);
				removed = InnerDictionary.Remove(key);
				OnRemovedItem(key, value);
			}
			return removed;
		}

		/// <summary>
		/// Remove the given key-value pair from the dictionary.
		/// </summary>
		public bool Remove(KeyValuePair<TKey, TValue> item)
		{
			TKey key = item.Key;
			TValue value;
			if (!InnerDictionary.TryGetValue(key, out value) ||
				!EqualityComparer<TValue>.Default.Equals(value, item.Value))
				return false;
			return Remove(key);
		}

		/// <summary>
		/// Evaluates whether the given key is in the dictionary.
		/// </summary>
		public bool ContainsKey(TKey key)
		{ return InnerDictionary.ContainsKey(key); }

		/// <summary>
		/// Evaluates whether the given value is in the dictionary.
		/// </summary>
		public bool ContainsValue(TValue value)
		{ return InnerDictionary.ContainsValue(value); }

		/// <summary>
		/// Evaluates whether the given key is in the dictionary.
		/// </summary>
		public bool Contains(KeyValuePair<TKey, TValue> item)
		{ return InnerDictionary.ContainsKey(item.Key); }

		/// <summary>
		/// Clears all items from the dictionary.
		/// </summary>
		public void Clear()
		{
			if (InnerDictionary.Count > 0)
			{
				OnClearing();
				InnerDictionary.Clear();
				OnCleared();
			}
		}

		/// <summary>
		/// Attempts to retrieve the given key's value.
		/// </summary>
		public bool TryGetValue(TKey key, out TValue value)
		{
			return InnerDictionary.TryGetValue(key, out value);
		}

		/// <summary>
		/// Returns an enumerator over the key-value pairs.
		/// </summary>
		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return InnerDictionary.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerable dict = InnerDictionary;
			return dict.GetEnumerator();
		}

		/// <summary>
		/// Copies the dictionary.
		/// </summary>
		public void CopyTo(
			KeyValuePair<TKey, TValue>[] array, int index)
		{
			ICollection<KeyValuePair<TKey, TValue>> dict = InnerDictionary;
			dict.CopyTo(array, index);
		}

		/// <summary>
		/// Copies the dictionary.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			ICollection dict = InnerDictionary;
			dict.CopyTo(array, index);
		}
	}
}
