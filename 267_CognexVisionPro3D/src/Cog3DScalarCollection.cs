using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D 
{
	/// <summary>
	/// A list of scalar values held in a native vector.
	/// </summary>
	[Serializable]
	public partial class Cog3DScalarCollection : CogSerializableObjectBase, IList<double>
	{
		/// <summary>
		/// Not serialized, so a deserialized instance starts out not disposed.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed = false;
		/// <summary>
		/// Owns the native vector; it is not serialized and starts null, so after deserialization
		/// GetNORBELOR throws until something assigns it.
		/// </summary>
		[NonSerialized]
		private unsafe std.dk* mNorbelorVectorPtr = null;

		/// <summary>
		/// Gives out the native pointer only while the collection is alive and the pointer is set;
		/// other members use the field directly after checking only the disposed flag.
		/// </summary>
		internal unsafe std.dk* GetNORBELOR()
		{
			//----------------------------------------------
			// Triple-paranoia check
			if(this.mIsDisposed)
				throw new ObjectDisposedException("GetNORBELOR");
			// A null pointer here means allocation failed in a constructor, which stores null
			// instead of throwing.
			std.dk* pVect = this.mNorbelorVectorPtr;
			if(pVect == null)		
				throw new Cog3DInternalErrorException("Internal error");
			//----------------------------------------------

			return pVect;
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="Cog3DScalarCollection"/> class
        /// holding a copy of the values of another collection.
        /// </summary> 
		/// <param name="other">other collection</param>
		/// <exception cref="ArgumentNullException">If other is null</exception>
		/// <exception cref="ArgumentException">If other has been disposed</exception>
		public unsafe Cog3DScalarCollection(Cog3DScalarCollection other)
		{
			// The source is checked before any native memory is allocated, so a bad argument
			// leaves nothing to free.
			if(other == null)
				throw new ArgumentNullException("other");
			if(other.mIsDisposed)
				throw new ArgumentException("other");
			int ct;
			uint i;
			ulong it;
			std.dk* pVect;
			bool constructed = false;

			// Allocates 32 bytes of native storage for the vector object; the finally block frees
			// it only if initialization throws before the flag is set.
			pVect = (std.dk*)Module1.@new(32);
			try
			{
				if(pVect != null)
				{
					this.mNorbelorVectorPtr = Module1.fak(pVect);
				}
				else
				{
					this.mNorbelorVectorPtr = null;
				}
				constructed = true;
			}
			finally
			{
				if(!constructed)
					Module1.delete((void*)pVect);
			}

			// Called after this vector exists, so an invalid source throws after this object's
			// storage is already allocated.
			std.dk* pOtherVect = other.GetNORBELOR();
			ct = (int)Module1.faq(pOtherVect);
            if (ct > 0)
            {
                it = 0;
                // Copies elements in order from index 0, using count-down and count-up variables;
                // a count of zero copies nothing.
                for (i = (uint)ct; i > 0; --i)
                {
                    Module1.fas(mNorbelorVectorPtr, Module1.far(pOtherVect, it++));
                }
            }
		}

		/// <summary>
		/// Create an empty collection with reserved space.
		/// </summary>
		/// <param name="minimumCapacity">Number of elements to reserve space for.</param>
		/// <exception cref="ArgumentOutOfRangeException">If minimumCapacity is less than or equal to zero</exception>
		public unsafe Cog3DScalarCollection(int minimumCapacity)
		{
			std.dk* pVect;
			bool constructed = false;

			// Zero or negative capacity throws before any native allocation.
			if(minimumCapacity <= 0)
				throw new ArgumentOutOfRangeException("minimumCapacity");

			pVect = (std.dk*)Module1.@new(32);
			try
			{
				if(pVect != null)
				{
					this.mNorbelorVectorPtr = Module1.fak(pVect);
				}
				else
				{
					this.mNorbelorVectorPtr = null;
				}
				constructed = true;
			}
			finally
			{
				if(!constructed)
					Module1.delete((void*)pVect);
			}

			// Reserves capacity only; Count stays zero.
			Module1.fan(this.mNorbelorVectorPtr, (ulong)minimumCapacity);
		}

		/// <summary>
		/// Create an empty collection.
		/// </summary>
		public unsafe Cog3DScalarCollection() 
		{
			std.dk* pVect;
			bool constructed = false;
			pVect = (std.dk*)Module1.@new(32);
			try
			{
				if(pVect != null)
				{
					this.mNorbelorVectorPtr = Module1.fak(pVect);
				}
				else
				{
					this.mNorbelorVectorPtr = null;
				}
				constructed = true;
			}
			finally
			{
				if(!constructed)
					Module1.delete((void*)pVect);
			}
		}
		/// <summary>
		/// Builds the native vector from an existing native vector, which stays owned by the
		/// caller.
		/// </summary>
		internal unsafe Cog3DScalarCollection(std.dk* cvlvector)
		{
			std.dk* pVect;
			bool constructed = false;

			pVect = (std.dk*)Module1.@new(32);
			try
			{
				if(pVect != null)
				{
					this.mNorbelorVectorPtr = Module1.fak(pVect, cvlvector);
				}
				else
				{
					this.mNorbelorVectorPtr = null;
				}
				constructed = true;
			}
			finally
			{
				if(!constructed)
					Module1.delete((void*)pVect);
			}
		}

		private void OnDispose()
		{
			RuntimeDispose();
		}

		/// <summary>
		/// Frees the native vector only once; the pointer is cleared and the flag is set so
		/// repeated calls do nothing.
		/// </summary>
		private unsafe void RuntimeDispose()
		{
			if(!this.mIsDisposed)
			{
				std.dk* pVect = this.mNorbelorVectorPtr;
				if(pVect != null)
					Module1.ewy(pVect, 1u);
				this.mNorbelorVectorPtr = null;
			}
			this.mIsDisposed = true;
		}

        /// <summary>
        /// Reserve space
        /// </summary>
        /// <param name="minimumCapacity">min capacity</param>
		public unsafe void Reserve(int minimumCapacity)
		{
			// Same rule as the constructor: the requested capacity must be positive.
			if(this.mIsDisposed)
				throw new ObjectDisposedException("Reserve");
			if(minimumCapacity <= 0)
				throw new ArgumentOutOfRangeException("minimumCapacity");
			Module1.fan(mNorbelorVectorPtr, (ulong)minimumCapacity);
		}
		//==============================================
		// Properties.
		//==============================================
		/// <summary>
		/// The total number of elements this <see cref="Cog3DScalarCollection"/>
		/// can hold without resizing.
		/// </summary>
        public virtual unsafe int Capacity
        {
            get
            {
                if(this.mIsDisposed)
                    throw new ObjectDisposedException("Capacity");
                // A native size above int.MaxValue does not fit this cast and will not read back
                // as the true size.
                return (int)Module1.fao(mNorbelorVectorPtr);
            }
        }

		/// <summary>
		/// Get an enumerator.
		/// </summary>
		/// <returns>An IEnumerator object.</returns>
		public virtual IEnumerator<double> GetEnumerator()
		{
			if(this.mIsDisposed)
				throw new ObjectDisposedException("GetEnumerator");
			// The enumerator reads through the live collection, so changes made during enumeration
			// are visible to it.
			return new Cog3DScalarEnumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Copy to an array.
		/// </summary>
		/// <param name="arr"> reference to container for the copied elements.</param>
		/// <param name="index">The start index.</param>
        ///<exception cref="ObjectDisposedException">if the object has been disposed.</exception>
        ///<exception cref="ArgumentException">if 'arr' has more than one dimension, or if the
        ///lower index of 'arr' is not zero, or if 'arr.Length' is less than the number
        ///of elements in the collection</exception>
        ///<exception cref="ArgumentNullException">if arr is a null reference.</exception>
        ///<exception cref="ArgumentOutOfRangeException">if index is less than zero, or if
        ///arr.Length - index is less than the number of elements in the collection.</exception>
		public unsafe virtual void CopyTo(double[] arr, int index)
        {
            if( this.mIsDisposed )
                throw new ObjectDisposedException( "CopyTo" );
            if( arr == null )
            {
                throw new ArgumentNullException("arr");
            }
            if( index < 0 )
            {
                throw new ArgumentOutOfRangeException("index");
            }
            // Rank is tested before GetLowerBound(0), which assumes a single-dimension array.
            if( arr.Rank > 1 )
            {
                throw new ArgumentException("arr");
            }

            int count = arr.Length;
            int nolem = (int)Module1.faq(this.mNorbelorVectorPtr);

            if (arr.GetLowerBound(0) != 0)
            {
                throw new ArgumentException("arr");
            }

            // Fails when the array is shorter than the collection, even with index 0; the next
            // check adds the offset.
            if (count < nolem )
            {
                throw new ArgumentException("arr");
            }

            // For example, 3 elements into a 5-long array work from index 0 to 2; index 3 leaves 2
            // slots and throws.
            if (count - index < nolem)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            int j = 0;
            for(int i = 0; i < nolem; ++i)
            {
                // Each value is read from native memory in index order and written at index plus
                // its position.
                double tmp = *Module1.far(this.mNorbelorVectorPtr, (ulong)i);
                arr.SetValue(tmp, j + index);
                ++j;
            }
        }

		/// <summary>
		/// Count of elements in the collection.
		/// </summary>
		/// <exception cref="ObjectDisposedException">if the object has been disposed</exception>
		public virtual unsafe int Count
        {
            get
			{
				if(this.mIsDisposed) 
					throw new ObjectDisposedException("Count");
				return (int)Module1.faq(mNorbelorVectorPtr);
			}
		}
		/// <summary>
		/// True if the object is guaranteed to be thread safe.
		/// </summary>
		/// <exception cref="ObjectDisposedException">if the object has been disposed.</exception>
		public virtual bool IsSynchronized
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
			{
				if(this.mIsDisposed) 
					throw new ObjectDisposedException("IsSynchronized");
				// No locking is done; callers share SyncRoot if they need mutual exclusion.
				return false;
			}
		}
		/// <summary>
		/// Allows other clients to synchronize their access to this collection.
		/// </summary>
		/// <exception cref="ObjectDisposedException">if the object has been disposed.</exception>
		public virtual object SyncRoot
        {
            get
			{
				if(this.mIsDisposed) 
					throw new ObjectDisposedException("SyncRoot");
				return this;
			}
		}
		/// <summary>
		/// Always false; the collection can be modified.
		/// </summary>
		/// <exception cref="ObjectDisposedException">if the object has been disposed</exception>
        public virtual bool IsReadOnly
		{
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				if(this.mIsDisposed) 
					throw new ObjectDisposedException("IsReadOnly");
				return false;
			}
		}

//==============================================
// Functions
//==============================================
		/// <summary>
		/// Remove all values from this collection.
		/// </summary>
        public virtual unsafe void Clear()
        {
            if(this.mIsDisposed)
                throw new ObjectDisposedException("Clear");
			// Empties the vector; capacity is left to the native call.
			Module1.fav(this.mNorbelorVectorPtr);
		}

        /// <summary>
        /// Determines whether an element is in a <see cref="Cog3DScalarCollection"/> .
        /// </summary>
		/// <param name="value">The <b>double</b> object to locate in this <see cref="Cog3DScalarCollection"/>. </param>
		/// <returns>true if the item is found in the <see cref="Cog3DScalarCollection"/>; otherwise, false.</returns>
		public virtual bool Contains( double value) 
        {
			if(this.mIsDisposed) 
				throw new ObjectDisposedException("Contains");
			// Built on IndexOf, so matching is exact and a NaN value is never found.
			return ( IndexOf(value) > -1 );
		}

		/// <summary>
		/// Array access.
		/// </summary>
		/// <param name="index">zero-based index</param>
		/// <returns>the item</returns>
		/// <exception cref="ObjectDisposedException">if the object has been disposed.</exception>
		/// <exception cref="ArgumentOutOfRangeException">
		///  if the index is out of range.</exception>
		public virtual unsafe double this[int index] 
        {
            get 
			{
				if(this.mIsDisposed)
					throw new ObjectDisposedException("Item");
                // The bound is read from the native size each time, so it follows any growth or
                // shrinkage.
                if( index >= 0 && index < (int)Module1.faq(this.mNorbelorVectorPtr))
					return *Module1.far(this.mNorbelorVectorPtr, (ulong)index);
				throw new ArgumentOutOfRangeException("index");
			}

            set
			{
                if (this.mIsDisposed)
					throw new ObjectDisposedException("Item");
                if (index >= 0 && index < (int)Module1.faq(this.mNorbelorVectorPtr))
					*Module1.far(this.mNorbelorVectorPtr, (ulong)index) = value;
				else
					throw new ArgumentOutOfRangeException("index");
			}
		}
		/// <summary>
		/// Always false; the collection can grow and shrink.
		/// </summary>
		/// <exception cref="ObjectDisposedException">if the object has been disposed</exception>
		public virtual bool IsFixedSize
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				if(this.mIsDisposed)
					throw new ObjectDisposedException("IsFixedSize");
				return false;
			}
		}

        /// <summary>
        /// Determines whether an element is in a <see cref="Cog3DScalarCollection"/> .
        /// </summary>
		/// <param name="value">The <b>double</b> object to locate in this <see cref="Cog3DScalarCollection"/>. </param>
		/// <returns>The zero-based index of the value parameter if value is found in the <see cref="Cog3DScalarCollection"/>,
		/// otherwise, -1.</returns>
        public virtual unsafe int IndexOf( double value)
        {
            if(this.mIsDisposed)
                    throw new ObjectDisposedException("IndexOf");
            int ct = 0;
			int idx = -1;
            ct = (int)Module1.faq(this.mNorbelorVectorPtr);

			// Linear scan that returns the first exact match.
			for(int t = 0; t < ct; ++t)
			{
				if(*Module1.far(mNorbelorVectorPtr, (ulong)t) == value)
				{
					idx = t;
					break;
				}
			}

			return idx;
        }
		
		//==========================================
		// Equality tests.
		//==========================================
		static internal bool RealEqual(Cog3DScalarCollection a, Cog3DScalarCollection b, double epsilon)
		{
            // Two null references count as equal; one null reference against an object does not.
            if ((object)a == null)
            {
				if ((object)b == null)
					return true;
				else
					return false;
			}
			
            if ((object)b == null)
					return false;

			// Different lengths are never equal, however close the values.
			if(a.Count != b.Count)
				return false;

			// Each pair may differ by at most epsilon; for example with epsilon 0.01, values 1.000
			// and 1.009 match and 1.000 and 1.02 do not.
			for(int i=0; i<a.Count; ++i)
				if(Math.Abs(a[i]-b[i]) > epsilon)
					return false;

			return true;
		}

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">true if explicitly disposing</param>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
        {
			// Both paths release the native vector the same way; the flag only picks the route.
			if (disposing) 
				this.OnDispose();
			else
				this.RuntimeDispose();
		}

        /// <summary>
        /// Dispose
        /// </summary>
        public sealed override void Dispose()
        {
			Dispose(true);
			// The native memory is already released here, so finalization is skipped.
			GC.SuppressFinalize(this);
		}

		#region Enumerator
		/// <summary>
		/// Holds a reference to the collection, not a copy; it checks only its own disposed state.
		/// </summary>
		private class Cog3DScalarEnumerator : IEnumerator<double>
		{
			private bool mIsDisposed = false;				
			private Cog3DScalarCollection mCollection;
			private int mIndex;

			public Cog3DScalarEnumerator(Cog3DScalarCollection col1)
			{
				mCollection = col1;
				// Starts before the first element; Current before the first MoveNext is at index
				// -1 and throws out-of-range.
				mIndex = -1;
                if ((object)col1 == null)
					throw new System.ArgumentNullException("col1");
			}

			private void OnDispose()
			{
				if(!mIsDisposed)
					mCollection = null;
				mIsDisposed = true;
			}

			private void RuntimeDispose()
			{
				if(!mIsDisposed)
					mCollection = null;
				mIsDisposed = true;
			}

			/// <summary>
			/// IEnumerator function
			/// </summary>
            /// <returns>true, if the enumerator was successfully advanced to the next element.
			/// false, if the enumerator has passed the end of the collection.</returns>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public virtual bool MoveNext()
			{
				if(mIsDisposed)
					throw new ObjectDisposedException("MoveNext");
				int idx = mIndex;

				// For an empty collection Count - 1 is -1, so the first MoveNext returns false.
				// Count is read on every step, so a disposed collection throws here.
				if(idx >= mCollection.Count - 1)
				{
					return false;
				}
				else
				{
					mIndex = idx + 1;
					return true;
				}
			}
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection.
            /// </summary>
            public virtual void Reset()
			{
				if(mIsDisposed)
					throw new ObjectDisposedException("Reset");
				mIndex = -1;
			}
            /// <summary>
            ///<p>Gets the current element in the collection.</p>
			/// </summary>           
            public virtual double Current
            {
                get
				{
					if(mIsDisposed)
						throw new ObjectDisposedException("Current");
					// Reads through the indexer, so a removed element or a disposed collection
					// throws instead of returning stale data.
					return mCollection[mIndex];                
				}
			}
			object System.Collections.IEnumerator.Current
			{
                get 
				{
					if(mIsDisposed)
						throw new ObjectDisposedException("CurrentObject");
					return Current;
				}
			}

            /// <summary>
            /// Dispose
            /// </summary>
            /// <param name="disposing">true if explicitly disposing</param>
            protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
            {
				if (disposing) 
					this.OnDispose();
				else
					this.RuntimeDispose();
			}

            /// <summary>
            /// Dispose
            /// </summary>
            public void Dispose()
            {
				// Only drops the collection reference; the collection itself stays alive and keeps
				// its native memory.
				Dispose(true);
				GC.SuppressFinalize(this);
			}			
		}
		#endregion
	}
}
