using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.InSight.Internal
{
	/// <summary>
	///   A dictionary of name-value pairs, where the value is of any type.
	///
	///   Behaves like a .NET dictionary but guarantees that tags are serialized
	///   in the same order they were added as well as preserving object identity.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	[Guid("7EF19993-517E-450b-A4BE-BCA3C11790B8")]
	public class SolmetorDictionary : MarshalByRefObject, IEnumerable, ISerializable, ISolmetorTagData, ICloneable
	{
		#region Member Variables

		/// <summary>
		/// A list rather than a hash table keeps the insertion order; each lookup is a linear scan.
		/// </summary>
		private readonly List<KeyValuePair> mKeyValuePairs = new List<KeyValuePair>(1);

		private class KeyValuePair
		{
			#region Construction

			public KeyValuePair(string key, object value)
			{
				Key = key;
				Value = value;
			}

			#endregion

			#region Public Properties

			public string Key { get; private set; }

			public object Value { get; set; }

			#endregion
		}

		#endregion

		#region Construction

		/// <summary>
		///   Creates a serializable dictionary of name-value pairs, where the
		///   value is of any type.
		/// </summary>
		public SolmetorDictionary()
		{
		}

		/// <summary>
		///   Creates a copy of another dictionary, cloning each cloneable value.
		/// </summary>
		public SolmetorDictionary(SolmetorDictionary other)
		{
			// Cloneable values are deep copied; all other values are shared with the source
			// dictionary.
			foreach (DictionaryEntry entry in other)
			{
				if (entry.Value is ICloneable)
				{
					Add((string)entry.Key, ((ICloneable)entry.Value).Clone());
				}
				else
				{
					Add((string)entry.Key, entry.Value);
				}
			}
		}

		/// <summary>
		///   Constructor for deserialization. Populates this dictionary
		///   based on the tags at the current location of the given reader.
		/// </summary>
		public SolmetorDictionary(SolmetorTagReader reader)
		{
			ReadValues(reader);
		}

		#endregion

		#region Methods

		private static string GetFromCache(string key)
		{
			// The string cache is used to optimize performance when
			// a large number of SolmetorDictionaries are being deserialized.
			lock (_stringCache)
			{
				string cachedKey = _stringCache.Find(delegate (string s) { return s == key; } );
				if (cachedKey == null)
				{
					_stringCache.Add(key);
					cachedKey = key;
				}

				return cachedKey;
			}
		}

		/// <summary>
		///   Deserializes a tagged byte stream into this dictionary.
		/// </summary>
		protected virtual void ReadValues(SolmetorTagReader reader)
		{
			string key;
			object value;
			// Next returns null at the end of the current tag block, which ends the loop.
			while ((key = reader.Next(out value)) != null)
			{
				// Add does not check for duplicates, so repeated keys in the stream are all kept
				// and the indexer returns the first one.
				Add(GetFromCache(key), value);
			}
		}
		#endregion

		#region Dynamic Serialization

		/// <summary>
		///   Deserialization constructor for .NET remoting and streaming.
		/// </summary>
		protected SolmetorDictionary(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext())
			{
				SerializationEntry entry = e.Current;
				// Names starting with "__" are skipped because they are not dictionary entries.
				if (!entry.Name.StartsWith("__"))
				{
					Add(entry.Name, entry.Value);
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		///   Serializes the name-value pairs into the specified streaming context.
		/// </summary>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			foreach (DictionaryEntry entry in this)
			{
				// AddValue throws on a repeated name, so a dictionary holding duplicate keys
				// cannot be serialized this way.
				info.AddValue((string)entry.Key, entry.Value);
			}
		}

		#endregion

		/// <summary>
		///   Gets or sets the value associated with the specified key.
		///
		///   @param key The key whose value to get or set.
		///   @return The value associated with the specified key. If the specified key
		///           is not found, a get operation returns null.
		/// </summary>
		[DispId(-1)]
		public object this[string key]
		{
			get
			{
				KeyValuePair pair = mKeyValuePairs.Find(delegate (KeyValuePair p) { return p.Key == key; } );
				if (pair != null)
					return pair.Value;
				return null;
			}
			set
			{
				// Assigning null removes the key, so the indexer cannot store a null value, unlike
				// Add.
				if (value == null)
				{
					Remove(key);
				}
				else
				{
					// Only the first matching entry is updated when duplicates exist.
					KeyValuePair pair = mKeyValuePairs.Find(delegate (KeyValuePair p) { return p.Key == key; } );
					if (pair != null)
					{
						pair.Value = value;
					}
					else
					{
						mKeyValuePairs.Add(new KeyValuePair(key, value));
					}
				}

				OnChanged();
			}
		}

		/// <summary>
		///   Adds an element with the specified key and value to this dictionary.
		///
		///   @param key The key of the element to add.
		///   @param value The value of the element to add. The value can be null.
		/// </summary>
		public void Add(string key, object value)
		{
			// No check is made for an existing key, so duplicates can be added; Remove deletes
			// them all.
			mKeyValuePairs.Add(new KeyValuePair(key, value));
			OnChanged();
		}

		/// <summary>
		///   Determines whether this dictionary contains an element with the specified key.
		/// </summary>
		public bool Contains(string key)
		{
			return mKeyValuePairs.Find(delegate (KeyValuePair p) { return p.Key == key; } ) != null;
		}

		/// <summary>
		///   Determines whether this dictionary contains an element with the specified value.
		/// </summary>
		public bool ContainsValue(object value)
		{
			// Values are compared by reference, not with Equals.
			return mKeyValuePairs.Find(delegate(KeyValuePair p) { return p.Value == value; }) != null;
		}

		/// <summary>
		///   Removes the element with the specified key from this dictionary.
		/// </summary>
		public void Remove(string key)
		{
			mKeyValuePairs.RemoveAll(delegate (KeyValuePair p) { return p.Key == key; } );
			OnChanged();
		}

		/// <summary>
		/// Returns an enumerator that iterates through all the key-value pairs
		/// in this dictionary.
		///
		/// The key & value pairs are iterated in the order they were added.
		///
		/// @returns An enumerator of key-value pairs.
		/// </summary>
		public IDictionaryEnumerator GetEnumerator()
		{
			return new KeyValuePairListDictionaryEnumerator(mKeyValuePairs);
		}

		/// <summary>
		/// Removes all the elements from this dictionary.
		/// The dictionary will have zero elements after this
		/// method has been called.
		/// </summary>
		public void Clear()
		{
			mKeyValuePairs.Clear();
			OnChanged();
		}

		/// <summary>
		/// Number of key/value pairs in the dictionary.
		/// </summary>
		public int Count
		{
			get
			{
				return mKeyValuePairs.Count;
			}
		}

		/// <summary>
		///   Called whenever this dictionary has been changed.
		/// </summary>
		protected virtual void OnChanged()
		{
		}

		#region Enumerable

		IEnumerator IEnumerable.GetEnumerator()
		{
			// This enumerator yields DictionaryEntry values, the same as GetEnumerator.
			return GetEnumerator();
		}

		#endregion

		#region Serialization (ISolmetorTagData implementation)

		/// <summary>
		///   Gets a boolean indication of whether this instance should be serialized.
		/// </summary>
		protected virtual bool ShouldWrite
		{
			get
			{
				// An empty dictionary is omitted from tagged output.
				return Count > 0;
			}
		}

		bool ISolmetorTagData.ShouldWrite
		{
			get
			{
				return ShouldWrite;
			}
		}

		/// <summary>
		///   Overridable method for serializing this dictionary into the specified
		///   tagged writer.
		/// </summary>
		protected virtual void Write(SolmetorTagWriter writer)
		{
			foreach (KeyValuePair pair in mKeyValuePairs)
			{
				writer.WriteObject(pair.Key, pair.Value);
			}
		}

		void ISolmetorTagData.Write(SolmetorTagWriter writer)
		{
			Write(writer);
		}

		#endregion

		/// <summary>
		///   Creates a copy of this dictionary.
		/// </summary>
		public virtual object Clone()
		{
			return new SolmetorDictionary(this);
		}

		#region KeyValuePairListDictionaryEnumerator

		class KeyValuePairListDictionaryEnumerator : IDictionaryEnumerator
		{
			#region Member Variables

			private readonly List<KeyValuePair> mList;
			int mIndex;

			#endregion

			#region Construction

			public KeyValuePairListDictionaryEnumerator(List<KeyValuePair> list)
			{
				mList = list;
				// Starts before the first element, so MoveNext must be called before Current is
				// read.
				mIndex = -1;
			}

			#endregion
			
			#region IEnumerator Members

			public bool MoveNext()
			{
				++mIndex;
				return mIndex < mList.Count;
			}

			public void Reset()
			{
				mIndex = -1;
			}

			public object Current
			{
				get
				{
					return new DictionaryEntry(mList[mIndex].Key, mList[mIndex].Value);
				}
			}

			#endregion
			
			#region IDictionaryEnumerator Members

			public DictionaryEntry Entry
			{
				get
				{
					return new DictionaryEntry(mList[mIndex].Key, mList[mIndex].Value);
				}
			}

			public object Key
			{
				get
				{
					return mList[mIndex].Key;
				}
			}

			public object Value
			{
				get
				{
					return mList[mIndex].Value;
				}

			}

			#endregion
		}

		#endregion
	
		#region Member Variables

		private static readonly List<string> _stringCache = new List<string>(10);

		#endregion
	}
}
