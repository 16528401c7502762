using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro3D
{
	/// <summary>Collection class for <see cref="Cog3DVect3">Cog3DVect3</see> objects.
	///     
	/// </summary>
	/// 	<seealso cref="T:System.Collections.Generic.IEnumerable`1" />
	/// 	<seealso cref="T:System.Collections.Generic.ICollection`1" />
	/// 	<seealso cref="T:System.Collections.Generic.IList`1" />
	/// 	<seealso cref="T:System.IDisposable" />
	[Serializable]
	public partial class Cog3DVect3Collection : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.Collections.Generic.IEnumerable<Cog3DVect3>, System.Collections.Generic.ICollection<Cog3DVect3>, System.Collections.Generic.IList<Cog3DVect3>, IDisposable
	{
		/// <summary>
		/// Both fields are marked NonSerialized, so a deserialized instance starts with no native
		/// vector and GetNORBELOR on it throws.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		[NonSerialized]
		private unsafe std.jb* mNorbelorVectorPtr;

		/// <summary>
		/// Returns the native vector pointer and never returns null: a disposed instance throws
		/// ObjectDisposedException and a missing vector throws Cog3DInternalErrorException.
		/// </summary>
		unsafe internal std.jb* GetNORBELOR()
		{
			std.jb* temp;

			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("GetNORBELOR");
			}
			temp = mNorbelorVectorPtr;
			if (temp == null)
			{
				throw new Cognex.VisionPro3D.Cog3DInternalErrorException("Internal error");
			}
			return temp;
		}

		/// <summary>
		/// Copies the other collection element by element into a newly allocated native vector. A
		/// null other throws ArgumentNullException and a disposed other throws ArgumentException.
		/// </summary>
		public unsafe Cog3DVect3Collection(Cog3DVect3Collection other)
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			if (other == null)
			{
				throw new System.ArgumentNullException("other");
			}
			if (other.mIsDisposed)
			{
				throw new System.ArgumentException("other");
			}
			unsafe
			{
				int otherCount;
				ulong i;

				// If the native constructor throws, the finally block frees this 32-byte raw block
				// so it is not leaked.
				std.jb* storage = (std.jb*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezz(storage) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
				std.jb* otherNORBELOR = other.GetNORBELOR();

				otherCount = (int)Module1.fae(otherNORBELOR);
				// The count is read once before copying. An empty source skips the do-while loop,
				// which would otherwise run at least once.
				if (0 < otherCount)
				{
					i = 0uL;
					do
					{
						Module1.fag(mNorbelorVectorPtr, Module1.faf(otherNORBELOR, i));
						i++;
						otherCount--;
					} while (otherCount != 0);
				}
			}
		}

		/// <summary>
		/// Zero or a negative capacity is rejected before allocation, so the cast to ulong never
		/// sees a negative value.
		/// </summary>
		public unsafe Cog3DVect3Collection(int minimumCapacity)
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			if (minimumCapacity <= 0)
			{
				throw new System.ArgumentOutOfRangeException("minimumCapacity");
			}
			unsafe
			{
				std.jb* storage = (std.jb*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezz(storage) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
				Module1.fab(mNorbelorVectorPtr, (ulong)minimumCapacity);
			}
		}


		/// <summary>Initializes a new instance of Cog3DVect3Collection class</summary>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Internal 
		/// unmanaged library error -or- Insufficent memory to allocate collection.</exception>
		public unsafe Cog3DVect3Collection()
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			unsafe
			{
				std.jb* storage = (std.jb*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezz(storage) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
			}
		}
		/// <summary>
		/// Builds a separate native vector from InitialNORBELOR rather than adopting that pointer, so
		/// the caller keeps ownership of InitialNORBELOR.
		/// </summary>
		internal unsafe Cog3DVect3Collection(std.jb* InitialNORBELOR)
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			unsafe
			{
				std.jb* storage = (std.jb*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezz(storage, InitialNORBELOR) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
			}
		}

		~Cog3DVect3Collection()
		{
			Dispose(false);
		}

		private void InternalDispose()
		{
			InternalFinalize();
		}

		/// <summary>
		/// The mIsDisposed check makes repeated calls a no-op, so the native vector is released at
		/// most once.
		/// </summary>
		private unsafe void InternalFinalize()
		{
			if (!(mIsDisposed))
			{
				if (mNorbelorVectorPtr != null)
				{
					Module1.exa(mNorbelorVectorPtr, 1u);
				}
				mNorbelorVectorPtr = null;
			}
			mIsDisposed = true;
		}

		// Public properties
		/// <summary>Gets number of items the Cog3DVect3Vector can hold without reallocation.</summary>
		/// <value>
		/// Number of elements the Cog3DVect3Vector can hold 
		/// without reallocation.
		///          
		/// </value>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Internal 
		/// unmanaged library error.</exception>
		public virtual int Capacity
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("Capacity");
				}
				unsafe
				{
					// Unlike GetNORBELOR, this calls the native code without a null check on the
					// pointer.
					return (int)Module1.fac(mNorbelorVectorPtr);
				}
			}
		}

		// Public Methods

		/// <summary>Reserves capacity in a Cog3DVect3Collection.</summary>
		/// <param name="minimumCapacity">The minimum number of Cog3DVect3 items 
		/// which will be able to be stored in the Cog3DVect3Collection 
		/// without reallocation of the vector.</param>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Internal 
		/// unmanaged library error.</exception>
		/// <exception cref="T:System.ArgumentOutOfRangeException">The variable minimumCapacity 
		/// was out of range.</exception>
		public void Reserve(int minimumCapacity)
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("Reserve");
			}
			if (minimumCapacity <= 0)
			{
				throw new System.ArgumentOutOfRangeException("minimumCapacity");
			}
			unsafe
			{
				Module1.fab(mNorbelorVectorPtr, (ulong)minimumCapacity);
			}
		}


		/// <summary>Returns an enumerator object.</summary>
		/// <returns>An enumerator object.</returns>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		public virtual System.Collections.Generic.IEnumerator<Cog3DVect3> GetEnumerator()
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("GetEnumerator");
			}
			return new Cog3DVect3Collection.Cog3DVect3Enumerator(this);
		}

		/// <summary> Copies the Cog3DVect3Collection into a Cog3DVect3[] style array.</summary>
		/// <param name="arr">The target array of type Cog3DVect3[].</param>
		/// <param name="index">The index to start at.</param>
		/// <remarks>
		/// This method will copy the items, in order, into the array beginning at the 
		/// index you have specified.  There must be sufficient space in the array to 
		/// accept all of the Cog3DVect3 items.
		///
		/// Note: If the Cog3DVect3Collection contains 0 elements, no copy will be performed.
		///          
		/// </remarks>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		/// <exception cref="T:System.ArgumentNullException">Property arr is null.</exception>
		/// <exception cref="T:System.ArgumentOutOfRangeException">Property index is out of 
		/// range.</exception>
		/// <exception cref="T:System.ArgumentException">Property arr is not of right type.</exception>
		public virtual void CopyTo(Cog3DVect3[] arr, int index)
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("CopyTo");
			}
			if (arr == null)
			{
				throw new System.ArgumentNullException("arr");
			}
			if (index < 0)
			{
				throw new System.ArgumentOutOfRangeException("index");
			}
			if (arr.Rank != 1)
			{
				throw new System.ArgumentException("arr");
			}
			int i;
			int count;
			ulong j;

			unsafe
			{
				count = (int)Module1.fae(mNorbelorVectorPtr);
				if (arr.GetLowerBound(0) != 0)
				{
					throw new System.ArgumentException("arr");
				}
				if (count > (int)arr.Length)
				{
					throw new System.ArgumentException("arr");
				}
				// The destination must hold every element starting at index. For example, Length
				// 10 with index 7 leaves 3 slots, so 4 elements throw.
				if ((int)arr.Length - index < count)
				{
					throw new System.ArgumentOutOfRangeException("index");
				}
				i = 0;
				if (0 < count)
				{
					j = 0uL;
                    Cog3DVect3 temp;
					do
					{
						// Each element is copied into a new managed Cog3DVect3, so the array does
						// not point into native memory that Dispose frees.
						temp = new Cog3DVect3(*Module1.faf(mNorbelorVectorPtr, j));
						arr.SetValue(temp, i + index);
						i = i + 1;
						j = j + 1uL;
					} while (i < count);
				}
			}
		}

		/// <summary>Gets count of stored items.</summary>
		/// <value> Number of stored Cog3DVect3 items.
		///          
		/// </value>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Internal 
		/// unmanaged library error.</exception>
		public virtual int Count
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("Count");
				}
				unsafe
				{
					return (int)Module1.fae(mNorbelorVectorPtr);
				}
			}
		}

		/// <summary>Gets a value indicating whether Cog3DVect3Collction is read-only</summary>
		/// <value> true if Cog3DVect3Collection is read-only</value>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Unmanaged error</exception>
		public virtual bool IsReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("IsReadOnly");
				}
				return false;
			}
		}

		/// <summary>Clears all items from the collection.</summary>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Internal 
		/// unmanaged library error.</exception>
		public virtual void Clear()
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("Clear");
			}
			unsafe
			{
				Module1.faj(mNorbelorVectorPtr);
			}
		}

		/// <summary>Returns bool indicating whether a 
		/// particular value exists in the collection.</summary>
		/// <param name="value">A particular Cog3DVect3 item.</param>
		/// <returns>Boolean value false or true.</returns>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Contains(Cog3DVect3 value)
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("Contains");
			}
			return ((int)this.IndexOf(value)) > (-1) ? true : false;
		}

		/// <summary>Gets the Cog3DVect3 item stored at the index position</summary>
		/// <param name="index">Index of the item.</param>
		/// <value>Cog3DVect3 item.</value>
		/// <exception cref="T:System.ObjectDisposedException">You cannot get attribute from a 
		/// disposed Cog3DVect3Collection.</exception>
		/// <exception cref="T:System.ArgumentOutOfRangeException">Property index is out of range.</exception>
		public virtual Cog3DVect3 this[int index]
		{
			get
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("Item");
				}
				unsafe
				{
					// The upper bound is read from the native count on every access, so an index
					// that was valid before a Clear now throws.
					if ((index >= 0) && (index < (int)Module1.fae(mNorbelorVectorPtr)))
					{
						Cog3DVect3 temp;
						temp = new Cog3DVect3(*Module1.faf(mNorbelorVectorPtr, (ulong)index));
						return temp;
					}
					throw new System.ArgumentOutOfRangeException("index");
				}
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				InternalDispose();
			}
			else
			{
				this.InternalFinalize();
			}
		}

		public sealed override void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The enumerator keeps only an index and reads through the collection's indexer, so
		/// changes made during enumeration are seen live and are not detected.
		/// </summary>
		private class Cog3DVect3Enumerator : System.Collections.Generic.IEnumerator<Cog3DVect3>
		{
			private bool mIsDisposed;
			private Cog3DVect3Collection mCollection;
			private int mIndex;


			public Cog3DVect3Enumerator(Cog3DVect3Collection col1)
			{
				mIsDisposed = false;
				mCollection = col1;
				mIndex = -1;
				if (col1 == null)
				{
					throw new System.ArgumentNullException("col1");
				}
			}

			~Cog3DVect3Enumerator()
			{
				Dispose(false);
			}

			private void EnumeratorInternalDispose()
			{
				if (!(mIsDisposed))
				{
					mCollection = null;
				}
				mIsDisposed = true;
			}

			private void EnumeratorInternalFinalize()
			{
				if (!(mIsDisposed))
				{
					mCollection = null;
				}
				mIsDisposed = true;
			}

			// Public Methods

			/// <summary>Advances the enumerator to the next element of the collection.</summary>
			/// <returns>
			/// true if the enumerator was successfully advanced to the next element; false if the end of the collection was reached.</returns>
			/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
			/// property of disposed object.</exception>
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool MoveNext()
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("MoveNext");
				}
				int oldIndex;

				oldIndex = mIndex;
				// Count - 1 is -1 for an empty collection, so the first MoveNext returns false.
				// Once the index reaches the last element it stays there.
				if (oldIndex < mCollection.Count - 1)
				{
					++mIndex;
					return true;
				}
				return false;
			}

			/// <summary>Sets the enumerator to its initial position, which is before the first element 
			/// in the collection.</summary>
			/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
			/// property of disposed object.</exception>
			public virtual void Reset()
			{
				if (mIsDisposed)
				{
					throw new System.ObjectDisposedException("Reset");
				}
				mIndex = -1;
			}


			/// <summary>Gets the current element in the collection.</summary>
			/// <value>The current element in the collection.</value>
			/// <exception cref="T:System.ObjectDisposedException">You cannot get <code>Current</code> from a disposed Cog3DVect3Collection.Cog3DVect3Enumerator.</exception>
			public virtual Cog3DVect3 Current
			{
				get
				{
					if (mIsDisposed)
					{
						throw new System.ObjectDisposedException("Current");
					}
					// Before the first MoveNext, or after Reset, mIndex is -1, so the indexer
					// throws ArgumentOutOfRangeException.
					return mCollection[mIndex];
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					if (mIsDisposed)
					{
						throw new System.ObjectDisposedException("CurrentObject");
					}
					return this.Current;
				}
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing)
				{
					EnumeratorInternalDispose();
				}
				else
				{
					this.EnumeratorInternalFinalize();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}
		}
	}
}
