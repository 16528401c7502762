namespace Cognex.VisionPro.Caliper {
    [System.Serializable]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogCaliperInternal\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Cognex Internal use only.")]
    public partial class CogCaliperInternal : Cognex.VisionPro.Implementation.CogObjectBase,Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal,System.IDisposable,System.ICloneable,System.Runtime.Serialization.ISerializable{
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
        protected unsafe global::ICogCaliperInternal_Disp* comPointer = null;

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
        internal virtual unsafe global::ICogCaliperInternal_Disp* GetComPointer()
        {
            // Every access to the native object goes through this check, so any member that calls
            // GetComPointer after Dispose throws ObjectDisposedException instead of touching a
            // released pointer.
            if (__disposed)
                throw new System.ObjectDisposedException("CogCaliperInternal");

            // The native object is created lazily on first use; the default constructor allocates
            // nothing, so a wrapper that is never used never creates a native instance.
            if (comPointer == null)
                attachCom((global::ICogCaliperInternal_Disp*)__factory.CreateInstance());

            return comPointer;
        }

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        private unsafe CogCaliperInternal(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base()
        {
            // GetComPointer runs first and creates a fresh native object, and the stored state is
            // then loaded into it; the pointer field is marked NonSerialized, so the native object
            // is the only carrier of the data.
            Module1.lc((global::IUnknown*)GetComPointer(), info, context); 
            // Keeps this wrapper reachable until the native call returns, so the finalizer cannot
            // release the native object while the call is still using its raw pointer.
            System.GC.KeepAlive(this);
        }

        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogCaliperInternal()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCaliperInternal(System.IntPtr impl)
        {
            // Wraps an existing native object handed in by pointer rather than creating a new one;
            // CreatorClass uses this path.
            SetImpl(impl);
        }

        /// <summary>
        /// Returns com pointer of object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Goes through GetComPointer, so asking for the pointer of an unused wrapper creates
            // the native object, and asking after Dispose throws.
            return new System.IntPtr(GetComPointer());
        }
        
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        ~CogCaliperInternal()
        {
            // The finalizer passes false so that only the native release runs, without touching
            // other managed objects that may already have been finalized.
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            // Releases the native object; both Dispose paths end up here or call ts directly.
            ts();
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
            // The explicit interface member forwards to the protected virtual so that derived
            // classes can override what gets serialized.
            GetObjectData(info, context);
        }

        /// <summary>
        /// serialization method
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {        
            // State is written by the native object itself, through its IUnknown, so the
            // SerializationInfo holds only what that call stores.
            Module1.lb((global::IUnknown*)GetComPointer(), info, context);
            // Stops the wrapper from being finalized while the raw pointer is still in use inside
            // the native call.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// clones this object
        /// </summary>
        object System.ICloneable.Clone() 
        {
            // Callers outside the class clone through ICloneable; the protected virtual is the
            // override point for derived classes.
            return Clone();
        }

        /// <summary>
        /// clones this object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() 
        {
            // The copy constructor, declared elsewhere in this partial class, produces the copy;
            // derived types must override Clone or they get a base-typed copy.
            return new CogCaliperInternal(this);
        }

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
            // Both branches release the native object; the disposing flag only chooses the route.
            if (disposing)
                ReleaseResources();
            else
                ts();
        }
         
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        public sealed override void Dispose()
        {
            // Releases now and then suppresses the finalizer, so the native object is not released
            // a second time during finalization.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Factory the native side uses to get a managed wrapper for a native object it already
        /// owns.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // Returns a GCHandle to the new wrapper, which keeps it alive until whoever
                // receives the handle frees it; if that handle is never freed, the wrapper stays
                // alive.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)new CogCaliperInternal(impl));
            }
        }
        /// <summary>
        /// A single shared creator instance for all wrappers of this type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CreatorClass();
    }
}
