using System;
using System.Collections;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// Untyped form of <see cref="CogSerializableDictionaryBase{TKey, TValue}"/>: a serializable
	/// dictionary that raises the ICogDictionaryEvents around every change made through
	/// <see cref="Dictionary"/>, and Changed (SfItem, SfCount) after it.
	/// </summary>
	[Serializable]
	public class CogSerializableDictionaryBase : CogSerializableChangedEventBase, IDictionary, ICogDictionaryEvents, ICloneable
	{
		public event EventHandler Clearing;
		public event EventHandler Cleared;
		public event CogDictionaryInsertEventHandler InsertingItem;
		public event CogDictionaryInsertEventHandler InsertedItem;
		public event CogDictionaryRemoveEventHandler RemovingItem;
		public event CogDictionaryRemoveEventHandler RemovedItem;
		public event CogDictionaryReplaceEventHandler ReplacedItem;
		public event CogDictionaryReplaceEventHandler ReplacingItem;

		private Hashtable mInnerHashtable = new Hashtable();

		private const long Sf0 = 1;
		public const long SfItem = 1;
		public const long SfCount = 2;
		protected const long SfNextSf = 4;

		/// <summary>Completes the inner table once the whole graph is read (its keys' hash codes are valid only then).</summary>
		public void OnDeserialization(object sender)
		{
			mInnerHashtable.OnDeserialization(sender);
		}

		public CogSerializableDictionaryBase()
		{
		}

		/// <summary>
		/// Copies the entries of other; keys and values that are ICloneable are cloned.
		/// </summary>
		public CogSerializableDictionaryBase(CogSerializableDictionaryBase other)
		{
			if (other == null)
				throw new ArgumentNullException("other");
			foreach (DictionaryEntry entry in other.mInnerHashtable)
			{
				object k = entry.Key;
				object v = entry.Value;
				ICloneable cloneableK = k as ICloneable;
				if (cloneableK != null)
					k = cloneableK.Clone();
				ICloneable cloneableV = v as ICloneable;
				if (cloneableV != null)
					v = cloneableV.Clone();
				mInnerHashtable.Add(k, v);
			}
		}

		public CogSerializableDictionaryBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (mInnerHashtable == null)
				mInnerHashtable = new Hashtable();
		}

		/// <summary>
		/// The entries themselves; changes made here raise no events.
		/// </summary>
		protected Hashtable InnerHashtable
		{
			get { return mInnerHashtable; }
		}

		/// <summary>
		/// This dictionary, so that changes raise the events.
		/// </summary>
		protected IDictionary Dictionary
		{
			get { return this; }
		}

		protected virtual object Clone()
		{
			return new CogSerializableDictionaryBase(this);
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		public int Count
		{
			get { return mInnerHashtable.Count; }
		}

		public ICollection Keys
		{
			get { return mInnerHashtable.Keys; }
		}

		public ICollection Values
		{
			get { return mInnerHashtable.Values; }
		}

		public bool Contains(object key)
		{
			return mInnerHashtable.Contains(key);
		}

		public void Remove(object key)
		{
			if (!mInnerHashtable.Contains(key))
				return;
			object value = mInnerHashtable[key];
			OnRemovingItem(key, value);
			mInnerHashtable.Remove(key);
			OnRemovedItem(key, value);
		}

		public void Clear()
		{
			OnClearing();
			mInnerHashtable.Clear();
			OnCleared();
		}

		public void CopyTo(Array array, int index)
		{
			mInnerHashtable.CopyTo(array, index);
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			return mInnerHashtable.GetEnumerator();
		}

		#region hooks
		protected virtual void OnClearing()
		{
			if (Clearing != null)
				Clearing(this, EventArgs.Empty);
		}

		protected virtual void OnCleared()
		{
			if (Cleared != null)
				Cleared(this, EventArgs.Empty);
			OnChanged(SfItem | SfCount);
		}

		protected virtual void OnInsertingItem(object key, object value)
		{
			if (InsertingItem != null)
				InsertingItem(this, new CogDictionaryInsertEventArgs(key, value));
		}

		protected virtual void OnInsertedItem(object key, object value)
		{
			if (InsertedItem != null)
				InsertedItem(this, new CogDictionaryInsertEventArgs(key, value));
			OnChanged(SfItem | SfCount);
		}

		protected virtual void OnRemovingItem(object key, object value)
		{
			if (RemovingItem != null)
				RemovingItem(this, new CogDictionaryRemoveEventArgs(key, value));
		}

		protected virtual void OnRemovedItem(object key, object value)
		{
			if (RemovedItem != null)
				RemovedItem(this, new CogDictionaryRemoveEventArgs(key, value));
			OnChanged(SfItem | SfCount);
		}

		protected virtual void OnReplacingItem(object key, object oldValue, object newValue)
		{
			if (ReplacingItem != null)
				ReplacingItem(this, new CogDictionaryReplaceEventArgs(key, oldValue, newValue));
		}

		protected virtual void OnReplacedItem(object key, object oldValue, object newValue)
		{
			if (ReplacedItem != null)
				ReplacedItem(this, new CogDictionaryReplaceEventArgs(key, oldValue, newValue));
			OnChanged(SfItem);
		}
		#endregion

		#region IDictionary
		object IDictionary.this[object key]
		{
			get { return mInnerHashtable[key]; }
			set
			{
				if (mInnerHashtable.Contains(key))
				{
					object oldValue = mInnerHashtable[key];
					OnReplacingItem(key, oldValue, value);
					mInnerHashtable[key] = value;
					OnReplacedItem(key, oldValue, value);
				}
				else
				{
					((IDictionary)this).Add(key, value);
				}
			}
		}

		void IDictionary.Add(object key, object value)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			if (mInnerHashtable.Contains(key))
				throw new ArgumentException("An item with the same key has already been added.", "key");
			OnInsertingItem(key, value);
			mInnerHashtable.Add(key, value);
			OnInsertedItem(key, value);
		}

		bool IDictionary.IsReadOnly
		{
			get { return false; }
		}

		bool IDictionary.IsFixedSize
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return mInnerHashtable.SyncRoot; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mInnerHashtable.GetEnumerator();
		}
		#endregion
	}
}
