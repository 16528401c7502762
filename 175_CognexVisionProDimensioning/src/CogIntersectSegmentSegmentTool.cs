/*
 * Wraps a native COM object that intersects two line segments, exposed as a serializable tool that
 * takes an image and segments A and B and yields a point count and X and Y. All access to the
 * native object goes through GetComPointer, which creates it lazily from the static factory and
 * throws once the wrapper is disposed. Deserialization, GetObjectData, GetImpl and record building
 * each fetch that pointer, call a helper with it, and then use GC.KeepAlive to keep the wrapper
 * reachable across the native call. CreatorClass lets the native side wrap an existing object in a
 * new managed tool, returned as a GCHandle.
 */
namespace Cognex.VisionPro.Dimensioning {
    using System;
    using System.Runtime.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    [Serializable]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "SegmentA", "SegmentA")]
    [CogDefaultToolInputTerminal(2, "SegmentB", "SegmentB")]
    [CogDefaultToolOutputTerminal(0, "NumPoints", "NumPoints")]
    [CogDefaultToolOutputTerminal(1, "X", "X")]
    [CogDefaultToolOutputTerminal(2, "Y", "Y")]
    [CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//interface[@name=""ICogIntersectSegmentSegmentTool""]/CONTENT' />")]
    [CogDocSummary("Tool that determines the intersection of two line segments.")]
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogIntersectSegmentSegmentEditV2, Cognex.VisionPro.Dimensioning.Controls" +
        " , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyT" +
        "oken=b77a5c561934e089")]
    public partial class CogIntersectSegmentSegmentTool : CogToolBase, IDaltaVanInternal, IDisposable {
        /// <summary>
        /// One factory for all instances; it is consulted only when an instance has no native
        /// pointer yet.
        /// </summary>
        [CogDocNone()]
        protected static ccComFactory __factory;
        /// <summary>
        /// Native pointer, null until the first GetComPointer call or attachment. It is excluded
        /// from serialization because the address cannot be carried over, so GetObjectData streams
        /// the native state instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNone()]
        protected unsafe ICogIntersectSegmentSegmentTool_Disp* ComPointer;
        /// <summary>
        /// While true, GetComPointer throws instead of lazily building a new native object.
        /// </summary>
        [CogDocNone()]
        protected bool __disposed;
        /// <summary>
        /// Static ICogComanagedCreator; CreatorClass below is an implementation of that interface.
        /// </summary>
        [CogDocNone()]
        protected static ICogComanagedCreator Creator;
        
        /// <summary>
        /// Equals 1 &lt;&lt; 5, the same bit as SfLastRunRecordEnable, the first bit this class
        /// assigns.
        /// </summary>
        private const long Sf0 = 32;
        /// <summary>
        /// Bits 5 through 14 each mark one property, so a single Changed mask can report several.
        /// For example SfSegmentA | SfSegmentB is 512 | 1024 = 1536.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by L"+
            "astRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = (1 << 5);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by L"+
            "astRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = (1 << 6);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by C"+
            "urrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = (1 << 7);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by I"+
            "nputImage may have changed.")]
        public const long SfInputImage = (1 << 8);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by S"+
            "egmentA may have changed.")]
        public const long SfSegmentA = (1 << 9);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by S"+
            "egmentB may have changed.")]
        public const long SfSegmentB = (1 << 10);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by N"+
            "umPoints may have changed.")]
        public const long SfNumPoints = (1 << 11);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X"+
            " may have changed.")]
        public const long SfX = (1 << 12);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y"+
            " may have changed.")]
        public const long SfY = (1 << 13);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by I"+
            "ntersects may have changed.")]
        public const long SfIntersects = (1 << 14);
        
        /// <summary>
        /// The disposal test runs before lazy creation, so no native object is ever built for a
        /// disposed wrapper. The first call fills ComPointer through attachCom, and later calls
        /// reuse that pointer.
        /// </summary>
        [CogDocNone()]
        internal virtual unsafe ICogIntersectSegmentSegmentTool_Disp* GetComPointer() {
            if (__disposed) {
                  throw new System.ObjectDisposedException("CogIntersectSegmentSegmentTool");
            }
            if (ComPointer == null) {
                  attachCom(((ICogIntersectSegmentSegmentTool_Disp*)(__factory.CreateInstance())));
            }
            return ComPointer;
        }
        
        /// <summary>
        /// The base constructor restores managed state first, and then the native object, created
        /// here if needed, is handed to Module1.jl with info and context. _return_value turns true
        /// only after success; otherwise the finally block disposes the base so a failed
        /// deserialization releases what it acquired.
        /// </summary>
        private unsafe CogIntersectSegmentSegmentTool(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
            bool _return_value = false;
            try {
                Module1.jl(((IUnknown*)(GetComPointer())), info, context);
                GC.KeepAlive(this);
                _return_value = true;
            }
            finally {
                if ((_return_value == false)) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Empty on purpose for this class; the native object appears only on the first
        /// GetComPointer call.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogIntersectSegmentSegmentTool() {
        }
        
        /// <summary>
        /// Binds to an already existing native object through SetImpl, and disposes the base if
        /// SetImpl throws.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogIntersectSegmentSegmentTool(System.IntPtr impl) {
            bool __return_value = false;
            try {
                this.SetImpl(impl);
                __return_value = true;
            }
            finally {
                if ((__return_value == false)) {
                    base.Dispose(true);
                }
            }
        }
        
        #region IDaltaVanInternal Members
        /// <summary>
        /// Exposes the native pointer as an IntPtr. It may create the native object and throws
        /// ObjectDisposedException on a disposed wrapper.
        /// </summary>
        [CogDocNone()]
        unsafe System.IntPtr IDaltaVanInternal.GetImpl() {
            System.IntPtr _return_value = ((System.IntPtr)(this.GetComPointer()));
            return _return_value;
        }
        #endregion IDaltaVanInternal Members
        
        /// <summary>
        /// Writes base data before native data, mirroring the read order of the deserialization
        /// constructor.
        /// </summary>
        protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            Module1.jk(((IUnknown*)(GetComPointer())), info, context);
            GC.KeepAlive(this);
        }
        
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should "+
            "override this method; other clients who wish to clone this instance should call"+
            " ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone() {
            // The copy comes from the constructor overload that takes another instance of this
            // class.
            return new CogIntersectSegmentSegmentTool(this);
        }
        
        /// <summary>
        /// Builds the current record from the native object via CogComanagedToolUtility, keeping
        /// the wrapper alive until the helper returns.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
            System.IntPtr impl = ((System.IntPtr)(this.GetComPointer()));
            CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Same pattern as the current-record method, applied to the last-run record.
        /// </summary>
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable) {
            System.IntPtr impl = ((System.IntPtr)(this.GetComPointer()));
            CogComanagedToolUtility.CreateLastRunRecord(impl, newRecord);
            GC.KeepAlive(this);
        }
        
        [CogDocNone()]
        protected override CogToolResultConstants InternalRun(ref string message) {
            return ((CogToolResultConstants)(-1));
        }
        
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it "+
            "has been disposed.")]
        unsafe void Finalize() {
            this.__doFinalize();
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                try {
                    unsafe {
                        this.Finalize();
                    }
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                try {
                    unsafe {
                        this.__doFinalize();
                    }
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
        
        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator {
            
            public virtual System.IntPtr CreateInstance(System.IntPtr impl) {
                System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(System.Runtime.InteropServices.GCHandle.Alloc(new CogIntersectSegmentSegmentTool(impl))));
                return ((System.IntPtr)(handle));
            }
        }
    }
}
