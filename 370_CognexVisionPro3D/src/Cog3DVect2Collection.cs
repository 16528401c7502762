/*
 * Presents a native list of Cog3DVect2 values, reached through a raw pointer, as a managed
 * collection read by index. Constructors allocate a 24-byte block and initialise it as empty,
 * pre-sized or copied. One internal constructor can instead adopt a caller's list pointer without
 * copying. Elements leave native memory only as new Cog3DVect2 objects built from the native
 * value, and the indexer has no setter, so callers cannot write elements through this type. Clear
 * raises the inherited notifications, Dispose releases the list once, and the nested enumerator
 * walks it by index.
 */
using System;

#pragma warning disable 1591

namespace Cognex.VisionPro3D
{
    [Serializable()]
    public partial class Cog3DVect2Collection : Cog3DCollectionEventsBase, System.Collections.Generic.IEnumerable<Cog3DVect2>, System.Collections.Generic.ICollection<Cog3DVect2>, System.Collections.Generic.IList<Cog3DVect2>, System.IDisposable
    {
        /// <summary>
        /// Set once by __Dispose. After that, the guarded members throw ObjectDisposedException.
        /// </summary>
        [NonSerialized()] bool mIsDisposed;

        /// <summary>
        /// Owned by this instance, including a pointer adopted through the IntPtr constructor with
        /// deepCopy false, and released in __Dispose.
        /// </summary>
        [NonSerialized()]
        unsafe private Native.Block24C *mNorbelorVectorPtr;

        /// <summary>
        /// The null check turns an unallocated or released pointer into
        /// Cog3DInternalErrorException.
        /// </summary>
        unsafe internal Native.Block24C * GetNORBELOR()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            Native.Block24C *retval = this.mNorbelorVectorPtr;
            if (retval == null) { throw new Cog3DInternalErrorException("Internal error"); } return retval;
        }

        /// <summary>
        /// Same checks as GetNORBELOR; callers use it when they mean to change the native list.
        /// </summary>
        unsafe internal Native.Block24C *GetNORBELORMutable()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            Native.Block24C *retval = this.mNorbelorVectorPtr;
            if (retval == null) { throw new Cog3DInternalErrorException("Internal error"); } return retval;
        }

        /// <summary>
        /// Copies other's elements one by one in index order into a new native list. Null or
        /// disposed input is rejected before allocation.
        /// </summary>
        unsafe public Cog3DVect2Collection(Cog3DVect2Collection other)
        {
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            if (other == null) {throw new System.ArgumentNullException("other");}
            if (other.mIsDisposed) {throw new System.ArgumentException("other");}
            { Native.Block24C *retvalptr = (Native.Block24C*)Module1.@new(24UL); this.mNorbelorVectorPtr = retvalptr != null ? Module1.crf(retvalptr) : null; }
            { Native.Block24C *pthis = other.GetNORBELOR(); ulong count = Module1.cqz(pthis); for (ulong i = 0UL; i < count; ++i) { Module1.cqx(this.mNorbelorVectorPtr, Module1.ebt(pthis, i)); } }
            // Both objects stay reachable until the native copy loop has finished.
            System.GC.KeepAlive(this);
            System.GC.KeepAlive(other);
        }

        /// <summary>
        /// Values of zero or less throw before any allocation; otherwise the list is pre-sized with
        /// the same native call Reserve uses.
        /// </summary>
        unsafe public Cog3DVect2Collection(int minimumCapacity)
        {
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            if (minimumCapacity <= 0) {throw new System.ArgumentOutOfRangeException("minimumCapacity");}
            { Native.Block24C *retvalptr = (Native.Block24C*)Module1.@new(24UL); this.mNorbelorVectorPtr = retvalptr != null ? Module1.crf(retvalptr) : null; }
            Module1.crc(this.mNorbelorVectorPtr, (ulong)minimumCapacity);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Starts empty, with the capacity given by the one-argument native initialiser.
        /// </summary>
        unsafe public Cog3DVect2Collection()
        {
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            { Native.Block24C *retvalptr = (Native.Block24C*)Module1.@new(24UL); this.mNorbelorVectorPtr = retvalptr != null ? Module1.crf(retvalptr) : null; }
        }

		/// <summary>
		/// With deepCopy true, a new list is initialised from the one pointed to, and the block is
		/// deleted if that throws. With false, this collection takes the caller's pointer as its
		/// own, so __Dispose will release it and the caller must not release it or hand it to
		/// another owner.
		/// </summary>
		unsafe internal Cog3DVect2Collection(System.IntPtr initialNORBELORIntPtr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool deepCopy)
		{
			this.mIsDisposed = false;
			this.mNorbelorVectorPtr = null;
			if (deepCopy)
			{
                        { Native.Block24C *pthis; { Native.Block24C *retvalptr = (Native.Block24C*)Module1.@new(24UL); try { pthis = retvalptr != null ? Module1.crf(retvalptr, (Native.Block24C*)initialNORBELORIntPtr.ToPointer()) : null; } catch { if (retvalptr != null) Module1.delete(retvalptr, 24UL); throw; } } this.mNorbelorVectorPtr = pthis; }
			}
			else
			{
                        // The pointer is stored without a copy, so a null IntPtr leaves a null
                        // list and GetNORBELOR will throw.
                        this.mNorbelorVectorPtr = ((Native.Block24C*)initialNORBELORIntPtr.ToPointer());
			}
		}

        /// <summary>
        /// Always copies InitialNORBELOR, so the caller keeps ownership of its own list.
        /// </summary>
        unsafe internal Cog3DVect2Collection(Native.Block24C *InitialNORBELOR)
		{
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            { Native.Block24C *pthis; { Native.Block24C *retvalptr = (Native.Block24C*)Module1.@new(24UL); try { pthis = retvalptr != null ? Module1.crf(retvalptr, InitialNORBELOR) : null; } catch { if (retvalptr != null) Module1.delete(retvalptr, 24UL); throw; } } this.mNorbelorVectorPtr = pthis; }
        }

        /// <summary>
        /// Returns the owned pointer as an IntPtr. It points at released memory after Dispose.
        /// </summary>
        unsafe internal System.IntPtr GetNORBELORByIntPtr()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetNORBELORByIntPtr");
            }
            Native.Block24C *retval = this.mNorbelorVectorPtr;
            if (retval == null) { throw new Cog3DInternalErrorException("Internal error"); } return new System.IntPtr(retval);
        }

        /// <summary>
        /// Both dispose paths reach __Dispose(bool), which ignores its argument.
        /// </summary>
        void __Dispose()
        {
            this.__Dispose(true);
        }

        unsafe void __Dispose(bool disposing)
        {
            // Only the first call releases the list; later calls only set the flag again.
            if (!this.mIsDisposed)
            {
                { Native.Block24C *retvalptr = this.mNorbelorVectorPtr; if (retvalptr != null) { Module1.crd(retvalptr); Module1.delete(retvalptr, 24UL); } }
				// Nulls the pointer so a stray access reaches the null check in GetNORBELOR instead of
				// freed memory.
				this.mNorbelorVectorPtr = null;
            }
			this.mIsDisposed = true;
        }

        /// <summary>
        /// The native capacity is cast to int.
        /// </summary>
        unsafe public virtual int Capacity
        {
            get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Capacity");
                }
                int retval = (int)Module1.crb(this.mNorbelorVectorPtr);
                System.GC.KeepAlive(this);
                return retval;
            }
        }

        /// <summary>
        /// Requests room for at least minimumCapacity elements, which must be 1 or more.
        /// </summary>
        unsafe public void Reserve(int minimumCapacity)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Reserve");
            }
            if (minimumCapacity <= 0) {throw new System.ArgumentOutOfRangeException("minimumCapacity");}
            Module1.crc(this.mNorbelorVectorPtr,(ulong)minimumCapacity);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns an enumerator that reads this collection live by index.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<Cog3DVect2> GetEnumerator()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetEnumerator");
            }
            return new Cog3DVect2Enumerator(this);
        }

        /// <summary>
        /// Copies every element, as new Cog3DVect2 objects, into arr starting at arr[index].
        /// </summary>
        unsafe public virtual void CopyTo(Cog3DVect2[] arr, int index)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("CopyTo");
            }
            if (arr == null) { throw new System.ArgumentNullException("arr"); }
            if (index < 0) { throw new System.ArgumentOutOfRangeException("index"); }
            if (arr.Rank != 1) { throw new System.ArgumentException("arr"); }
            int count, i;
            int arrLen = arr.Length;
            count = (int)Module1.cqz(this.mNorbelorVectorPtr);
            if (arr.GetLowerBound(0) != 0) { throw new System.ArgumentException("arr"); }
            // Checked before the index, so a short array fails with ArgumentException whatever
            // index is.
            if (arrLen < count) { throw new System.ArgumentException("arr"); }
            // Example: with Count 2 and length 4, index 2 fills arr[2] and arr[3]. Index 3 leaves
            // 1 slot and throws ArgumentOutOfRangeException.
            if (arrLen - index < count) { throw new System.ArgumentOutOfRangeException("index"); }
            for (i = 0; i < count; ++i)
            {
                Cog3DVect2 __tempVal = new Cog3DVect2(*Module1.cqy(this.mNorbelorVectorPtr,(ulong)i));
                arr.SetValue(__tempVal, i + index);
            }
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The native element count is cast to int.
        /// </summary>
        unsafe public virtual int Count
        {
            get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Count");
                }
                int retval = (int)Module1.cqz(this.mNorbelorVectorPtr);
                System.GC.KeepAlive(this);
                return retval;
            }
        }

        /// <summary>
        /// Reports false, though this type offers no indexed write.
        /// </summary>
        public virtual bool IsReadOnly
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("IsReadOnly");
                }
				return (byte)(0) != 0;
            }
        }

        /// <summary>
        /// OnClearing runs before the native list is emptied and OnCleared after it. A throwing
        /// OnClearing leaves the contents in place.
        /// </summary>
        unsafe public virtual void Clear()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Clear");
            }
            this.OnClearing();
            Module1.cqv(this.mNorbelorVectorPtr);
            System.GC.KeepAlive(this);
            this.OnCleared();
        }

        /// <summary>
        /// Delegates to IndexOf.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool Contains(Cog3DVect2 value)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Contains");
            }
            return (this.IndexOf(value) > -1);
        }

        unsafe public virtual Cog3DVect2 this[int index]
        {
            get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Item");
                }
                // Negative indexes fail before the ulong cast; the upper bound is the live native
                // count.
                if ((index < 0) || ((ulong)index >= Module1.cqz(this.mNorbelorVectorPtr)))
                {
                    throw new System.ArgumentOutOfRangeException("index");
                }
                // Each read returns a new Cog3DVect2 built from the native element, so changing it
                // does not change the list.
                Cog3DVect2 retval = new Cog3DVect2(*Module1.cqy(this.mNorbelorVectorPtr,(ulong)index));
                System.GC.KeepAlive(this);
                return retval;
            }
        }


        #region IEnumerable Members
        /// <summary>
        /// The non-generic enumerator is the same index-based enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion

        #region IDisposable Members
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                this.__Dispose();
            }
            else
            {
                this.__Dispose(false);
            }
        }

        /// <summary>
        /// Disposes, then suppresses finalization for this instance.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Holds the collection and a position that starts at -1, before the first element.
        /// </summary>
        class Cog3DVect2Enumerator : System.Collections.Generic.IEnumerator<Cog3DVect2>
        {
            #region Data members

            bool mIsDisposed;
            Cog3DVect2Collection mCollection;
            int mIndex;
            #endregion

            #region Constructor and destructor
            /// <summary>
            /// The fields are set before the null check, which then throws for a null coll.
            /// </summary>
            public Cog3DVect2Enumerator(Cog3DVect2Collection coll)
            {
                this.mIsDisposed = false;
                this.mCollection = coll;
                this.mIndex = -1;
                if (coll == null) { throw new System.ArgumentNullException("coll"); }
            }
            #endregion

            #region IDisposable members

            private void __Dispose()
            {
                this.__Dispose(true);
            }

            /// <summary>
            /// Clears only the collection reference; the collection stays usable.
            /// </summary>
            private void __Dispose(bool disposing)
            {
                if (!this.mIsDisposed)
                {
                    this.mCollection = null;
                }
                this.mIsDisposed = true;
            }

            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("MoveNext");
                }
                // Count is read on every call, so the walk tracks the live collection. Example:
                // with Count 2, calls give true at 0 and 1, then false with the index left at 1.
                int lastIndex = this.mCollection.Count - 1;
                int thisIndex = this.mIndex;
                if (thisIndex < lastIndex)
                {
                    this.mIndex = thisIndex + 1;
                    return true;
                }
                return false;
            }

            public virtual void Reset()
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Reset");
                }
                this.mIndex = -1;
            }

            public virtual Cog3DVect2 Current
            {
                get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Current");
                }
                    // Reading Current before the first MoveNext reaches the indexer at -1 and
                    // throws ArgumentOutOfRangeException.
                    return this.mCollection[this.mIndex];
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("CurrentObject");
                }
                    return this.Current;
                }
            }

            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
            protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
            {
                if (disposing)
                {
                    this.__Dispose();
                }
                else
                {
                    this.__Dispose(false);
                }
            }
            public void Dispose()
            {
                this.Dispose(true);
                System.GC.SuppressFinalize(this);
            }
            #endregion
        }
    }
}

#pragma warning restore 1591
