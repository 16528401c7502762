/*
 * Wraps a native COM object that intersects a line segment with a line, as a serializable tool
 * with three inputs (image, segment, line) and three outputs (point count, X, Y). GetComPointer
 * creates the native object lazily from the static factory on first use and refuses to run after
 * disposal. Deserialization, GetObjectData, record creation and GetImpl all get the pointer
 * through it, pass it to helper routines, and then call GC.KeepAlive so the wrapper stays
 * reachable until the native call returns. The nested CreatorClass builds a managed wrapper around
 * an existing native pointer and hands back a GCHandle to it.
 */
namespace Cognex.VisionPro.Dimensioning {
    using System;
    using System.Runtime.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    [Serializable]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "Segment", "Segment")]
    [CogDefaultToolInputTerminal(2, "Line", "Line")]
    [CogDefaultToolOutputTerminal(0, "NumPoints", "NumPoints")]
    [CogDefaultToolOutputTerminal(1, "X", "X")]
    [CogDefaultToolOutputTerminal(2, "Y", "Y")]
    [CogDocRemarks(@"<include file='CognexDimensioning.merged.xml' path='//interface[@name=""ICogIntersectSegmentLineTool""]/CONTENT' />")]
    [CogDocSummary("Tool that determines the intersection of a line segment and a line.")]
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogIntersectSegmentLineEditV2, Cognex.VisionPro.Dimensioning.Controls " +
        ", Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b" +
        "77a5c561934e089")]
    public partial class CogIntersectSegmentLineTool : CogToolBase, IDaltaVanInternal, IDisposable {
        /// <summary>
        /// Shared by every instance; GetComPointer calls its CreateInstance whenever ComPointer is
        /// still null.
        /// </summary>
        [CogDocNone()]
        protected static ccComFactory __factory;
        /// <summary>
        /// Raw native interface pointer, null until GetComPointer attaches one. It is NonSerialized
        /// because a pointer means nothing in another process, so the native state is written
        /// through GetObjectData instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNone()]
        protected unsafe ICogIntersectSegmentLineTool_Disp* ComPointer;
        /// <summary>
        /// Once true, GetComPointer throws ObjectDisposedException rather than creating a fresh
        /// native object for a dead wrapper.
        /// </summary>
        [CogDocNone()]
        protected bool __disposed;
        /// <summary>
        /// Static creator typed as ICogComanagedCreator, the interface that the nested CreatorClass
        /// implements.
        /// </summary>
        [CogDocNone()]
        protected static ICogComanagedCreator Creator;
        
        /// <summary>
        /// 32 is 1 &lt;&lt; 5, the same value as SfLastRunRecordEnable, the lowest of the bits this
        /// class defines.
        /// </summary>
        private const long Sf0 = 32;
        /// <summary>
        /// The Sf constants are distinct single bits 5 through 14, so several can be OR-ed into one
        /// change mask. For example SfX | SfY is 4096 | 8192 = 12288, and a listener tests each
        /// property with a bitwise AND.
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
            "egment may have changed.")]
        public const long SfSegment = (1 << 9);
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by L"+
            "ine may have changed.")]
        public const long SfLine = (1 << 10);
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
        /// The disposal check comes first, so a disposed wrapper never lazily creates a new native
        /// object. After that, a null pointer is filled once through attachCom, and later calls
        /// return the same stored pointer.
        /// </summary>
        [CogDocNone()]
        internal virtual unsafe ICogIntersectSegmentLineTool_Disp* GetComPointer() {
            if (__disposed) {
                  throw new System.ObjectDisposedException("CogIntersectSegmentLineTool");
            }
            if (ComPointer == null) {
                  attachCom(((ICogIntersectSegmentLineTool_Disp*)(__factory.CreateInstance())));
            }
            return ComPointer;
        }
        
        /// <summary>
        /// Runs after the base has read its own data. It gets or creates the native object and
        /// passes it, with info and context, to Module1.jl. The flag is set only after that call
        /// returns, so if it throws, the finally block disposes the base before the exception
        /// propagates and no half-built instance keeps its resources.
        /// </summary>
        private unsafe CogIntersectSegmentLineTool(SerializationInfo info, StreamingContext context) : 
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
        /// Does no work itself; the native object is created on the first call to GetComPointer.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogIntersectSegmentLineTool() {
        }
        
        /// <summary>
        /// Attaches an existing native pointer through SetImpl, using the same flag pattern: if
        /// SetImpl throws, the base is disposed before the exception leaves the constructor.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogIntersectSegmentLineTool(System.IntPtr impl) {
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
        /// Returns the native pointer as an IntPtr. It creates the native object if none is
        /// attached yet and throws ObjectDisposedException after disposal.
        /// </summary>
        [CogDocNone()]
        unsafe System.IntPtr IDaltaVanInternal.GetImpl() {
            System.IntPtr _return_value = ((System.IntPtr)(this.GetComPointer()));
            return _return_value;
        }
        #endregion IDaltaVanInternal Members
        
        /// <summary>
        /// Base data is written first and native data second, the same order in which the
        /// deserialization constructor reads them back (base constructor, then Module1.jl).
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
            // Copying is done by the constructor overload that takes an existing instance of this
            // class.
            return new CogIntersectSegmentLineTool(this);
        }
        
        /// <summary>
        /// The record is filled from the native object by CogComanagedToolUtility. The wrapper is
        /// kept alive until that call has finished using the pointer.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable) {
            System.IntPtr impl = ((System.IntPtr)(this.GetComPointer()));
            CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Works like the current-record method, but fills the last-run record from the native
        /// object.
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
                System.Runtime.InteropServices.GCHandle handle = ((System.Runtime.InteropServices.GCHandle)(System.Runtime.InteropServices.GCHandle.Alloc(new CogIntersectSegmentLineTool(impl))));
                return ((System.IntPtr)(handle));
            }
        }
    }
}
