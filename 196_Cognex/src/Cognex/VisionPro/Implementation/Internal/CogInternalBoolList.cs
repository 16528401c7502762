/*
 * Gives managed read access to a native bit-per-bool vector held only as a raw pointer. The
 * pointer is taken at construction, and Detach clears it. After that, ThrowIfDisposed makes
 * GetEnumerator fail with ObjectDisposedException. The nested enumerator never touches the
 * pointer: it walks the list through its Count and indexer, keeping a cursor that starts before
 * the first item. The Sf constants are distinct single-bit flag values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

namespace Cognex.VisionPro.Implementation.Internal
{
#pragma warning disable 1591

    // This class wraps a native std::vectorb object.  A std::vectorb
    // is a vector of booleans where each boolean is stored using one bit.
    public partial class CogInternalBoolList : CogChangedEventBase, ICogBoolList
    {
        #region IList<bool> Members
        /// <summary>
        /// The pointer is stored as given, and nothing here copies or frees the native vector.
        /// </summary>
        public unsafe CogInternalBoolList(IntPtr vbPtr)
        {
            // A zero pointer is rejected, and the exception reports the argument name as "vb".
            if (vbPtr == IntPtr.Zero)
                throw new ArgumentNullException("vb");

            mVectCVT = (cstd_vectorb*)vbPtr.ToPointer();
        }

        /// <summary>
        /// Only the reference is dropped; nothing here releases the native memory. A later call to
        /// GetEnumerator then throws ObjectDisposedException.
        /// </summary>
        public unsafe void Detach()
        {
            mVectCVT = null;
        }

        public virtual System.Collections.Generic.IEnumerator<bool> GetEnumerator()
        {
            // Don't need to check for null because ThrowIfDisposed does that
            ThrowIfDisposed("GetEnumerator");

            // The enumerator keeps the list rather than the pointer, so each Current re-reads the
            // value through the list's indexer.
            return new CogInternalBoolEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwarding here lets the non-generic path share the disposed check.
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// A null pointer is what marks this list as disposed, whether it was cleared by Detach or
        /// otherwise.
        /// </summary>
        private unsafe void ThrowIfDisposed(string methodName)
        {
            if (mVectCVT == null)
                throw new ObjectDisposedException(
                    "CogInternalBoolList", methodName);
        }

        #region members and statics
        private unsafe cstd_vectorb* mVectCVT;

        /// <summary>
        /// Each flag is a distinct power of two (1, 2, 4), so flags can be combined with bitwise
        /// OR. The new modifier hides base-class constants of the same name.
        /// </summary>
        const long Sf0 = 1L;
        public new const long SfItem = 1L;
        public new const long SfGetRangeList = 2L;
        protected new const long SfNextSf = 4L;
        #endregion members and statics

        #region CogInternalBoolEnumerator class

        private class CogInternalBoolEnumerator : IEnumerator<bool>
        {
            #region members
            bool mIsDisposed;
            private CogInternalBoolList mList;
            /// <summary>
            /// A value of -1 means MoveNext has not been called yet; a value equal to Count means
            /// the cursor has passed the end.
            /// </summary>
            private int mIndex;
            #endregion members

            /// <summary>
            /// From IEnumerator
            /// </summary>
            public virtual bool Current
            {
                // The checks run in this order: disposed first, then before the start, then past
                // the end. Only a valid index reaches the list.
                get
                {
                    if (mIsDisposed)
                        throw new ObjectDisposedException("Current");

                    if (mIndex < 0)
                        throw new IndexOutOfRangeException(CogLocalizer.GetString(
                            typeof(Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys),
                            Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys.RkEnumeratorNoMoveNextCall));

                    // Count is re-read on every access, so the bound follows the list's current
                    // size.
                    if (mIndex >= mList.Count)
                        throw new IndexOutOfRangeException(CogLocalizer.GetString(
                            typeof(Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys),
                            Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys.RkEnumeratorMovedPastEnd));

                    return mList[mIndex];
                }
            }

            /// <summary>
            /// The bool is boxed. The disposed check runs here so that the exception names this
            /// property.
            /// </summary>
            object IEnumerator.Current
            {
                get
                {
                    if (mIsDisposed)
                        throw new ObjectDisposedException("CurrentObject");
                    return Current;
                }
            }

            public CogInternalBoolEnumerator(CogInternalBoolList list)
            {
                mIsDisposed = false;
                mList = list;
                mIndex = -1;

                // An error thrown here propagates to the caller of GetEnumerator.
                if (list == null)
                    throw new ArgumentNullException("list");
            }

            /// <summary>
            /// From IEnumerator
            /// </summary>
            public virtual bool MoveNext()
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("MoveNext");

                // begin
                if ((mIndex == -1)
                    && (mList.Count > 0))
                {
                    mIndex = 0;
                    return true;
                }
                // begin and no items in the list
                else if ((mIndex == -1)
                    && (mList.Count == 0))
                {
                    // With an empty list the index moves to 0, which equals Count. After that,
                    // Current throws "moved past end" instead of "no MoveNext call".
                    mIndex++;
                    return false;
                }
                // middle of the list
                else if (mIndex < mList.Count - 1)
                {
                    mIndex++;
                    return true;
                }
                // end of the list
                else if ((mIndex == mList.Count - 1)
                    && (mIndex > -1))
                {
                    mIndex++;
                    return false;
                }
                // should never reach this point since there are only 4 options
                else
                    return false;
            }

            /// <summary>
            /// From IEnumerator
            /// </summary>
            public virtual void Reset()
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("Reset");
                // Returns the cursor to the before-first state, so the next MoveNext starts over
                // at index 0.
                mIndex = -1;
            }

            #region IDisposable Members

            private void InternalDispose()
            {
                ReleaseList();
            }

            private void ReleaseList()
            {
                // Only the first call clears the list reference. Repeated calls just set the flag
                // again, so they are harmless.
                if (!mIsDisposed)
                {
                    mList = null;
                }
                mIsDisposed = true;
            }

            protected virtual void Dispose(bool disposing)
            {
                // Both branches release the same reference, because the enumerator holds only
                // managed fields.
                if (disposing == true)
                {
                    InternalDispose();
                }
                else
                {
                    InternalDispose();
                }

            }
            /// <summary>
            /// Releases the reference to the enumerated list.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);

                // Need this call to prevent Finalize() from being made which
                //  would result in calling Dispose on already disposed stuff
                GC.SuppressFinalize(this);
            }
            #endregion
        }
        #endregion
    }

#pragma warning restore 1591

}
