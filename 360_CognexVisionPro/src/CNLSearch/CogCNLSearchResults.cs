/*
 * Wraps a native collection of search results in a managed class that also implements ICollection,
 * creating the native object through the static factory on the first _com() call. CopyTo reads
 * Count once and copies each item through the indexer into a caller's one-dimensional array, after
 * checking arguments and capacity. Serialization, cloning and disposal follow the same
 * pointer-based pattern: the pointer field is never serialized, and Module1 routines receive the
 * native object together with the SerializationInfo.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.InteropServices; 
using System.Collections;

namespace Cognex.VisionPro.CNLSearch 
{
    /// <summary>
    /// Class which holds a collection of CNLSearch results.  An instance of this class will be
    /// created and filled with individual results in order of decreasing score.
    /// </summary>
    [Serializable]
    [CogDocSummaryAttribute("Class which holds a collection of CNLSearch results.  An instance of this class will be created and filled with individual results in order of decreasing score.")]
    [CogDocRemarksAttribute("<include file='CognexCNLSearch.merged.xml' path='//interface[@name=\"ICogCNLSearchResults\"]/CONTENT' />")]
    public partial class CogCNLSearchResults : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICollection 
    {
        [CogDocNoneAttribute]
        unsafe IntPtr IDaltaVanInternal.GetImpl() { IntPtr p = new IntPtr((void*)_com()); return p; }
        [CogDocNoneAttribute]
        internal virtual unsafe ICogCNLSearchResults_Disp* _com() { if (__disposed) throw new ObjectDisposedException("CogCNLSearchResults"); if (__com == null) attachCom((ICogCNLSearchResults_Disp*)(IntPtr)__factory.CreateInstance()); return __com; }
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]

        public CogCNLSearchResults() { }
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]

        public CogCNLSearchResults(System.IntPtr impl) {
            SetImpl(impl);
        }
        [NonSerialized]
        [CogDocNoneAttribute]
        protected unsafe ICogCNLSearchResults_Disp* __com;
        [CogDocNoneAttribute]
        protected bool __disposed;
        [CogDocNoneAttribute]
        protected static ICogComanagedCreator Creator;
        [CogDocNoneAttribute]
        protected static ccComFactory __factory;
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void Destroy() {
            ow();
        }
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
            // Explicit interface member that forwards to the virtual overload, so subclasses can
            // override what gets written.
            GetObjectData(info, context);
        }
        private unsafe CogCNLSearchResults(SerializationInfo info, StreamingContext context) {
            // __com is null here, so _com() first builds a new native object that Module1.id then
            // receives with the stored data.
            Module1.id((IUnknown*)_com(), info, context);
            // GC.KeepAlive holds the wrapper until the native call has finished with its pointer.
            GC.KeepAlive(this);
        }
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            Module1.ic((IUnknown*)_com(), info, context);
            GC.KeepAlive(this);
        }
        object ICloneable.Clone() {
            return Clone();
        }
        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone should override
        /// this method; other clients who wish to clone this instance should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject
        /// </summary>

        [CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() {
            // Passes this instance to a constructor of the same class to build the copy.
            return new CogCNLSearchResults(this);
        }
        [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        virtual public bool IsSynchronized { 
            [return:MarshalAs(UnmanagedType.U1)]
            get {
                // Always false, so callers that share the collection across threads must lock
                // SyncRoot themselves.
                return false;
            }
        }
        [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]

        virtual public object SyncRoot { 
            get {
                // The collection itself serves as the lock object.
                return this;
            }
        }
        /// <summary>
        /// Copies the contents of this collection to an array.
        /// </summary>
        /// <param name="array">The array into which to copy.</param>
        /// <param name="index">The index from which to start copying.</param>

        [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
        [CogDocParamAttribute("array", "The array into which to copy.")]
        [CogDocParamAttribute("index", "The index from which to start copying.")]
        virtual public void CopyTo(Array array, int index) {
            if (array == null) throw new ArgumentNullException();
            // Zero is a valid start index; only negatives are rejected.
            if (index < 0) throw new ArgumentOutOfRangeException();
            int i;
            int cnt = Count;
            // Rank is at least one for any array, so this admits only one-dimensional arrays, and
            // the items must fit from index onward: Count 3 at index 2 needs length 5 or more, so
            // a length-4 array throws ArgumentException.
            if (array.Rank <= 1 && cnt + index <= array.GetLength(0)) {
                // Elements are written one at a time, so if SetValue rejects an item the earlier
                // slots have already been filled.
                for (i = 0; i < cnt; ++i) array.SetValue(_getObjectItem(i), i + index);
            }
            else throw new ArgumentException();
        }
        private object _getObjectItem(int index) {
            // Returns the indexer's item typed as object, the form Array.SetValue takes.
            return this[index]; 
        }
        [CogDocNoneAttribute]
        void IDaltaVanInternal.OnEvent(IntPtr pviid,int  dispID,int  numArgs,IntPtr pvArgs) {
        }
        [CogDocNoneAttribute]
        protected class CreatorClass : ICogComanagedCreator
        {
            /// <summary>
            /// The GCHandle returned as IntPtr keeps the new wrapper reachable until the holder of
            /// the handle frees it.
            /// </summary>
            public virtual IntPtr CreateInstance(IntPtr impl) { return (IntPtr)GCHandle.Alloc(new CogCNLSearchResults(impl)); }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            // The disposing flag does not change the work done: both paths reach ow.
            if (disposing) Destroy();
            else ow();
        }
        sealed public override void Dispose() {
            Dispose(true);
            // Prevents the finalizer from running Dispose a second time.
            GC.SuppressFinalize(this);
        }
    };
}
