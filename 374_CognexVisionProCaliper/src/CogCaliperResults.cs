namespace Cognex.VisionPro.Caliper {
    /// <summary>
    /// Collection of Caliper results.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Collection of Caliper results.")]
    [System.Serializable]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogCaliperResults\"]/CONTENT' />")]
    public partial class CogCaliperResults : Cognex.VisionPro.Implementation.CogObjectBase,Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal,System.IDisposable,System.ICloneable,System.Runtime.Serialization.ISerializable,System.Collections.ICollection{
        #region protected data

        /// <summary>
        /// __factory is used to create instance of implementation COM class
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory = new Cognex.VisionPro.Implementation.Internal.ccComFactory(Module1.kc());

        /// <summary>
        /// comPointer is used for internal operation on COM ojbects
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        [System.NonSerialized]
        protected unsafe global::ICogCaliperResults_Disp* comPointer = null;

        /// <summary>
        /// __disposed indicates if Dispose() has been called previously
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected bool __disposed = false;

        #endregion

        
        #region protected methods

        /// <summary>
        /// Returns COM object associated with this object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        internal virtual unsafe global::ICogCaliperResults_Disp* GetComPointer()
        {
            // Guards every native access, so any member, including Count and the indexer if they
            // use the pointer, throws ObjectDisposedException after Dispose.
            if (__disposed)
                throw new System.ObjectDisposedException("CogCaliperResults");

            // The native collection is created on first use, so a wrapper built with the default
            // constructor allocates nothing until it is touched.
            if (comPointer == null)
                attachCom((global::ICogCaliperResults_Disp*)__factory.CreateInstance());

            return comPointer;
        }

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        private unsafe CogCaliperResults(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base()
        {
            // A fresh native collection is created and then filled from the stored data; the
            // pointer is NonSerialized, so the native object carries all state.
            Module1.lc((global::IUnknown*)GetComPointer(), info, context); 
            // Keeps the wrapper alive through the native call so that the finalizer cannot free
            // the collection it is reading into.
            System.GC.KeepAlive(this);
        }

        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogCaliperResults()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCaliperResults(System.IntPtr impl)
        {
            // Wraps an existing native collection; this is the path CreatorClass uses.
            SetImpl(impl);
        }

        /// <summary>
        /// Returns com pointer of object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Calling this on an unused wrapper creates the native collection, and calling it
            // after Dispose throws.
            return new System.IntPtr(GetComPointer());
        }
        
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        ~CogCaliperResults()
        {
            // Passes false so that only the native release runs during finalization.
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            // Releases the native collection object.
            tw();
        }

        /// <summary>
        /// serialization method
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        void System.Runtime.Serialization.ISerializable.GetObjectData(
            System.Runtime.Serialization.SerializationInfo info, 
            System.Runtime.Serialization.StreamingContext context)
        {         
            // Forwards to the protected virtual so that derived types control serialization.
            GetObjectData(info, context);
        }

        /// <summary>
        /// serialization method
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {        
            // The native collection writes its own contents into the SerializationInfo.
            Module1.lb((global::IUnknown*)GetComPointer(), info, context);
            // Prevents finalization while the raw pointer is in use.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// clones this object
        /// </summary>
        object System.ICloneable.Clone() 
        {
            // Outside callers clone through ICloneable; derived types override the protected
            // virtual.
            return Clone();
        }

        /// <summary>
        /// clones this object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() 
        {
            // The copy constructor is declared elsewhere in this partial class; derived types must
            // override Clone to get a copy of their own type.
            return new CogCaliperResults(this);
        }

        #region System.Collections.ICollection Members
        /// <summary>
        /// Gets a value indicating whether access to this collection is synchronized (thread-safe).
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        virtual public bool IsSynchronized
        {
            // The bool is marshaled as a single byte.
            [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]

            get
            {       
                // No locking is done here; callers that share the collection across threads must
                // lock SyncRoot themselves.
                return false;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to this collection.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
        virtual public object SyncRoot
        {
            get
            {       
                // The collection itself is the lock object, so external code that locks this
                // instance contends with anyone locking SyncRoot.
                return this;
            }
        }

        /// <summary>
        /// Copies the contents of this collection to an array.
        /// </summary>
        /// <param name="array">The array into which to copy.</param>
        /// <param name="index">The index from which to start copying.</param>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Copies the contents of this collection to an array.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocParam("array", "The array into which to copy.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocParam("index", "The index from which to start copying.")]
        virtual public  void CopyTo(System.Array array, int index) 
        {
            // The exceptions thrown here carry no parameter name or message.
            if (array == null)
                throw new System.ArgumentNullException();
            // Only a negative index is rejected here; an index past the end of the array is caught
            // by the size check below.
            if (index < 0)
                throw new System.ArgumentOutOfRangeException();
            
            int i;
            // Count is read once, so items added or removed during the copy are not reflected in
            // the loop bound.
            int count = Count;
            // Requires a one-dimensional array with room for every item starting at index; for
            // example, 3 items at index 2 need a length of at least 5, otherwise ArgumentException
            // is thrown before anything is copied.
            if (array.Rank <= 1 && count + index <= array.GetLength(0))
            {
                // An empty collection copies nothing, even when index equals the array length.
                for (i = 0; i < count; i++)
                {
                // Array.SetValue throws InvalidCastException if the array's element type cannot
                // hold the item.
                array.SetValue(_getObjectItem(i), i + index);
                }
            }
            else
                throw new System.ArgumentException();
        }
        /// <summary>
        /// Boxes each item through the indexer declared elsewhere in this partial class, so CopyTo
        /// can write it into an untyped Array.
        /// </summary>
        private object _getObjectItem(int index)
        {
            return this[index];
        }

        #endregion


        /// <summary>
        /// Internal Event Handling Methods
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        void Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
        {
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        /// <param name="disposing">true if called from Dispose()</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the native collection; the flag only selects the route.
            if (disposing)
                ReleaseResources();
            else
                tw();
        }
         
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        public sealed override void Dispose()
        {
            // Suppressing finalization after an explicit Dispose prevents a double release.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Lets the native side obtain a managed wrapper for a native collection it already holds.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // The GCHandle keeps the wrapper alive until the receiver frees the handle.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)new CogCaliperResults(impl));
            }
        }
        /// <summary>
        /// A single shared creator instance for all collection wrappers of this type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CreatorClass();
    }
}
