/*
 * Presents a native list of doubles, reached through a raw pointer, as a managed IList<double>
 * whose reads and writes go straight to native memory. Each constructor allocates a 24-byte block
 * with Module1.@new and initialises it as empty, pre-sized or filled from another list. Most
 * members check mIsDisposed before using the pointer, and those that call into native code keep
 * the object reachable with GC.KeepAlive until the call returns. Clear and the indexer setter
 * raise the inherited On... notifications around each change. Dispose releases the block once, and
 * the nested enumerator walks the collection by index through the indexer.
 */
using System;

#pragma warning disable 1591

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Both fields of this class are NonSerialized, so serializing an instance carries none of its
    /// own list contents or disposed state.
    /// </summary>
    [Serializable()]
    public class Cog3DScalarCollection : Cog3DCollectionEventsBase, System.Collections.Generic.IEnumerable<System.Double>, System.Collections.Generic.ICollection<System.Double>, System.Collections.Generic.IList<System.Double>, System.IDisposable
    {
        /// <summary>
        /// Set by __Dispose and never cleared; once it is true, the guarded members throw
        /// ObjectDisposedException.
        /// </summary>
        [NonSerialized()] bool mIsDisposed;

        /// <summary>
        /// Owned by this instance: set by a constructor and released in __Dispose. It stays null
        /// when Module1.@new returned null.
        /// </summary>
        [NonSerialized()]
        unsafe private Native.Block24E *mNorbelorVectorPtr;

        /// <summary>
        /// Internal callers reach the native list here; the null check turns an unallocated or
        /// released pointer into Cog3DInternalErrorException instead of a native access through
        /// null.
        /// </summary>
        unsafe internal Native.Block24E * GetNORBELOR()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetNORBELOR");
            }
            Native.Block24E *retval = this.mNorbelorVectorPtr;
            if (retval == null) { throw new Cog3DInternalErrorException("Internal error"); } return retval;
        }

        /// <summary>
        /// Builds a separate native list holding other's elements in index order. A null other
        /// throws ArgumentNullException and a disposed one throws ArgumentException, both before
        /// anything is allocated.
        /// </summary>
        unsafe public Cog3DScalarCollection(Cog3DScalarCollection other)
        {
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            if (other == null) {throw new System.ArgumentNullException("other");}
            if (other.mIsDisposed) {throw new System.ArgumentException("other");}
            { Native.Block24E *retvalptr = (Native.Block24E*)Module1.@new(24UL); this.mNorbelorVectorPtr = retvalptr != null ? Module1.csm(retvalptr) : null; }
            { Native.Block24E *pthis = other.GetNORBELOR(); ulong count = Module1.csh(pthis); for (int i = 0; (ulong)i < count; ++i) { Module1.csf(this.mNorbelorVectorPtr, Module1.ebw(pthis, (ulong)i)); } }
            // other must stay reachable until the element loop, which runs on its raw pointer, has
            // finished.
            System.GC.KeepAlive(other);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Pre-sizes the list through the same native call Reserve uses. A value of zero or less
        /// throws before any allocation.
        /// </summary>
        unsafe public Cog3DScalarCollection(int minimumCapacity)
        {
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            if (minimumCapacity <= 0) {throw new System.ArgumentOutOfRangeException("minimumCapacity");}
            { Native.Block24E *retvalptr = (Native.Block24E*)Module1.@new(24UL); this.mNorbelorVectorPtr = retvalptr != null ? Module1.csm(retvalptr) : null; }
            Module1.csk(this.mNorbelorVectorPtr, (ulong)minimumCapacity);
        }

        /// <summary>
        /// Starts empty, with whatever capacity the one-argument native initialiser gives.
        /// </summary>
        unsafe public Cog3DScalarCollection()
        {
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            { Native.Block24E *retvalptr = (Native.Block24E*)Module1.@new(24UL); this.mNorbelorVectorPtr = retvalptr != null ? Module1.csm(retvalptr) : null; }
        }

        /// <summary>
        /// Initialises the new block from the list at initialNORBELORIntPtr. If that throws, the
        /// 24-byte block is deleted before the exception propagates, so the allocation does not
        /// leak and the pointer field stays null.
        /// </summary>
        unsafe internal Cog3DScalarCollection(System.IntPtr initialNORBELORIntPtr)
		{
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            { Native.Block24E *pthis; { Native.Block24E *retvalptr = (Native.Block24E*)Module1.@new(24UL); try { pthis = retvalptr != null ? Module1.csm(retvalptr, (Native.Block24E*)initialNORBELORIntPtr.ToPointer()) : null; } catch { if (retvalptr != null) Module1.delete(retvalptr, 24UL); throw; } } this.mNorbelorVectorPtr = pthis; }
        }

        /// <summary>
        /// Same construction as the IntPtr overload, taking the raw pointer directly.
        /// </summary>
        unsafe internal Cog3DScalarCollection(Native.Block24E *cvlvector)
		{
            this.mIsDisposed = false;
            this.mNorbelorVectorPtr = null;
            { Native.Block24E *pthis; { Native.Block24E *retvalptr = (Native.Block24E*)Module1.@new(24UL); try { pthis = retvalptr != null ? Module1.csm(retvalptr, cvlvector) : null; } catch { if (retvalptr != null) Module1.delete(retvalptr, 24UL); throw; } } this.mNorbelorVectorPtr = pthis; }
        }

        /// <summary>
        /// Wraps the same pointer GetNORBELOR returns. It still belongs to this collection and
        /// points at released memory once Dispose has run.
        /// </summary>
        unsafe internal System.IntPtr GetNORBELORByIntPtr()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetNORBELORByIntPtr");
            }
            Native.Block24E *retval = this.mNorbelorVectorPtr;
            if (retval == null) { throw new Cog3DInternalErrorException("Internal error"); } return new System.IntPtr(retval);
        }

        /// <summary>
        /// Both dispose paths end in __Dispose(bool), which does not read its argument, so each one
        /// releases the native list.
        /// </summary>
        void __Dispose()
        {
            this.__Dispose(true);
        }

        unsafe void __Dispose(bool disposing)
        {
            // The guard makes disposal run once: a later call skips the release and only sets the
            // flag again.
            if (!this.mIsDisposed)
            {
                { Native.Block24E *retvalptr = this.mNorbelorVectorPtr; if (retvalptr != null) { Module1.csl(retvalptr); Module1.delete(retvalptr, 24UL); } }
				// Clearing the pointer makes later internal access fail through GetNORBELOR's null
				// check.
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
                int retval = (int)Module1.csj(this.mNorbelorVectorPtr);
                System.GC.KeepAlive(this);
                return retval;
            }
        }

        /// <summary>
        /// minimumCapacity must be at least 1. It is passed to native code as a ulong, and Capacity
        /// reports the result.
        /// </summary>
        unsafe public void Reserve(int minimumCapacity)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Reserve");
            }
            if (minimumCapacity <= 0) {throw new System.ArgumentOutOfRangeException("minimumCapacity");}
            Module1.csk(this.mNorbelorVectorPtr,(ulong)minimumCapacity);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The enumerator reads this collection live, by index, rather than a snapshot of it; see
        /// MoveNext.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<System.Double> GetEnumerator()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetEnumerator");
            }
            return new Cog3DScalarEnumerator(this);
        }

        /// <summary>
        /// Copies every element into arr starting at arr[index], after checking rank, lower bound
        /// and room.
        /// </summary>
        unsafe public virtual void CopyTo(double[] arr, int index)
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
            count = (int)Module1.csh(this.mNorbelorVectorPtr);
            if (arr.GetLowerBound(0) != 0) { throw new System.ArgumentException("arr"); }
            // This check runs before the index check, so an array shorter than Count fails with
            // ArgumentException whatever index is.
            if (arrLen < count) { throw new System.ArgumentException("arr"); }
            // Example: with Count 3 and length 5, index 2 leaves 3 slots and passes, filling
            // arr[2] to arr[4]. Index 3 leaves 2 slots and throws ArgumentOutOfRangeException.
            if (arrLen - index < count) { throw new System.ArgumentOutOfRangeException("index"); }
            for (i = 0; i < count; ++i)
            {
                System.Double __tempVal = *Module1.csg(this.mNorbelorVectorPtr,(ulong)i);
                arr.SetValue(__tempVal, i + index);
            }
            System.GC.KeepAlive(this);
        }

        unsafe public virtual int Count
        {
            get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Count");
                }
                int retval = (int)Module1.csh(this.mNorbelorVectorPtr);
                System.GC.KeepAlive(this);
                return retval;
            }
        }

        /// <summary>
        /// Reports false; SyncRoot returns this instance.
        /// </summary>
        public virtual bool IsSynchronized
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("IsSynchronized");
                }
				return (byte)(0) != 0;
            }
        }

        public virtual System.Object SyncRoot
        {
            get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("SyncRoot");
                }
                return this;
            }
        }

        /// <summary>
        /// Reports false: the list can be cleared and its elements replaced.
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
        /// OnClearing runs before the native list is emptied and OnCleared after it. If OnClearing
        /// throws, the list is left as it was.
        /// </summary>
        unsafe public virtual void Clear()
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Clear");
            }
            this.OnClearing();
            Module1.csc(this.mNorbelorVectorPtr);
            System.GC.KeepAlive(this);
            this.OnCleared();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool Contains(double value)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Contains");
            }
            // Delegates to IndexOf, so the same == comparison decides membership.
            return (this.IndexOf(value) > -1);
        }

        unsafe public virtual double this[int index]
        {
            get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Item");
                }
                // Negative indexes are rejected before the ulong cast, so one never becomes a huge
                // unsigned value. The upper bound is the live native count.
                if ((index < 0) || ((ulong)index >= Module1.csh(this.mNorbelorVectorPtr)))
                {
                    throw new System.ArgumentOutOfRangeException("index");
                }
                double retval = *Module1.csg(this.mNorbelorVectorPtr,(ulong)index);
                System.GC.KeepAlive(this);
                return retval;
            }
            set {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Item");
                }
                if ((index < 0) || ((ulong)index >= Module1.csh(this.mNorbelorVectorPtr)))
                {
                    throw new System.ArgumentOutOfRangeException("index");
                }
                ulong castIndex = (ulong)index;
                // The old value is read first so that both notifications receive it.
                System.Double oldValue = *Module1.csg(this.mNorbelorVectorPtr,castIndex);
                // OnReplacingItem runs before the write. If it throws, the element keeps its old
                // value and OnReplacedItem is not raised.
                this.OnReplacingItem(index, oldValue, value);
                *Module1.csg(this.mNorbelorVectorPtr,castIndex) = value;
                System.GC.KeepAlive(this);
                this.OnReplacedItem(index, oldValue, value);
            }
        }

        /// <summary>
        /// Reports false.
        /// </summary>
        public virtual bool IsFixedSize
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("IsFixedSize");
                }
				return (byte)(0) != 0;
            }
        }
        /// <summary>
        /// Scans from index 0 and returns the first index whose element == value, or -1. Under ==,
        /// NaN matches nothing and 0.0 matches -0.0.
        /// </summary>
        unsafe public virtual int IndexOf(double value)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("IndexOf");
            }
            int retval = -1;
            ulong count;
            int i;
            count = Module1.csh(this.mNorbelorVectorPtr);
            for (i = 0; (ulong)i < count; ++i)
            {
                if (*Module1.csg(this.mNorbelorVectorPtr,(ulong)i) == value)
                {
                    retval = i;
                    break;
                }
            }
            System.GC.KeepAlive(this);
            return retval;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static bool RealEqual(Cog3DScalarCollection a, Cog3DScalarCollection b, double epsilon)
        {
            bool retval;
            if (a == null)
            {
                if (b == null)
                {
                    retval = (byte)(1) != 0;
                }
                else
                {
                    retval = (byte)(0) != 0;
                }
            }
            else
            {
                if (b == null)
                {
                    retval = (byte)(0) != 0;
                }
                else
                {
                    if (a.Count != b.Count)
                    {
                        retval = (byte)(0) != 0;
                    }
                    else
                    {
                        int i;
                        i = 0;
                        retval = (byte)(1) != 0;
                        while (i < a.Count)
                        {
                            // A difference exactly equal to epsilon still counts as equal, and a
                            // NaN difference never exceeds it. Example: with epsilon 0.01,
                            // comparing [1.0, 2.0] with [1.005, 2.02] passes at 0.005 and stops at
                            // 0.02, giving false.
                            if (Math.Abs(a[i] - b[i]) > epsilon)
                            {
                                retval = (byte)(0) != 0;
                                break;
                            }
                            ++i;
                        }
                    }
                }
            }

            return retval;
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
        /// Disposes, then tells the GC not to run finalization for this instance.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Holds a reference to the collection and a position that starts at -1, before the first
        /// element.
        /// </summary>
        class Cog3DScalarEnumerator : System.Collections.Generic.IEnumerator<System.Double>
        {
            #region Data members

            bool mIsDisposed;
            Cog3DScalarCollection mCollection;
            int mIndex;
            #endregion

            #region Constructor and destructor
            /// <summary>
            /// The fields are assigned before the null check, and a null col1 throws from the
            /// constructor.
            /// </summary>
            public Cog3DScalarEnumerator(Cog3DScalarCollection col1)
            {
                this.mIsDisposed = false;
                this.mCollection = col1;
                this.mIndex = -1;
                if (col1 == null) { throw new System.ArgumentNullException("col1"); }
            }
            #endregion

            #region IDisposable members

            private void __Dispose()
            {
                this.__Dispose(true);
            }

            /// <summary>
            /// Drops only the collection reference; the collection itself is not disposed.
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
                // Count is read again on every call, so the walk follows the live collection and
                // stops early if it shrinks. Example: with Count 3, calls move the index from -1
                // to 0, 1 and 2 returning true, then return false with the index left at 2.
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

            public virtual System.Double Current
            {
                get {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Current");
                }
                    // Reads through the indexer, so reading Current before the first MoveNext, at
                    // index -1, throws ArgumentOutOfRangeException.
                    return this.mCollection[this.mIndex];
                }
            }

            System.Object System.Collections.IEnumerator.Current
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
