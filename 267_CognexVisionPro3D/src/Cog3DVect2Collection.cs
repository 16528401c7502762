using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Cognex.VisionPro3D
{
	/// <summary>Collection class for <see cref="Cog3DVect2">Cog3DVect2</see> objects.
	///     
	/// </summary>
	/// 	<seealso cref="T:System.Collections.Generic.IEnumerable`1" />
	/// 	<seealso cref="T:System.Collections.Generic.ICollection`1" />
	/// 	<seealso cref="T:System.Collections.Generic.IList`1" />
	/// 	<seealso cref="T:System.IDisposable" />
	[Serializable]
	public partial class Cog3DVect2Collection : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.Collections.Generic.IEnumerable<Cog3DVect2>, System.Collections.Generic.ICollection<Cog3DVect2>, System.Collections.Generic.IList<Cog3DVect2>, IDisposable
	{
		/// <summary>
		/// Both fields are marked NonSerialized, so a deserialized instance starts with no native
		/// vector and GetNORBELOR on it throws.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		[NonSerialized]
		private unsafe std.dl* mNorbelorVectorPtr;

		/// <summary>
		/// Returns the native vector pointer for use by other library code, and never returns null:
		/// a disposed instance throws ObjectDisposedException and a missing vector throws
		/// Cog3DInternalErrorException.
		/// </summary>
		unsafe internal std.dl* GetNORBELOR()
		{
			std.dl* temp;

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
		public unsafe Cog3DVect2Collection(Cog3DVect2Collection other)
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

				// The 32 bytes passed here are the size of the native vector object. If the
				// constructor call throws, the finally block frees this raw block so it is not
				// leaked.
				std.dl* storage = (std.dl*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezo(storage) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
				// This runs after our own vector exists, so if it throws on a bad source, this
				// instance can still be released by its finalizer.
				std.dl* otherNORBELOR = other.GetNORBELOR();

				otherCount = (int)Module1.giz(otherNORBELOR);
				// The count is read once before copying. An empty source skips the do-while loop,
				// which would otherwise run at least once.
				if (0 < otherCount)
				{
					i = 0uL;
					do
					{
						Module1.ezv(mNorbelorVectorPtr, Module1.ezu(otherNORBELOR, i));
						i++;
						otherCount--;
					} while (otherCount != 0);
				}
			}
		}

		/// <summary>
		/// Zero or a negative capacity is rejected before any native memory is allocated, so the
		/// cast to ulong never sees a negative value.
		/// </summary>
		public unsafe Cog3DVect2Collection(int minimumCapacity)
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			if (minimumCapacity <= 0)
			{
				throw new System.ArgumentOutOfRangeException("minimumCapacity");
			}
			unsafe
			{
				std.dl* storage = (std.dl*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezo(storage) : null;
					constructed = true;
				}
				finally
				{
					if (!constructed)
					{
						Module1.delete((void*)storage);
					}
				}
				Module1.ezr(mNorbelorVectorPtr, (ulong)minimumCapacity);
			}
		}

		/// <summary>Initializes a new instance of Cog3DVect2Collection class</summary>
		/// <exception cref="T:Cognex.VisionPro3D.Cog3DInternalErrorException">Internal 
		/// unmanaged library error -or- Insufficent memory to allocate collection.</exception>
		public unsafe Cog3DVect2Collection()
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			unsafe
			{
				std.dl* storage = (std.dl*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezo(storage) : null;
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
		internal unsafe Cog3DVect2Collection(std.dl* InitialNORBELOR)
		{
			mIsDisposed = false;
			mNorbelorVectorPtr = null;
			unsafe
			{
				std.dl* storage = (std.dl*)Module1.@new(32uL);
				bool constructed = false;
				try
				{
					mNorbelorVectorPtr = (storage != null) ? Module1.ezo(storage, InitialNORBELOR) : null;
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

		~Cog3DVect2Collection()
		{
			Dispose(false);
		}

		private void InternalDispose()
		{
			InternalFinalize();
		}

		/// <summary>
		/// Both dispose paths end here. The mIsDisposed check makes a second call, from Dispose and
		/// then the finalizer, a no-op, so the native vector is released at most once.
		/// </summary>
		private unsafe void InternalFinalize()
		{
			if (!(mIsDisposed))
			{
				if (mNorbelorVectorPtr != null)
				{
					Module1.ewz(mNorbelorVectorPtr, 1u);
				}
				mNorbelorVectorPtr = null;
			}
			mIsDisposed = true;
		}

		// Public properties
		/// <summary>Gets number of items the Cog3DVect2Vector can hold without reallocation.</summary>
		/// <value>
		/// Number of elements the Cog3DVect2Vector can hold 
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
					return (int)Module1.ezs(mNorbelorVectorPtr);
				}
			}
		}

		// Public Methods

		/// <summary>Reserves capacity in a Cog3DVect2Collection.</summary>
		/// <param name="minimumCapacity">The minimum number of Cog3DVect2 items 
		/// which will be able to be stored in the Cog3DVect2Collection 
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
				Module1.ezr(mNorbelorVectorPtr, (ulong)minimumCapacity);
			}
		}


		/// <summary>Returns an enumerator object.</summary>
		/// <returns>An enumerator object.</returns>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		public virtual System.Collections.Generic.IEnumerator<Cog3DVect2> GetEnumerator()
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("GetEnumerator");
			}
			return new Cog3DVect2Collection.Cog3DVect2Enumerator(this);
		}

		/// <summary> Copies the Cog3DVect2Collection into a Cog3DVect2[] style array.</summary>
		/// <param name="arr">The target array of type Cog3DVect2[].</param>
		/// <param name="index">The index to start at.</param>
		/// <remarks>
		/// This method will copy the items, in order, into the array beginning at the 
		/// index you have specified.  There must be sufficient space in the array to 
		/// accept all of the Cog3DVect2 items.
		///
		/// Note: If the Cog3DVect2Collection contains 0 elements, no copy will be performed.
		///          
		/// </remarks>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		/// <exception cref="T:System.ArgumentNullException">Property arr is null.</exception>
		/// <exception cref="T:System.ArgumentOutOfRangeException">Property index is out of 
		/// range.</exception>
		/// <exception cref="T:System.ArgumentException">Property arr is not of right type.</exception>
		public virtual void CopyTo(Cog3DVect2[] arr, int index)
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
			// Rank and lower-bound checks cover arrays created through Array.CreateInstance, which
			// a Cog3DVect2[] typed parameter can still hold.
			if (arr.Rank != 1)
			{
				throw new System.ArgumentException("arr");
			}
			int i;
			int count;
			ulong j;

			unsafe
			{
				count = (int)Module1.giz(mNorbelorVectorPtr);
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
                    Cog3DVect2 temp;
					do
					{
						// Each element is copied into a new managed Cog3DVect2, so the array does
						// not point into native memory that Dispose frees.
						temp = new Cog3DVect2(*Module1.ezu(mNorbelorVectorPtr, j));
						arr.SetValue(temp, i + index);
						i = i + 1;
						j = j + 1uL;
					} while (i < count);
				}
			}
		}

		/// <summary>Gets count of stored items.</summary>
		/// <value> Number of stored Cog3DVect2 items.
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
					return (int)Module1.giz(mNorbelorVectorPtr);
				}
			}
		}

		/// <summary>Gets a value indicating whether Cog3DVect2Collction is read-only</summary>
		/// <value> true if Cog3DVect2Collection is read-only</value>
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
				Module1.ezy(mNorbelorVectorPtr);
			}
		}

		/// <summary>Returns bool indicating whether a 
		/// particular value exists in the collection.</summary>
		/// <param name="value">A particular Cog3DVect2 item.</param>
		/// <returns>Boolean value false or true.</returns>
		/// <exception cref="T:System.ObjectDisposedException">Attempt to use a method or 
		/// property of disposed object.</exception>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Contains(Cog3DVect2 value)
		{
			if (mIsDisposed)
			{
				throw new System.ObjectDisposedException("Contains");
			}
			// This relies on IndexOf returning -1 when the value is absent, so any result of 0 or
			// more means the value is present.
			return ((int)this.IndexOf(value)) > (-1) ? true : false;
		}

		/// <summary>Gets the Cog3DVect2 item stored at the index position</summary>
		/// <param name="index">Index of the item.</param>
		/// <value>Cog3DVect2 item.</value>
		/// <exception cref="T:System.ObjectDisposedException">You cannot get attribute from a 
		/// disposed Cog3DVect2Collection.</exception>
		/// <exception cref="T:System.ArgumentOutOfRangeException">Property index is out of range.</exception>
		public virtual Cog3DVect2 this[int index]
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
					if ((index >= 0) && (index < (int)Module1.giz(mNorbelorVectorPtr)))
					{
						Cog3DVect2 temp;
						temp = new Cog3DVect2(*Module1.ezu(mNorbelorVectorPtr, (ulong)index));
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

		/// <summary>
		/// Suppressing finalization after an explicit Dispose is safe because InternalFinalize
		/// already freed the vector and set the disposed flag.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The enumerator keeps only an index and reads through the collection's indexer, so
		/// changes made during enumeration are seen live and are not detected.
		/// </summary>
		private class Cog3DVect2Enumerator : System.Collections.Generic.IEnumerator<Cog3DVect2>
		{
			private bool mIsDisposed;
			private Cog3DVect2Collection mCollection;
			private int mIndex;


			public Cog3DVect2Enumerator(Cog3DVect2Collection coll)
			{
				mIsDisposed = false;
				mCollection = coll;
				mIndex = -1;
				if (coll == null)
				{
					throw new System.ArgumentNullException("coll");
				}
			}

			~Cog3DVect2Enumerator()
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
			/// <exception cref="T:System.ObjectDisposedException">You cannot get <code>Current</code> from a disposed Cog3DVect2Collection.Cog3DVect2Enumerator.</exception>
			public virtual Cog3DVect2 Current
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
