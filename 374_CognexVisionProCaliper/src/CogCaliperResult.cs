namespace Cognex.VisionPro.Caliper {
    /// <summary>
    /// One Caliper Result.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummary("One Caliper Result.")]
    [System.Serializable]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogCaliperResult\"]/CONTENT' />")]
    public partial class CogCaliperResult : Cognex.VisionPro.Implementation.CogObjectBase,Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal,System.IDisposable,System.ICloneable,System.Runtime.Serialization.ISerializable{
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
        protected unsafe global::ICogCaliperResult_Disp* comPointer = null;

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
        internal virtual unsafe global::ICogCaliperResult_Disp* GetComPointer()
        {
            // Every access to the native object goes through this check, so any member used after
            // Dispose throws ObjectDisposedException instead of using a released pointer.
            if (__disposed)
                throw new System.ObjectDisposedException("CogCaliperResult");

            // The native result object is created on first use; the default constructor allocates
            // nothing, so an unused wrapper never creates a native instance.
            if (comPointer == null)
                attachCom((global::ICogCaliperResult_Disp*)__factory.CreateInstance());

            return comPointer;
        }

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        private unsafe CogCaliperResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base()
        {
            // A fresh native object is created first and the stored state is loaded into it; the
            // pointer field is NonSerialized, so all data travels through the native object.
            Module1.lc((global::IUnknown*)GetComPointer(), info, context); 
            // Keeps the wrapper reachable until the native call finishes, so the finalizer cannot
            // free the native object that the raw pointer refers to.
            System.GC.KeepAlive(this);
        }

        #endregion

        /// <summary>
        /// default constructor
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogCaliperResult()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCaliperResult(System.IntPtr impl)
        {
            // Wraps an existing native result instead of creating one; this is the constructor
            // CreatorClass uses.
            SetImpl(impl);
        }

        /// <summary>
        /// Returns com pointer of object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Calling this on an unused wrapper creates the native object, and calling it after
            // Dispose throws.
            return new System.IntPtr(GetComPointer());
        }
        
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        ~CogCaliperResult()
        {
            // Passes false so that only the native release runs, because other managed objects may
            // already be finalized.
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void ReleaseResources()
        {
            // Releases the native result object.
            tu();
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
            // Forwards to the protected virtual so that derived types control what is serialized.
            GetObjectData(info, context);
        }

        /// <summary>
        /// serialization method
        /// </summary>
        /// <param name="info">serialization data</param>
        /// <param name="context">serialization context</param>
        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {        
            // The native object writes its own state through IUnknown into the SerializationInfo.
            Module1.lb((global::IUnknown*)GetComPointer(), info, context);
            // Prevents finalization while the raw pointer is still being used in the native call.
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// clones this object
        /// </summary>
        object System.ICloneable.Clone() 
        {
            // Public cloning goes through ICloneable; the protected virtual is for derived types
            // to override.
            return Clone();
        }

        /// <summary>
        /// clones this object
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone() 
        {
            // The copy constructor is declared elsewhere in this partial class; derived types that
            // do not override Clone get a base-typed copy.
            return new CogCaliperResult(this);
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
            // Both branches release the native object; the flag only selects the path.
            if (disposing)
                ReleaseResources();
            else
                tu();
        }
         
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        public sealed override void Dispose()
        {
            // Suppressing finalization after an explicit Dispose prevents a second release from
            // the finalizer.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Lets the native side obtain a managed wrapper for a native result object it already
        /// holds.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // The returned GCHandle keeps the wrapper alive until the receiver frees it.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)new CogCaliperResult(impl));
            }
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocNone()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator = new CreatorClass();
    }
}
