namespace Cognex.VisionPro.Dimensioning {
    [System.Serializable]
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogDistancePointSegmentEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(3, "Segment", "Segment")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that measures the distance from a point to a line segment.")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "Y", "Y")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "SegmentX", "SegmentX")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "X", "X")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Distance", "Distance")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "SegmentY", "SegmentY")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistancePoin" +
        "tSegmentTool\"]/CONTENT' />")]
    public partial class CogDistancePointSegmentTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable {
        // Every instance shares this one factory, and GetComPointer uses it to create a native
        // engine object only when none is attached yet.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        // This field is never serialized. After loading, the native object's state comes only from
        // Module1.jl in the serialization constructor.
        [System.NonSerialized()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogDistancePointSegmentTool_Disp* Com;
        // Once this is set, GetComPointer throws ObjectDisposedException instead of handing out
        // the native pointer.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        // This has the same value as SfLastRunRecordEnable, 32. The change bits double from here:
        // X is 512, Y is 1024, and SegmentY ends at 16384.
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
        ///			value returned by X may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by X may have changed.")]
        public const long SfX = 512L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by Y may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Y may have changed.")]
        public const long SfY = 1024L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by Segment may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Segment may have changed.")]
        public const long SfSegment = 2048L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by Distance may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Distance may have changed.")]
        public const long SfDistance = 4096L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by SegmentX may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by SegmentX may have changed.")]
        public const long SfSegmentX = 8192L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by SegmentY may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by SegmentY may have changed.")]
        public const long SfSegmentY = 16384L;
        // This field is never read or written anywhere in this class.
        private static long forceInit;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogDistancePointSegmentTool_Disp* GetComPointer() {
            // This check runs before the lazy creation below, so a disposed tool never creates a
            // new native object for itself.
            if (__disposed) {
                throw new System.ObjectDisposedException("CogDistancePointSegmentTool");
            }
            // Creation is lazy. The first call with no pointer builds and attaches the native
            // object, and later calls reuse that same pointer.
            if ((Com == default(global::ICogDistancePointSegmentTool_Disp*))) {
                attachCom(((global::ICogDistancePointSegmentTool_Disp*)(__factory.CreateInstance())));
            }
            return Com;
        }
        private unsafe CogDistancePointSegmentTool(System.Runtime.Serialization.SerializationInfo info
                , System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            // This flag turns true only after the native load succeeds. On failure, the finally
            // block disposes the partial object and the exception propagates.
            bool t = false;
            try {
                // A fresh native object is created here, because Com is never serialized.
                // Module1.jl then fills it from the data GetObjectData wrote.
                global::Module1.jl(((global::IUnknown*)(this.GetComPointer())), info, context);
                // This keeps the wrapper alive across the native call, so finalization cannot
                // release the pointer while that call is still running.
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
        public CogDistancePointSegmentTool() {
        }
        /// <summary>
        /// 	Constructs a new instance of this class using com pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogDistancePointSegmentTool(System.IntPtr impl) {
            // If SetImpl throws, the base object is disposed before the exception escapes, so no
            // half-attached wrapper is left behind.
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
        // This returns the native pointer and creates it on demand. It throws if the tool is
        // already disposed.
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
            // The base state is written before the native state, which matches the order used when
            // reading back: the base constructor first, then Module1.jl.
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
            // The copy is made through the constructor that takes an existing tool, not by
            // serializing and reading back.
            return new CogDistancePointSegmentTool(this);
        }
        /// <summary>
        /// 	CreateCurrentRecord is called by ICogTool.CreateCurrentRecord to create UI records for the 
        /// 	user interface to draw. The mask of what records are actually needed to draw the UI is stored
        /// 	in currentRecordEnable. Tools with overridden InteractiveGraphics and StaticGraphics should override 
        /// 	CreateCurrentRecord to create only those records needed to draw the user interface, according to the value
        /// 	passed in currentRecordEnable. 
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
            // The currentRecordEnable mask is not passed on. The utility receives only the native
            // pointer and the record to fill.
            System.IntPtr t = new System.IntPtr(this.GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(t, newRecord);
            System.GC.KeepAlive(this);
        }
        // This builds the last-run record from the native object. Neither enable mask is passed on
        // to the utility.
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
            System.IntPtr t = new System.IntPtr(this.GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(t, newRecord);
            System.GC.KeepAlive(this);
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected override CogToolResultConstants InternalRun(ref string message) {
            // This cast of -1 is returned for every call, and the message is left unchanged.
            return ((CogToolResultConstants)(-1));
        }
        /// <summary>
        /// 	Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object a" +
            "fter it has been disposed.")]
        private void DisposeManaged() {
            // The managed disposal path releases the native object, the same step the finalizer
            // path takes.
            this.ReleaseUnmanaged();
        }
        /// <summary>
        /// 	Releases all resources used by this object.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The native object is released first. The base Dispose sits in a finally block, so it
            // still runs if the release throws.
            if ((disposing == true)) {
                try {
                    this.DisposeManaged();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                // This is the finalizer path. It releases only the native object and then calls
                // base.Dispose with false.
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
            /// The wrapper is pinned by a GCHandle, which is returned as an IntPtr. Until the
            /// native side frees that handle, the wrapper cannot be collected.
            /// </summary>
            public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
                return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new CogDistancePointSegmentTool(impl))));
            }
        }
    }
}
