using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// A list of values held in managed memory, raising the collection events of Cog3DCollectionEventsBase.
	/// It stands in for the engine's vectors that Cog3DVect3Collection.cs, Cog3DVect2Collection.cs and
	/// Cog3DScalarCollection.cs point into (the native engine is not rebuilt).
	/// </summary>
	[Serializable]
	public abstract class Cog3DListBase<T> : Cog3DCollectionEventsBase, IList<T>, IDisposable
	{
		private List<T> mItems;

		[NonSerialized]
		private bool mIsDisposed;

		protected Cog3DListBase()
		{
			mItems = new List<T>();
		}

		protected Cog3DListBase(int minimumCapacity)
		{
			if (minimumCapacity <= 0)
				throw new ArgumentOutOfRangeException(nameof(minimumCapacity));
			mItems = new List<T>(minimumCapacity);
		}

		protected Cog3DListBase(IEnumerable<T> other)
		{
			if (other == null)
				throw new ArgumentNullException(nameof(other));
			mItems = new List<T>(other);
		}

		protected Cog3DListBase(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		private List<T> Items
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException(GetType().Name);
				return mItems ?? (mItems = new List<T>());
			}
		}

		public virtual int Capacity { get { return Items.Capacity; } }

		/// <summary>Makes room for at least minimumCapacity items.</summary>
		public void Reserve(int minimumCapacity)
		{
			if (minimumCapacity <= 0)
				throw new ArgumentOutOfRangeException(nameof(minimumCapacity));
			if (Items.Capacity < minimumCapacity)
				Items.Capacity = minimumCapacity;
		}

		public virtual int Count { get { return Items.Count; } }

		public virtual bool IsReadOnly { get { return false; } }

		public virtual T this[int index]
		{
			get
			{
				if (index < 0 || index >= Items.Count)
					throw new ArgumentOutOfRangeException(nameof(index));
				return Items[index];
			}
			set
			{
				if (index < 0 || index >= Items.Count)
					throw new ArgumentOutOfRangeException(nameof(index));
				T old = Items[index];
				OnReplacingItem(index, old, value);
				Items[index] = value;
				OnReplacedItem(index, old, value);
			}
		}

		public virtual void Add(T value)
		{
			Insert(Items.Count, value);
		}

		public virtual void Insert(int index, T value)
		{
			if (index < 0 || index > Items.Count)
				throw new ArgumentOutOfRangeException(nameof(index));
			OnInsertingItem(index, value);
			Items.Insert(index, value);
			OnInsertedItem(index, value);
		}

		public virtual void RemoveAt(int index)
		{
			if (index < 0 || index >= Items.Count)
				throw new ArgumentOutOfRangeException(nameof(index));
			T old = Items[index];
			OnRemovingItem(index, old);
			Items.RemoveAt(index);
			OnRemovedItem(index, old);
		}

		public virtual bool Remove(T value)
		{
			int index = IndexOf(value);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public virtual void Clear()
		{
			OnClearing();
			Items.Clear();
			OnCleared();
		}

		public virtual int IndexOf(T value) { return Items.IndexOf(value); }

		public virtual bool Contains(T value) { return Items.Contains(value); }

		public virtual void CopyTo(T[] arr, int index) { Items.CopyTo(arr, index); }

		public virtual IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public virtual void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>Drops the items; subclasses free their own state and call this.</summary>
		protected virtual void Dispose(bool disposing)
		{
			mIsDisposed = true;
			mItems = null;
		}
	}

	/// <summary>Collection of Cog3DVect3 points.</summary>
	[Serializable]
	public class Cog3DVect3Collection : Cog3DListBase<Cog3DVect3>
	{
		public Cog3DVect3Collection() { }
		public Cog3DVect3Collection(int minimumCapacity) : base(minimumCapacity) { }
		public Cog3DVect3Collection(Cog3DVect3Collection other) : base(other) { }
		protected Cog3DVect3Collection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>Collection of Cog3DVect2 points.</summary>
	[Serializable]
	public class Cog3DVect2Collection : Cog3DListBase<Cog3DVect2>
	{
		public Cog3DVect2Collection() { }
		public Cog3DVect2Collection(int minimumCapacity) : base(minimumCapacity) { }
		public Cog3DVect2Collection(Cog3DVect2Collection other) : base(other) { }
		protected Cog3DVect2Collection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
	}

	/// <summary>Collection of doubles (weights, distances).</summary>
	[Serializable]
	public class Cog3DScalarCollection : Cog3DListBase<double>
	{
		public Cog3DScalarCollection() { }
		public Cog3DScalarCollection(int minimumCapacity) : base(minimumCapacity) { }
		public Cog3DScalarCollection(Cog3DScalarCollection other) : base(other) { }
		protected Cog3DScalarCollection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		/// <summary>Whether both hold as many values, each within epsilon of the other's.</summary>
		internal static bool RealEqual(Cog3DScalarCollection a, Cog3DScalarCollection b, double epsilon)
		{
			if (a == null || b == null)
				return a == b;
			if (a.Count != b.Count)
				return false;
			for (int i = 0; i < a.Count; i++)
				if (Math.Abs(a[i] - b[i]) > epsilon)
					return false;
			return true;
		}
	}
}
