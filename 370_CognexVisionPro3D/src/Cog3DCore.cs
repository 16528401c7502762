using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro3D
{
    /// <summary>A collection class which contains <see cref="Cog3DVect3"/></summary>
    /// <seealso cref="Cog3DVect3"/>
    [Serializable()]
    public partial class Cog3DVect3Collection :
        Cog3DCollectionEventsBase,
        System.Collections.Generic.IEnumerable<Cog3DVect3>,
        System.Collections.Generic.ICollection<Cog3DVect3>,
        IList<Cog3DVect3>,
        IDisposable
    {
        /// <summary>
        /// Set once by ReleaseNative and never cleared, so every public member that checks it
        /// throws ObjectDisposedException afterwards.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed = false;
        /// <summary>
        /// This instance owns the native vector and destroys it in ReleaseNative. It is null only
        /// after release, so the accessors below treat a null pointer while not disposed as an
        /// internal error.
        /// </summary>
        [NonSerialized()]
        private unsafe Native.NorbelorVector* mNorbelorVectorPtr = null;


        // INTERNAL AND PRIVATE

        internal unsafe Native.NorbelorVector* GetNORBELOR()
        {
            // Disposal is checked first, so a released collection reports ObjectDisposedException
            // rather than the internal-error exception that the null-pointer check would give.
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetNORBELOR"));
            Native.NorbelorVector* norbelorPtr = mNorbelorVectorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }

        /// <summary>
        /// Performs the same checks as GetNORBELOR and returns the same pointer. Callers that modify the
        /// native vector use this one.
        /// </summary>
        internal unsafe Native.NorbelorVector* GetNORBELORMutable()
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetNORBELOR"));
            Native.NorbelorVector* norbelorPtr = mNorbelorVectorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }

        // PUBLIC METHODS

        /// <overloads>Initializes a new instance of the <see cref="Cog3DVect3Collection"/> class.</overloads>
        /// <summary>Copy constructor</summary>
        /// <param name="other">The collection to copy</param>
        public unsafe Cog3DVect3Collection(Cog3DVect3Collection other)
        {
            // Makes an element-by-element copy, so the two collections own separate native vectors
            // and disposing one leaves the other intact.
            Native.NorbelorVector* pTmp;
            if (other == null)
                throw new ArgumentNullException(@"other");
            // A disposed source is reported as an argument error, not as ObjectDisposedException,
            // because the fault lies with the argument.
            if (other.mIsDisposed)
                throw (new ArgumentException(@"other"));
            this.mNorbelorVectorPtr = Native.NorbelorVector.constructor();
            pTmp = other.GetNORBELOR();

            // size() is read again on every pass and cast to int. An empty source leaves the new
            // vector empty.
            for (int i = 0; i < (int)pTmp->size(); i++)
            {
                this.mNorbelorVectorPtr->push_back(pTmp->elementAt(unchecked((uint)i)));
            }
            // Keeps both objects reachable until the native copy loop is done, so a finalizer
            // cannot release either vector while it is being read or written.
            GC.KeepAlive(this);
            GC.KeepAlive(other);
        }

        /// <summary>Creates a new instance of <see cref="Cog3DVect3Collection"/> with the specified initial capacity.</summary>
        /// <param name="minimumCapacity">Initial capacity</param>
        public unsafe Cog3DVect3Collection(int minimumCapacity)
        {
            // Zero and negative values are rejected here, so the unchecked cast to uint below
            // always gets a positive number.
            if (minimumCapacity <= 0)
                throw new ArgumentOutOfRangeException(@"minimumCapacity");
            this.mNorbelorVectorPtr = Native.NorbelorVector.constructor();
            mNorbelorVectorPtr->reserve(unchecked((uint)minimumCapacity));
            // Stops this object from being finalized, and its vector destroyed, before reserve
            // returns.
            GC.KeepAlive(this);
        }

        /// <summary>Creates a new, empty instance of <see cref="Cog3DVect3Collection"/>.</summary>
        public unsafe Cog3DVect3Collection()
        {
            // Starts empty, with whatever capacity the native constructor gives.
            this.mNorbelorVectorPtr = Native.NorbelorVector.constructor();
        }

        // This constructor is called by the implementation. It can be used to create a
        // .NET object from a pointer to a native object. It must not be called by the
        // application.
        // For internal use only.
        internal unsafe Cog3DVect3Collection(IntPtr initialNORBELORIntPtr, [MarshalAs(UnmanagedType.U1)] bool deepCopy)
        {
            // With deepCopy the caller keeps ownership of the pointer it passed and this instance
            // works on its own copy.
            if (deepCopy)
            {
                Native.NorbelorVector* pTmp;
                Native.NorbelorVector* pTmpArg;
                pTmpArg = ((Native.NorbelorVector*)initialNORBELORIntPtr.ToPointer());

                pTmp = Native.NorbelorVector.constructor();
                for (int i = 0; i < (int)pTmpArg->size(); i++)
                {
                    pTmp->push_back(pTmpArg->elementAt(unchecked((uint)i)));
                }
                this.mNorbelorVectorPtr = pTmp;
            }
            else
            {
                // Without deepCopy this instance takes ownership: ReleaseNative will destroy the
                // vector at this pointer, so the caller must not free it or pass it to a second
                // owner.
                this.mNorbelorVectorPtr = (Native.NorbelorVector*)initialNORBELORIntPtr.ToPointer();
            }
        }


        /// <summary>
        /// Always copies, so the vector at InitialNORBELOR stays owned by the caller.
        /// </summary>
        internal unsafe Cog3DVect3Collection(Native.NorbelorVector* InitialNORBELOR)
        {
            Native.NorbelorVector* pTmp;
            Native.NorbelorVector* pTmpArg;
            pTmpArg = InitialNORBELOR;

            pTmp = Native.NorbelorVector.constructor();
            for (int i = 0; i < (int)pTmpArg->size(); i++)
            {
                pTmp->push_back(pTmpArg->elementAt(unchecked((uint)i)));
            }
            this.mNorbelorVectorPtr = pTmp;
        }


        /// <summary>
        /// Returns the owned pointer as an IntPtr without copying it. It stays valid only until
        /// this collection is disposed.
        /// </summary>
        internal unsafe IntPtr GetNORBELORByIntPtr()
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetNORBELORByIntPtr"));
            Native.NorbelorVector* norbelorPtr = mNorbelorVectorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return new IntPtr(norbelorPtr);
        }

        #region cdispose
        /// <summary>
        /// The disposing path. Only native memory is released, so it does the same work as the
        /// finalizer path.
        /// </summary>
        private void cdispose()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Can be called more than once: the destructor runs only on the first call and the pointer
        /// is nulled, so a second Dispose cannot free the vector twice.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!mIsDisposed)
            {
                Native.NorbelorVector* ptr = mNorbelorVectorPtr;
                Native.NorbelorVector* dispThis;
                if (ptr != null)
                {
                    dispThis = ptr;
                    Native.NorbelorVector.destructor(dispThis);
                }
                mNorbelorVectorPtr = null;
            }
            // Set outside the if, so the flag is true after any call, even when the pointer was
            // already null.
            mIsDisposed = true;
        }
        #endregion


        #region Capacity (Virt)
        /// <summary>Capacity of the collection</summary>
        public virtual unsafe int Capacity
        {
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"Capacity"));
                // Unchecked cast from the native unsigned capacity. Values above int.MaxValue
                // would wrap to a negative number.
                int ret = unchecked((int)mNorbelorVectorPtr->capacity());
                GC.KeepAlive(this);
                return ret;
            }
        }
        #endregion Capacity (Virt)

        #region Reserve
        /// <summary>Reserve a minimum capacity for the collection</summary>
        /// <param name="minimumCapacity">The minimal storage capacity the collection can hold.</param>
        public unsafe void Reserve
            (
            int minimumCapacity
            )
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"Reserve"));
            // Only positive values reach reserve. Zero throws even though it would be a harmless
            // request.
            if (minimumCapacity <= 0)
                throw new ArgumentOutOfRangeException(@"minimumCapacity");
            mNorbelorVectorPtr->reserve(unchecked((uint)minimumCapacity));
            // Keeps the object alive across the native reserve call so the vector cannot be
            // finalized during it.
            GC.KeepAlive(this);
        }
        #endregion Reserve

        #region GetEnumerator (Virt)
        /// <summary>Returns the enumerator for this collection.</summary>
        /// <returns>An enumerator of this <see cref="Cog3DVect3Collection"/>.</returns>
        /// <seealso cref="Cog3DVect3Collection.Cog3DVect3Enumerator"/>
        public virtual IEnumerator<Cog3DVect3> GetEnumerator()
        {
            // The enumerator holds a reference to this collection and reads it live, so it sees
            // later Clear calls.
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetEnumerator"));
            return new Cog3DVect3Enumerator(this);
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion GetEnumerator (Virt)

        #region CopyTo (Virt)
        /// <overloads>Copies the elements of the collection to the specified array.</overloads>
        /// <summary>CopyTo</summary>
        /// <param name="arr">The destination arrayy</param>
        /// <param name="index">Start index into arr</param>
        public virtual unsafe void CopyTo
            (
            Cog3DVect3[] arr,
            int index
            )
        {
            // Checks run in order: disposal, null array, negative index, rank, lower bound, then
            // size.
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"CopyTo"));
            if (arr == null)
                throw new ArgumentNullException(@"arr");
            if (index < 0)
                throw new ArgumentOutOfRangeException(@"index");
            if (arr.Rank != 1)
            {
                throw new ArgumentException(@"arr");
            }
            int i, origCount;
            uint max;
            int arg0 = arr.Length;
            origCount = unchecked((int)mNorbelorVectorPtr->size());
            if (arr.GetLowerBound(0) != 0)
            {
                throw new ArgumentException(@"arr");
            }
            // Rejects an array shorter than the collection even when index is 0. Example: length 2
            // with 3 elements throws here.
            if (arg0 < origCount)
            {
                throw new ArgumentException(@"arr");
            }
            // Room check. With length 5 and 3 elements, index 2 fits (5-2=3), but index 3 gives
            // 5-3=2<3 and throws.
            if (arg0 - index < origCount)
            {
                throw new ArgumentOutOfRangeException(@"index");
            }
            i = 0;
            max = unchecked((uint)origCount);
            // The count is taken once before the loop, so each element is read from the native
            // vector by position.
            while (unchecked((uint)i) < max)
            {
                // Each element is copied into a new managed Cog3DVect3, so changing the array
                // never touches the native vector.
                Cog3DVect3 e = new Cog3DVect3(*mNorbelorVectorPtr->elementAt(unchecked((uint)i)));
                arr.SetValue(e, i + index);
                ++i;
            }
            // Keeps the collection alive until the last elementAt call has returned.
            GC.KeepAlive(this);
        }
        #endregion CopyTo (Virt)

        #region Count (Virt)
        /// <summary>Count of elements the collection</summary>
        public virtual unsafe int Count
        {
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"Count"));
                int ret = unchecked((int)mNorbelorVectorPtr->size());
                GC.KeepAlive(this);
                return ret;
            }
        }
        #endregion Count (Virt)

        #region IsReadOnly (Virt)
        /// <summary>Indicates if the collection in read-only or not</summary>
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"IsReadOnly"));
                // The collection is never reported as read-only while it is alive.
                return false;
            }
        }
        #endregion IsReadOnly (Virt)

        #region Clear (Virt)
        /// <summary>Removes all elements from the collection.</summary>
        public virtual unsafe void Clear()
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"Clear"));
            // OnClearing is raised before the native clear and OnCleared after it, so handlers see
            // the old contents and then the empty collection.
            OnClearing();
            mNorbelorVectorPtr->clear();
            GC.KeepAlive(this);
            OnCleared();
        }
        #endregion Clear (Virt)

        #region Contains (Virt)
        /// <summary>Indicates weather the collection contains the specified element</summary>
        /// <param name="value">The element to look for</param>
        /// <returns><b>true</b> if value was found, <b>false</b> if not</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains
            (
            Cog3DVect3 value
            )
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"Contains"));
            // Any index from IndexOf, including 0, counts as found. Only -1 means absent.
            return (IndexOf(value) > -1) ? true : false;
        }
        #endregion Contains (Virt)

        public virtual unsafe Cog3DVect3 this[int index]
        {
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"Item"));
                // Only indices from 0 to size-1 reach elementAt. Anything else, including
                // negatives, throws ArgumentOutOfRangeException.
                if (index >= 0 && index < unchecked((int)mNorbelorVectorPtr->size()))
                {
                    // Returns a copy of the element, so changing the returned value does not
                    // change the collection.
                    Cog3DVect3 e = new Cog3DVect3(*mNorbelorVectorPtr->elementAt(unchecked((uint)index)));
                    GC.KeepAlive(this);
                    return e;
                }
                throw new ArgumentOutOfRangeException(@"index");
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // Both branches free only the native vector, because the class owns no managed
            // resources that need releasing.
            if (bDisposing)
            {
                cdispose();
            }
            else
            {
                ReleaseNative();
            }
        }
        public override sealed void Dispose()
        {
            // Finalization is suppressed only after the native vector has been released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ///<summary>The enumerator class of the collection.</summary>
        ///<seealso cref="Cog3DVect3Collection"/>
        private class Cog3DVect3Enumerator :
            System.Collections.Generic.IEnumerator<Cog3DVect3>
        {
            /// <summary>
            /// Disposing the enumerator only drops its reference; the collection itself is not
            /// disposed.
            /// </summary>
            private bool mIsDisposed = false;
            private Cog3DVect3Collection mCollection = null;
            /// <summary>
            /// Starts one position before the first element, so Current throws
            /// ArgumentOutOfRangeException until MoveNext has returned true.
            /// </summary>
            private int mIndex = -1;

            ///<summary>This constructor sets the collection to enumerate and the first element</summary>
            ///<param name="col1">The collection to enumerate</param>
            public Cog3DVect3Enumerator(Cog3DVect3Collection col1)
            {
                // The field is assigned before the null check, but an exception still means no
                // enumerator is created.
                mCollection = col1;
                mIndex = -1;
                if (col1 == null)
                    throw new ArgumentNullException(@"col1");
            }

            #region cdispose
            private void ReleaseCollection()
            {
                if (!mIsDisposed)
                {
                    mCollection = null;
                }
                mIsDisposed = true;
            }
            #endregion cdispose

            #region MoveNext (Virt)
            ///<summary>Moves the enumerator to the next element</summary>
            ///<returns><b>true</b> if the <see cref="Cog3DVect3Collection.Cog3DVect3Enumerator"/> could be advanced.</returns>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"MoveNext"));
                // Count is read on every call, so elements added or removed during enumeration
                // change where it stops. With 3 elements endIdx is 2, so the index steps 0, 1, 2
                // and then MoveNext returns false. When empty, endIdx is -1 and the first call
                // returns false.
                int endIdx = mCollection.Count - 1;
                int idx = mIndex;
                if (idx < endIdx)
                {
                    mIndex = idx + 1;
                    return true;
                }
                else
                {
                    // The index is not moved past the end, so Current still returns the last
                    // element after MoveNext has returned false.
                    return false;
                }
            }
            #endregion MoveNext (Virt)

            #region Reset (Virt)
            ///<summary>Resets the enumerator to the first element</summary>
            public virtual void Reset()
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"Reset"));
                // Back to -1, so the next MoveNext yields element 0 again.
                mIndex = -1;
            }
            #endregion Reset (Virt)

            #region Current (Virt)
            ///<summary>The current element of this <see cref="Cog3DVect3Collection.Cog3DVect3Enumerator"/></summary>
            public virtual Cog3DVect3 Current
            {
                get
                {
                    if (mIsDisposed)
                        throw (new ObjectDisposedException(@"Current"));
                    // Goes through the collection indexer, so each read copies the element, and a
                    // disposed collection throws ObjectDisposedException here.
                    return mCollection[mIndex];
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    if (mIsDisposed)
                        throw (new ObjectDisposedException(@"CurrentObject"));
                    return this.Current;
                }
            }

            #endregion Current (Virt)

            #region Dispose
            [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
            {
                // Both branches do the same thing because the enumerator holds only a managed
                // reference.
                if (bDisposing)
                {
                    ReleaseCollection();
                }
                else
                {
                    ReleaseCollection();
                }
            }

            /// <summary>Disposes resources associated with the <see cref="Cog3DVect3Collection.Cog3DVect3Enumerator" />.</summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion Dispose
        }
    }

    /// <summary>
    /// Represents the orientation of a rigid body in three-dimensional space using roll, pitch, and yaw angles, following the PELVILIA convention.
    /// Roll, pitch, and yaw are described relative to a static coordinate system, and always follow the order X Then Y then Z.
    /// </summary>
    [Serializable]
    public struct Cog3DEulerPELVILIA
    {
        /// <summary>
        /// Angles are stored exactly as given. No range normalization is applied.
        /// </summary>
        private double mX;
        private double mY;
        private double mZ;
        /// <summary>
        /// Constructs a new orientation for a rigid body using the provided angles for roll, pitch, and yaw
        /// </summary>
        /// <param name="angleX">Roll angle</param>
        /// <param name="angleY">Pitch angle</param>
        /// <param name="angleZ">Yaw angle</param>
        public Cog3DEulerPELVILIA(double angleX, double angleY, double angleZ)
        {
            this.mX = angleX;
            this.mY = angleY;
            this.mZ = angleZ;
        }

        /// <summary>
        /// <returns>The x angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerPELVILIA"/>, x angle is in the range (-Pi, Pi).
        /// </remarks>
        public double X { get { return this.mX; } }

        /// <summary>
        /// <returns>The angle angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerPELVILIA"/>, y angle is in the range (-Pi/2, Pi/2).
        /// </remarks>
        public double Y { get { return this.mY; } }

        /// <summary>
        /// <returns>The z angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerPELVILIA"/>, z angle is in the range (-Pi, Pi).
        /// </remarks>
        public double Z { get { return this.mZ; } }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            // Reuses the Cog3DVect3 format, printing X, Y, Z in that order.
            Cog3DVect3 t_pV3 = new Cog3DVect3(this.mX, this.mY, this.mZ);
            return t_pV3.ToString();
        }
        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DEulerPELVILIA alpha, Cog3DEulerPELVILIA beta)
        {
            // Exact double comparison: angles that differ only by rounding, or by a full turn, are
            // not equal. NaN never equals itself.
            return ((alpha.mX == beta.mX) && (alpha.mY == beta.mY) && (alpha.mZ == beta.mZ)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DEulerPELVILIA alpha, Cog3DEulerPELVILIA beta)
        {
            return (alpha == beta) ? false : true;
        }

        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DEulerPELVILIA"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the component hashes, so equal values always hash alike. Permuted components,
            // such as (1,2,3) and (3,2,1), give the same hash.
            int result;
            result = mZ.GetHashCode() ^ mY.GetHashCode();
            return mX.GetHashCode() ^ result;
        }
    }

    /// <summary>
    /// Represents the orientation of a rigid body in three-dimensional space using roll, pitch, and yaw angles, following the ZYX convention.
    /// Roll, pitch, and yaw are described relative to a static coordinate system, and always follow the order Z then Y then X.
    /// </summary>
    [Serializable]
    public struct Cog3DEulerZYX
    {
        /// <summary>
        /// Same layout as Cog3DEulerPELVILIA. The two types differ only in the convention that
        /// ToEulerZYX uses.
        /// </summary>
        private double mX;
        private double mY;
        private double mZ;
        /// <summary>
        /// Constructs a new orientation for a rigid body using the provided angles for roll, pitch, and yaw
        /// </summary>
        /// <param name="angleX">Roll angle</param>
        /// <param name="angleY">Pitch angle</param>
        /// <param name="angleZ">Yaw angle</param>
        public Cog3DEulerZYX(double angleX, double angleY, double angleZ)
        {
            this.mX = angleX;
            this.mY = angleY;
            this.mZ = angleZ;
        }

        /// <summary>
        /// <returns>The x angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYX"/>, x angle is in the range (-Pi, Pi).
        /// </remarks>
        public double X { get { return this.mX; } }

        /// <summary>
        /// <returns>The angle angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYX"/>, y angle is in the range (-Pi/2, Pi/2).
        /// </remarks>
        public double Y { get { return this.mY; } }

        /// <summary>
        /// <returns>The z angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYX"/>, z angle is in the range (-Pi, Pi).
        /// </remarks>
        public double Z { get { return this.mZ; } }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            // Prints X, Y, Z in storage order, not in the Z-Y-X rotation order.
            Cog3DVect3 t_pV3 = new Cog3DVect3(this.mX, this.mY, this.mZ);
            return t_pV3.ToString();
        }
        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DEulerZYX alpha, Cog3DEulerZYX beta)
        {
            // Exact double comparison of all three angles.
            return ((alpha.mX == beta.mX) && (alpha.mY == beta.mY) && (alpha.mZ == beta.mZ)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DEulerZYX alpha, Cog3DEulerZYX beta)
        {
            return (alpha == beta) ? false : true;
        }

        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DEulerZYX"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            int result;
            // XOR combination: permuting the three angles leaves the hash unchanged.
            result = mZ.GetHashCode() ^ mY.GetHashCode();
            return mX.GetHashCode() ^ result;
        }
    }

    /// <summary>
    /// Represents the orientation of a rigid body in three-dimensional space using roll, pitch, and yaw angles, following the PELVILIA convention.
    /// Roll, pitch, and yaw are described relative to a moving coordinate system, and always follow the order X Then Y then Z.
    /// </summary>
    [Serializable]
    public struct Cog3DEulerPELVILIAMovingAxes
    {
        /// <summary>
        /// Angles are stored as given, with the same layout as the static-axes types.
        /// </summary>
        private double mX;
        private double mY;
        private double mZ;
        /// <summary>
        /// Constructs a new orientation for a rigid body using the provided angles for roll, pitch, and yaw
        /// </summary>
        /// <param name="angleX">Roll angle</param>
        /// <param name="angleY">Pitch angle</param>
        /// <param name="angleZ">Yaw angle</param>
        public Cog3DEulerPELVILIAMovingAxes(double angleX, double angleY, double angleZ)
        {
            this.mX = angleX;
            this.mY = angleY;
            this.mZ = angleZ;
        }

        /// <summary>
        /// <returns>The x angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerPELVILIAMovingAxes"/>, x angle is in the range (-Pi, Pi).
        /// </remarks>
        public double X { get { return this.mX; } }

        /// <summary>
        /// <returns>The angle angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerPELVILIAMovingAxes"/>, y angle is in the range (-Pi/2, Pi/2).
        /// </remarks>
        public double Y { get { return this.mY; } }

        /// <summary>
        /// <returns>The z angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerPELVILIAMovingAxes"/>, z angle is in the range (-Pi, Pi).
        /// </remarks>
        public double Z { get { return this.mZ; } }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            // Prints X, Y, Z in storage order.
            Cog3DVect3 t_pV3 = new Cog3DVect3(this.mX, this.mY, this.mZ);
            return t_pV3.ToString();
        }
        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DEulerPELVILIAMovingAxes alpha, Cog3DEulerPELVILIAMovingAxes beta)
        {
            // Exact double comparison of all three angles.
            return ((alpha.mX == beta.mX) && (alpha.mY == beta.mY) && (alpha.mZ == beta.mZ)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DEulerPELVILIAMovingAxes alpha, Cog3DEulerPELVILIAMovingAxes beta)
        {
            return (alpha == beta) ? false : true;
        }

        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DEulerPELVILIAMovingAxes"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            int result;
            // XOR combination: permuting the three angles leaves the hash unchanged.
            result = mZ.GetHashCode() ^ mY.GetHashCode();
            return mX.GetHashCode() ^ result;
        }
    }


    /// <summary>
    /// Represents the orientation of a rigid body in three-dimensional space using roll, pitch, and yaw angles, following the ZYX convention.
    /// Roll, pitch, and yaw are described relative to a moving coordinate system, and always follow the order Z then Y then X.
    /// </summary>
    [Serializable]
    public struct Cog3DEulerZYXMovingAxes
    {
        /// <summary>
        /// Angles are stored as given, with the same layout as the other Euler types.
        /// </summary>
        private double mX;
        private double mY;
        private double mZ;
        /// <summary>
        /// Constructs a new orientation for a rigid body using the provided angles for roll, pitch, and yaw
        /// </summary>
        /// <param name="angleX">Roll angle</param>
        /// <param name="angleY">Pitch angle</param>
        /// <param name="angleZ">Yaw angle</param>
        public Cog3DEulerZYXMovingAxes(double angleX, double angleY, double angleZ)
        {
            this.mX = angleX;
            this.mY = angleY;
            this.mZ = angleZ;
        }

        /// <summary>
        /// <returns>The x angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYXMovingAxes"/>, x angle is in the range (-Pi, Pi).
        /// </remarks>
        public double X { get { return this.mX; } }

        /// <summary>
        /// <returns>The angle angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYXMovingAxes"/>, y angle is in the range (-Pi/2, Pi/2).
        /// </remarks>
        public double Y { get { return this.mY; } }

        /// <summary>
        /// <returns>The z angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYXMovingAxes"/>, z angle is in the range (-Pi, Pi).
        /// </remarks>
        public double Z { get { return this.mZ; } }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            // Prints X, Y, Z in storage order, not in the Z-Y-X rotation order.
            Cog3DVect3 t_pV3 = new Cog3DVect3(this.mX, this.mY, this.mZ);
            return t_pV3.ToString();
        }
        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DEulerZYXMovingAxes alpha, Cog3DEulerZYXMovingAxes beta)
        {
            // Exact double comparison of all three angles.
            return ((alpha.mX == beta.mX) && (alpha.mY == beta.mY) && (alpha.mZ == beta.mZ)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DEulerZYXMovingAxes alpha, Cog3DEulerZYXMovingAxes beta)
        {
            return (alpha == beta) ? false : true;
        }

        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DEulerZYXMovingAxes"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            int result;
            // XOR combination: permuting the three angles leaves the hash unchanged.
            result = mZ.GetHashCode() ^ mY.GetHashCode();
            return mX.GetHashCode() ^ result;
        }
    }


    /// <summary>
    /// Represents the orientation of a rigid body in three-dimensional space using alpha , beta, and gamma angles (4,2,4).
    /// Alpha, Beta, and Gamma are described relative to a moving coordinate system, and always follow the order Z, Y, and Z.
    /// </summary>
    [Serializable]
    public struct Cog3DEulerZYZMovingAxes
    {
        /// <summary>
        /// Holds two Z rotations: mZ is applied first and mZMovedAxis about the moved Z axis
        /// afterwards.
        /// </summary>
        private double mZ;
        private double mY;
        private double mZMovedAxis;
        /// <summary>
        /// Constructs a new orientation for a rigid body using the provided angles for roll, pitch, and yaw
        /// </summary>
        /// <param name="angleZ">Z angle</param>
        /// <param name="angleY">Y angle</param>
        /// <param name="angleZMovedAxis">Z on moved axis</param>
        public Cog3DEulerZYZMovingAxes(double angleZ, double angleY, double angleZMovedAxis)
        {
            this.mZ = angleZ;
            this.mY = angleY;
            this.mZMovedAxis = angleZMovedAxis;
        }

        /// <summary>
        /// <returns>The Z angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYZMovingAxes"/>, Z angle is in the range (-Pi, Pi).
        /// </remarks>
        public double Z { get { return this.mZ; } }

        /// <summary>
        /// <returns>The Y angle coordinate</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYZMovingAxes"/>, Y angle is in the range (-Pi/2, Pi/2).
        /// </remarks>
        public double Y { get { return this.mY; } }

        /// <summary>
        /// <returns>The Z angle on moved axis</returns>
        /// </summary>
        /// <remarks>
        /// When used with <see cref="Cog3DMatrix3x3.ToEulerZYZMovingAxes"/>, Z angle is in the range (-Pi, Pi).
        /// </remarks>
        public double ZMovedAxis { get { return this.mZMovedAxis; } }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            // Prints the angles in rotation order Z, Y, ZMovedAxis, through the Cog3DVect3 format.
            Cog3DVect3 t_pV3 = new Cog3DVect3(this.mZ, this.mY, this.mZMovedAxis);
            return t_pV3.ToString();
        }
        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DEulerZYZMovingAxes alpha, Cog3DEulerZYZMovingAxes beta)
        {
            // Exact comparison. The two Z angles are compared against each other position by
            // position, not interchangeably.
            return ((alpha.mZ == beta.mZ) && (alpha.mY == beta.mY) && (alpha.mZMovedAxis == beta.mZMovedAxis)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DEulerZYZMovingAxes alpha, Cog3DEulerZYZMovingAxes beta)
        {
            return (alpha == beta) ? false : true;
        }


        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DEulerZYZMovingAxes"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            int result;
            // XOR combination, so swapping Z and ZMovedAxis gives the same hash.
            result = mZMovedAxis.GetHashCode() ^ mY.GetHashCode();
            return mZ.GetHashCode() ^ result;
        }
    }

    /// <summary>Represents an orientation in three-dimensional space.</summary>
    [Serializable]
    public struct Cog3DQuaternion
    {
        /// <summary>
        /// Components are stored without normalization, so a quaternion built from arbitrary values
        /// may not have unit length.
        /// </summary>
        private double mX;
        private double mY;
        private double mZ;
        private double mW;

        /// <summary>
        /// Constructs a new orientation from the provided component values.
        /// </summary>
        /// <param name="initialW">The w component of the quaternion. Roughly corresponds to the cosine of half the angle of rotation.</param>
        /// <param name="initialX">The x component of the quaternion, describing the axis of rotation.</param>
        /// <param name="initialY">The y component of the quaternion, describing the axis of rotation.</param>
        /// <param name="initialZ">The z component of the quaternion, describing the axis of rotation.</param>
        /// <remarks>
        /// The angle of rotation is roughly described by 2 * arccos(w).
        /// The axis of rotation is (x, y, z), or is described by the normalized vector (x, y, z) / sqrt(x^2 + y^2 + z^2).
        /// The vector of quaternion (x, y, z) is described in the coordinate system of the rigid body, but applied after rotating
        /// to the orientation of the rigid body.
        /// </remarks>
        public Cog3DQuaternion(double initialW, double initialX, double initialY, double initialZ)
        {
            // W comes first in the argument list but is stored last. Argument order is W, X, Y, Z.
            mX = initialX;
            mY = initialY;
            mZ = initialZ;
            mW = initialW;
        }

        // not meant for direct public consumption!
        // DO NOT use the output of this as an l-value
        internal unsafe ccQuaternion* GetNORBELORByValue(ccQuaternion* qRet)
        {
            // Fills the buffer the caller supplies, passing W first, and returns that same
            // pointer. No native memory is allocated here.
            qRet->init(mW, mX, mY, mZ);
            return qRet;
        }

        /// <summary>
        /// <returns> The w component of the quaternion. Roughly corresponds to the cosine of half the angle of rotation.</returns>
        /// </summary>
        public double W { get { return this.mW; } }

        /// <summary>
        /// <returns> The x component of the quaternion, describing the axis of rotation.</returns>
        /// </summary>
        public double X { get { return this.mX; } }

        /// <summary>
        /// <returns> The y component of the quaternion, describing the axis of rotation.</returns>
        /// </summary>
        public double Y { get { return this.mY; } }

        /// <summary>
        /// <returns> The z component of the quaternion, describing the axis of rotation.</returns>
        /// </summary>
        public double Z { get { return this.mZ; } }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            double RetZ = mZ;
            double RetY = mY;
            double RetX = mX;
            double RetW = mW;
            // Printed as W, X, Y, Z, matching the constructor's argument order.
            return @"W = " + RetW.ToString() +
                @" X = " + RetX.ToString() +
                @" Y = " + RetY.ToString() +
                @" Z = " + RetZ.ToString();
        }

        /// <summary>
        /// Adds two quaternions
        /// </summary>
        /// <remarks>
        /// Adding two orientation quaternions is not a meaningful operation,
        /// with the exception of when the two quaternions are of the opposite sign
        /// they refer to the same oirentation.
        /// </remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns>Cog3DQuaternion</returns>
        public static Cog3DQuaternion operator +(Cog3DQuaternion alpha, Cog3DQuaternion beta)
        {
            // Component-wise sum with no normalization. For example, q plus -q gives all zeros
            // even though both describe the same orientation.
            Cog3DQuaternion ret;
            ret.mX = alpha.mX + beta.mX;
            ret.mY = alpha.mY + beta.mY;
            ret.mZ = alpha.mZ + beta.mZ;
            ret.mW = alpha.mW + beta.mW;
            return ret;
        }

        /// <summary>
        /// Subtracts two quaternions component by component
        /// </summary>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns>Cog3DQuaternion</returns>
        public static Cog3DQuaternion operator -(Cog3DQuaternion alpha, Cog3DQuaternion beta)
        {
            Cog3DQuaternion ret;
            ret.mX = alpha.mX - beta.mX;
            ret.mY = alpha.mY - beta.mY;
            ret.mZ = alpha.mZ - beta.mZ;
            ret.mW = alpha.mW - beta.mW;
            return ret;
        }

        /// <summary>
        /// Multiplies a quaternion by a scalar
        /// </summary>
        /// <remarks>
        /// Multiplying a quaternion by a scalar is designed for internal computation, and
        /// shouldn't be used to manually compute a scaled orientation quaternion.
        /// </remarks>
        /// <param name="quaternion">Left expression</param>
        /// <param name="mult">Right expression</param>
        public static Cog3DQuaternion operator *(Cog3DQuaternion quaternion, double mult)
        {
            // Scales all four components. Any factor other than ±1 changes the length of a unit
            // quaternion.
            Cog3DQuaternion ret;
            ret.mX = quaternion.mX * mult;
            ret.mY = quaternion.mY * mult;
            ret.mZ = quaternion.mZ * mult;
            ret.mW = quaternion.mW * mult;
            return ret;
        }

        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DQuaternion alpha, Cog3DQuaternion beta)
        {
            // Exact comparison: q and -q describe the same orientation but compare unequal here.
            return ((alpha.mW == beta.mW) && (alpha.mX == beta.mX) && (alpha.mY == beta.mY) && (alpha.mZ == beta.mZ)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DQuaternion alpha, Cog3DQuaternion beta)
        {
            return (alpha == beta) ? false : true;
        }

        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DQuaternion"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the four component hashes, so permuted components collide. q and -q are
            // hashed separately.
            int p;
            int result;
            result = mZ.GetHashCode() ^ mY.GetHashCode();
            p = mX.GetHashCode() ^ result;
            return mW.GetHashCode() ^ p;
        }
    }

    /// <summary>Contains a 3x3 matrix typically used to represent 3D affine transforms.</summary>
    [Serializable()]
    public partial class Cog3DMatrix3x3 : CogSerializableChangedEventBase, IDisposable
    {
        /// <summary>
        /// Set once by ReleaseNative and never cleared.
        /// </summary>
        [NonSerialized()]
        private bool mIsDisposed = false;
        /// <summary>
        /// Owned native matrix. It is destroyed only in ReleaseNative.
        /// </summary>
        [NonSerialized()]
        private unsafe NorbelorMatrix* mNorbelorPtr = null;


        /// <summary>
        /// Disposal is checked before the pointer, so use after Dispose reports
        /// ObjectDisposedException rather than an internal error.
        /// </summary>
        internal unsafe NorbelorMatrix* GetNORBELOR()
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetNORBELOR"));
            NorbelorMatrix* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }
        /// <summary>
        /// Same checks and pointer as GetNORBELOR. This one is used by code that changes the matrix.
        /// </summary>
        internal unsafe NorbelorMatrix* GetNORBELORMutable()
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetNORBELOR"));
            NorbelorMatrix* norbelorPtr = mNorbelorPtr;
            if (norbelorPtr == null)
                throw new Cog3DInternalErrorException("Internal error");
            return norbelorPtr;
        }


        // Properties added at this level appear at this position in the SF mask
        private const long Sf0 = 1L;
        /// <summary>Bit mask for the Element sIndexer member</summary>
        public const long SfElement = Sf0;

        /// <summary>Bit mask for the Determinant member</summary>
        public const long SfDeterminant = SfElement * 2;

        /// <summary>Bit mask for the IsIdentity member</summary>
        public const long SfIsIdentity = SfDeterminant * 2;

        /// <summary>Bit mask for the IsSingular member</summary>
        public const long SfIsSingular = SfIsIdentity * 2;

        /// <summary>Bit mask for the ScaleX member</summary>
        public const long SfScaleX = SfIsSingular * 2;

        /// <summary>Bit mask for the ScaleY member</summary>
        public const long SfScaleY = SfScaleX * 2;

        /// <summary>Bit mask for the ScaleZ member</summary>
        public const long SfScaleZ = SfScaleY * 2;

        /// <summary>Next SF we can use</summary>
        protected new const long SfNextSf = SfScaleZ * 2;



        /// <summary>Construct new matrix initialized to identity.</summary>
        public unsafe Cog3DMatrix3x3()
        {
            // Allocates the native matrix. The summary says it starts as identity, and that state
            // comes from the native constructor.
            this.mNorbelorPtr = NorbelorMatrix.constructor();
        }

        private void cdispose()
        {
            ReleaseNative();
        }

        /// <summary>
        /// Can be called more than once: the destructor runs only while not yet disposed, and the
        /// pointer is nulled afterwards.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            if (!mIsDisposed)
            {
                NorbelorMatrix* ptr = mNorbelorPtr;
                if (ptr != null)
                {
                    NorbelorMatrix.destructor(ptr);
                }
                mNorbelorPtr = null;
            }
            mIsDisposed = true;
        }
        #region Virtual Properties
        #region IsIdentity (Virt)
        /// <summary>Is the matrix identity (1s on diagonal, 0s in rest)</summary>
        public virtual unsafe bool IsIdentity
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException(@"IsIdentity"));
                // GetNORBELOR throws if the native pointer is missing, so the identity test always runs
                // on a live matrix.
                bool ret = ccMatrix3dOperations.isIdentity(GetNORBELOR());
                // Keeps the matrix alive until the native isIdentity call has returned.
                GC.KeepAlive(this);
                return ret;
            }
        }
        #endregion IsIdentity (Virt)
        #endregion Virtual Properties

        #region Non-virtual Properties
        #region Element (NonVirt)
        /// <summary>Gets an element in the matrix using zero-based indexing.</summary>
        /// <param name="rowIndex">An integer specifying the requested row (0 to 2).</param>
        /// <param name="colIndex">An integer specifying the requested column (0 to 2).</param>
        public double GetElement(int rowIndex, int colIndex)
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"GetElement"));
            // Bounds handling is left to the indexer. The documented range for both indices is 0
            // to 2.
            return this[rowIndex, colIndex];
        }

        /// <summary>Sets an element in the matrix using zero-based indexing.</summary>
        /// <param name="rowIndex">An integer specifying the requested row (0 to 2).</param>
        /// <param name="colIndex">An integer specifying the requested column (0 to 2).</param>
        /// <param name="value">A new value for the specified element.</param>
        public void SetElement(int rowIndex, int colIndex, double value)
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"SetElement"));
            // Writes through the indexer, which updates the native matrix in place.
            this[rowIndex, colIndex] = value;
        }
        #endregion Element (NonVirt)
        #endregion Non-virtual Properties

        #region ToString (NonVirt)
        /// <summary>Returns a string representation for this instance.</summary>
        /// <returns>The string representation of this <see cref="Cog3DMatrix3x3"/>.</returns>
        /// <seealso cref="Cog3DMatrix3x3"/>
        public override string ToString()
        {
            if (mIsDisposed)
                throw (new ObjectDisposedException(@"ToString"));
            // Produces "<Cog3DMatrix3x3> [ [a, b, c ]  , [..] ... ]", with rows separated by " ,"
            // and elements formatted by Cog3DHelper.
            string matrixString = @"<Cog3DMatrix3x3> [";
            int i = 0;
            // Runs exactly three times, for rows 0, 1 and 2. The comma is added before every row
            // except the first.
            do
            {
                if (i > 0)
                {
                    matrixString = matrixString + @" ,";
                }
                matrixString = matrixString + @" [" + Cog3DHelper.CreateStringMatrixElement(this[i, 0]) +
                @", " + Cog3DHelper.CreateStringMatrixElement(this[i, 1]) +
                @", " + Cog3DHelper.CreateStringMatrixElement(this[i, 2]) + @" ] ";
                ++i;
            } while (i < 3);
            return matrixString + @" ]";
        }
        #endregion ToString (NonVirt)

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // Both branches free only the native matrix.
            if (bDisposing)
            {
                cdispose();
            }
            else
            {
                ReleaseNative();
            }
        }
        public override sealed void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after the native matrix has been released.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Represents the orientation of a rigid body in three-dimensional space using an angle and a rotation axis.
    /// </summary>
    [Serializable]
    public struct Cog3DAxisAngle
    {
        /// <summary>
        /// The axis is stored as given and not normalized. The Angle remark describes the range,
        /// but nothing here enforces it.
        /// </summary>
        private Cog3DVect3 mAxis;
        private double mAngle;
        /// <summary>
        /// Constructs a new orientation for a rigid body using the provided axis and angle.
        /// </summary>
        /// <param name="axis">Rotation axis</param>
        /// <param name="angle">Rotation angle</param>
        public Cog3DAxisAngle(Cog3DVect3 axis, double angle)
        {
            mAxis = axis;
            mAngle = angle;
        }

        /// <summary>
        ///  <returns>The axis of rotation</returns>
        /// </summary>
        public Cog3DVect3 Axis { get { return this.mAxis; } }

        /// <summary>
        /// <returns>The angle of rotation</returns>
        /// </summary>
        /// <remarks>
        /// This angle is in the range (-Pi, Pi).
        /// </remarks>
        public double Angle { get { return this.mAngle; } }
        /// <summary>
        /// Test for equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">left exprssion</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Cog3DAxisAngle alpha, Cog3DAxisAngle beta)
        {
            // Uses Cog3DVect3 equality for the axis and exact double comparison for the angle. A
            // negated axis with a negated angle is the same rotation but compares unequal.
            return ((alpha.mAxis == beta.mAxis) && (alpha.mAngle == beta.mAngle)) ? true : false;
        }

        /// <summary>
        /// Test for non-equivalence
        /// </summary>
        /// <remarks>Behaves like a value type, and equivalence doesn't require references to the same to be equal.</remarks>
        /// <param name="alpha">Left expression</param>
        /// <param name="beta">Right expression</param>
        /// <returns><b>true</b> only if non-equal</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Cog3DAxisAngle alpha, Cog3DAxisAngle beta)
        {
            return (alpha == beta) ? false : true;
        }

        /// <summary>
        /// Returns a unique hashing value for this <see cref="Cog3DAxisAngle"/>.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            double ret = mAngle;
            // XOR of the axis hash and the angle hash, so equal values always hash alike.
            return mAxis.GetHashCode() ^ ret.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation for this instance.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            double ret = mAngle;
            Cog3DVect3 VectRet;
            VectRet = mAxis;
            // Produces " Axis is <axis> angle is <angle>", with the axis in the Cog3DVect3 format.
            return @" Axis is " + VectRet.ToString() + @" angle is " + ret.ToString();
        }
    }
}
