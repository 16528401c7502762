namespace Cognex.VisionPro.Dimensioning {
    [System.Serializable]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "EndX", "EndX")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(4, "EndY", "EndY")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that computes the distance and angle between two given points.")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "StartX", "StartX")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "StartY", "StartY")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Distance", "Distance")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistancePointPointTool\"]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "Angle", "Angle")]
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogDistancePointPointEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public partial class CogDistancePointPointTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable {
        // Every instance shares this one factory, and GetComPointer uses it to create a native
        // engine object only when none is attached yet.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        // This field is never written to the serialization stream. After loading, the native
        // object's state comes only from the Module1.jl call in the serialization constructor.
        [System.NonSerialized()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogDistancePointPointTool_Disp* Com;
        // Once this is set, GetComPointer throws ObjectDisposedException instead of handing out
        // the native pointer.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        // This has the same value as SfLastRunRecordEnable, 32, which is the lowest change bit
        // this class defines. Each later flag doubles the one before it, so no two flags share a
        // bit.
        private const long Sf0 = 32L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by LastRunRecordEnable may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 32L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by LastRunRecordDiagEnable may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 64L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by CurrentRecordEnable may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 128L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by InputImage may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by InputImage may have changed.")]
        public const long SfInputImage = 256L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by StartX may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by StartX may have changed.")]
        public const long SfStartX = 512L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by StartY may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by StartY may have changed.")]
        public const long SfStartY = 1024L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by EndX may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by EndX may have changed.")]
        public const long SfEndX = 2048L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by EndY may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by EndY may have changed.")]
        public const long SfEndY = 4096L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by Distance may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Distance may have changed.")]
        public const long SfDistance = 8192L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by Angle may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Angle may have changed.")]
        public const long SfAngle = 16384L;
        // This field is never read or written anywhere in this class.
        private static long forceInit;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogDistancePointPointTool_Disp* GetComPointer() {
            // This check runs before the lazy creation below, so a disposed tool can never create
            // a new native object for itself.
            if (__disposed) {
                throw new System.ObjectDisposedException("CogDistancePointPointTool");
            }
            // Creation is lazy. The first caller that finds no pointer builds and attaches the
            // native object, and every later call returns that same pointer.
            if ((Com == default(global::ICogDistancePointPointTool_Disp*))) {
                attachCom(((global::ICogDistancePointPointTool_Disp*)(__factory.CreateInstance())));
            }
            return Com;
        }
        private unsafe CogDistancePointPointTool(System.Runtime.Serialization.SerializationInfo info
                , System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            // This flag turns true only after the native state has loaded. If the load throws, the
            // finally block disposes the partly built object, and the exception still propagates
            // to the caller.
            bool t = false;
            try {
                // GetComPointer creates a fresh native object here, because Com is never
                // serialized. Module1.jl then loads that object from the same info that
                // GetObjectData filled.
                global::Module1.jl(((global::IUnknown*)(this.GetComPointer())), info, context);
                // This keeps the managed wrapper alive until the native call returns, so its
                // finalizer cannot release the pointer while the native code is still using it.
                System.GC.KeepAlive(this);
                t = true;
            }
            finally {
                if ((t == false)) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// 	Constructs a new instance of this class.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogDistancePointPointTool() {
        }
        /// <summary>
        /// 	Constructs a new instance of this class using com pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogDistancePointPointTool(System.IntPtr impl) {
            // If SetImpl fails, the base object is disposed before the exception leaves the
            // constructor, so a half-attached wrapper is never left waiting for finalization.
            bool t = false;
            try {
                this.SetImpl(impl);
                t = true;
            }
            finally {
                if ((t == false)) {
                    base.Dispose(true);
                }
            }
        }
        // This hands out the native pointer as an IntPtr. If no object is attached yet, it creates
        // one, and it throws if the tool is already disposed.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
            System.IntPtr t = new System.IntPtr(this.GetComPointer());
            return t;
        }
        /// <summary>
        /// 	See Serializable.
        /// </summary>
        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info
                , System.Runtime.Serialization.StreamingContext context) {
            // The base state is written first, then the native state. The serialization
            // constructor reads them in the same order: first the base constructor, then
            // Module1.jl.
            base.GetObjectData(info, context);
            global::Module1.jk(((global::IUnknown*)(this.GetComPointer())), info, context);
            System.GC.KeepAlive(this);
        }
        /// <summary>
        /// 	Returns a deep copy of this class instance.  Derived classes that implement Clone should override this
        /// 	method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clon" +
            "e should override this method; other clients who wish to clone this instance " +
            "should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone() {
            // The copy is built by the constructor that takes an existing tool, not by the
            // serialization path.
            return new CogDistancePointPointTool(this);
        }
        /// <summary>
        /// 	CreateCurrentRecord is called by ICogTool.CreateCurrentRecord to create UI records for the 
        /// 	user interface to draw. The mask of what records are actually needed to draw the UI is stored
        /// 	in currentRecordEnable. Tools with overridden InteractiveGraphics and StaticGraphics should override 
        /// 	CreateCurrentRecord to create only those records needed to draw the user interface, according to the value
        /// 	passed in currentRecordEnable. 
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
            // The pointer is wrapped in an IntPtr so the record utility can use it. The
            // currentRecordEnable mask is not passed on to it.
            System.IntPtr t = new System.IntPtr(this.GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(t, newRecord);
            System.GC.KeepAlive(this);
        }
        // This builds the last-run record from the native object. Both enable masks are accepted
        // here but are not passed to the utility.
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
            System.IntPtr t = new System.IntPtr(this.GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(t, newRecord);
            System.GC.KeepAlive(this);
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected override CogToolResultConstants InternalRun(ref string message) {
            // This cast of -1 is returned for every call, whatever the message holds. The message
            // is left unchanged.
            return ((CogToolResultConstants)(-1));
        }
        /// <summary>
        /// 	Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object a" +
            "fter it has been disposed.")]
        private void DisposeManaged() {
            // Releasing managed resources comes down to releasing the native object, the same step
            // the finalizer path takes.
            this.ReleaseUnmanaged();
        }
        /// <summary>
        /// 	Releases all resources used by this object.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // Both branches release the native object first. The base Dispose sits in a finally
            // block, so it runs even if the release throws.
            if ((disposing == true)) {
                try {
                    this.DisposeManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                // This is the finalizer path. Only the native object is released here, and
                // base.Dispose is called with false.
                try {
                    this.ReleaseUnmanaged();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
        /// <summary>
        /// 	Class for managing the interop COM object creation.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
            /// <summary>
            /// The new wrapper is pinned by a GCHandle, and the handle is returned as an IntPtr.
            /// The native side owns that handle and must free it, or the wrapper is never
            /// collected.
            /// </summary>
            public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
                return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new CogDistancePointPointTool(impl))));
            }
        }
    }
}
