namespace Cognex.VisionPro.Dimensioning {
    // This tool has two geometric inputs, Segment and InputCircle. It reports the distance along
    // with X and Y points on the segment and on the circle.
    [System.Serializable]
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogDistanceSegmentCircleEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Distance", "Distance")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(3, "CircleX", "CircleX")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "SegmentY", "SegmentY")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "SegmentX", "SegmentX")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(2, "InputCircle", "InputCircle")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that measures the distance from a line segment to a circle.")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(1, "Segment", "Segment")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(4, "CircleY", "CircleY")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistanceSe" +
        "gmentCircleTool\"]/CONTENT' />")]
    public partial class CogDistanceSegmentCircleTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable {
        // Every instance shares this one factory, and GetComPointer uses it to create the native
        // engine object only when none is attached yet.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        // This field is never serialized. After loading, the native object's state is restored
        // only by Module1.jl.
        [System.NonSerialized()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected unsafe global::ICogDistanceSegmentCircleTool_Disp* Com;
        // Once this is set, GetComPointer throws ObjectDisposedException instead of returning the
        // native pointer.
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected bool __disposed;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
        // This has the same value as SfLastRunRecordEnable, 32. This class has one more output, so
        // its flags run up to 32768 for SfDistance, and no two flags share a bit.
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
        ///			value returned by Segment may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Segment may have changed.")]
        public const long SfSegment = 512L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by InputCircle may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by InputCircle may have changed.")]
        public const long SfInputCircle = 1024L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by SegmentX may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by SegmentX may have changed.")]
        public const long SfSegmentX = 2048L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by SegmentY may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by SegmentY may have changed.")]
        public const long SfSegmentY = 4096L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by CircleX may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by CircleX may have changed.")]
        public const long SfCircleX = 8192L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by CircleY may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by CircleY may have changed.")]
        public const long SfCircleY = 16384L;
        /// <summary>
        ///			This bit will be set in the EventArgs of a Changed event every time the 
        ///			value returned by Distance may have changed.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value return" +
            "ed by Distance may have changed.")]
        public const long SfDistance = 32768L;
        // This field is never read or written anywhere in this class.
        private static long forceInit;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        internal virtual unsafe global::ICogDistanceSegmentCircleTool_Disp* GetComPointer() {
            // This check runs before the lazy creation below, so a disposed tool never creates a
            // new native object for itself.
            if (__disposed) {
                throw new System.ObjectDisposedException("CogDistanceSegmentCircleTool");
            }
            // Creation is lazy. The first call with no pointer builds and attaches the native
            // object, and every later call returns that same pointer.
            if ((Com == default(global::ICogDistanceSegmentCircleTool_Disp*))) {
                attachCom(((global::ICogDistanceSegmentCircleTool_Disp*)(__factory.CreateInstance())));
            }
            return Com;
        }
        private unsafe CogDistanceSegmentCircleTool(System.Runtime.Serialization.SerializationInfo info
                , System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            // This flag turns true only after the native load succeeds. On failure, the finally
            // block disposes the partly built object and the exception still propagates.
            bool t = false;
            try {
                // Because Com is never serialized, a new native object is created here first.
                // Module1.jl then loads it from the info that GetObjectData filled.
                global::Module1.jl(((global::IUnknown*)(this.GetComPointer())), info, context);
                // This keeps the wrapper reachable until the native load returns, so its finalizer
                // cannot release the pointer during that call.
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
        public CogDistanceSegmentCircleTool() {
        }
        /// <summary>
        /// 	Constructs a new instance of this class using com pointer.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogDistanceSegmentCircleTool(System.IntPtr impl) {
            // If SetImpl throws, the base object is disposed before the exception escapes, so no
            // half-attached instance survives.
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
        // This returns the native pointer as an IntPtr, creates it if none is attached yet, and
        // throws if the tool is already disposed.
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
            // The base state is written first and the native state second. The serialization
            // constructor reads them back in that same order.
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
            // The deep copy comes from the constructor that takes an existing tool, not from
            // serializing and reading back.
            return new CogDistanceSegmentCircleTool(this);
        }
        /// <summary>
        /// 	CreateCurrentRecord is called by ICogTool.CreateCurrentRecord to create UI records for the 
        /// 	user interface to draw. The mask of what records are actually needed to draw the UI is stored
        /// 	in currentRecordEnable. Tools with overridden InteractiveGraphics and StaticGraphics should override 
        /// 	CreateCurrentRecord to create only those records needed to draw the user interface, according to the value
        /// 	passed in currentRecordEnable. 
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
            // The currentRecordEnable mask is not used here. The utility gets only the native
            // pointer and the record to fill.
            System.IntPtr t = new System.IntPtr(this.GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(t, newRecord);
            System.GC.KeepAlive(this);
        }
        // This builds the last-run record from the native object. Both enable masks are ignored.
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
            // The managed disposal path releases the native object, exactly as the finalizer path
            // does.
            this.ReleaseUnmanaged();
        }
        /// <summary>
        /// 	Releases all resources used by this object.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            // The native object is released first. The base Dispose sits in a finally block, so it
            // runs even if that release throws.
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
            /// The new wrapper is pinned by a GCHandle, which is returned as an IntPtr. The native
            /// side must free that handle before the wrapper can be collected.
            /// </summary>
            public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
                return ((System.IntPtr)(System.Runtime.InteropServices.GCHandle.Alloc(new CogDistanceSegmentCircleTool(impl))));
            }
        }
    }
}
