using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Tool that creates a line parallel to a given line and passing through a given point.
    /// </summary>
    /// <remarks><include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogCreateLineParallelTool"]/CONTENT' /></remarks>
    [Serializable()]
    [CogDocSummary("Tool that creates a line parallel to a given line and passing through a given point.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogCreateLineParallelTool\"]/CONTENT' />")]
    [global::System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogCreateLineParallelEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(1, "X", "X")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(2, "Y", "Y")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(3, "Line", "Line")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0, "GetOutputLine()", "GetOutputLine()")]
    public partial class CogCreateLineParallelTool : CogToolBase, IDaltaVanInternal, IDisposable, ICogDrawingStyle
    {
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const Int64 SfLastRunRecordEnable = 0x00000020;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const Int64 SfLastRunRecordDiagEnable = 0x00000040;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const Int64 SfCurrentRecordEnable = 0x00000080;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const Int64 SfInputImage = 0x00000100;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
        public const Int64 SfX = 0x00000200;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
        public const Int64 SfY = 0x00000400;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
        public const Int64 SfLine = 0x00000800;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GetOutputLine may have changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetOutputLine may have changed.")]
        public const Int64 SfGetOutputLine = 0x00001000;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OutputColor may have been changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputColor may have been changed.")]
        public const Int64 SfOutputColor = 0x00002000;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineWidthInScreenPixels may have been changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineWidthInScreenPixels may have been changed.")]
        public const Int64 SfOutputLineWidthInScreenPixels = 0x00004000;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineStyle may have been changed.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineStyle may have been changed.")]
        public const Int64 SfOutputLineStyle = 0x00008000;

        private const Int64 Sf0 = 0x00000020;

        /// <summary>
        /// Managed-only drawing settings for the output line. They are kept outside the native
        /// object and restored during deserialization.
        /// </summary>
        private CogColorConstants mOutputColor;
        private int mOutputLineWidthInScreenPixels;
        private CogGraphicLineStyleConstants mOutputLineStyle;

        #region COM interface operation

        [CogDocNone()]
        protected static ccComFactory __factory = null;

        [NonSerialized()]
        [CogDocNone()]
        unsafe protected ICogCreateLineParallelTool_Disp* ComPointer = null;

        [CogDocNone()]
        protected bool __disposed = false;

        [CogDocNone()]
        protected static ICogComanagedCreator Creator;

        /// <summary>
        /// Every native call goes through here, so the disposed check and the lazy creation apply
        /// to all of them.
        /// </summary>
        [CogDocNone()]
        internal virtual unsafe ICogCreateLineParallelTool_Disp* GetComPointer()
        {
            // Once disposed, the tool never recreates its native object. Any later access throws
            // instead.
            if ((__disposed)) {
                throw new ObjectDisposedException("CogCreateLineParallelTool");
            }
            // The native object is created lazily on first use and attached, so ComPointer is set
            // from then on.
            if ((ComPointer == null)) {
                ICogCreateLineParallelTool_Disp* unmanagedThis = ((ICogCreateLineParallelTool_Disp*)(__factory.CreateInstance()));
                attachCom(unmanagedThis);
            }
            return ComPointer;
        }

        private static long forceInit;

        [CogDocNone()]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // The handle keeps the new wrapper alive while native code holds only an IntPtr.
                // The receiver owns the handle and must free it.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogCreateLineParallelTool(impl));
            }
        }
        #endregion

        #region constructors and deserializers

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCreateLineParallelTool(System.IntPtr impl)
        {
            // If SetImpl or setting defaults throws, the finally block disposes the base so a
            // partly attached native object is not leaked.
            bool success = false;
            try {
                this.SetImpl(impl);
                ExtraDotNetCtor();
                success = true;
            } finally {
                if (!success) {
                    base.Dispose(true);
                }
            }
        }
        [CogDocNone()]
        unsafe System.IntPtr IDaltaVanInternal.GetImpl()
        {
            System.IntPtr impl = ((System.IntPtr)(GetComPointer()));
            return impl;
        }
        /// <summary>
        /// Deserializing constructor. It pairs with GetObjectData, and both must handle the same
        /// data in the same order.
        /// </summary>
        unsafe private CogCreateLineParallelTool(SerializationInfo info, StreamingContext context) : 
                base(info, context)
        {
            bool success = false;
            try {
                // Native state is restored before the managed output color, width and style, so a
                // failure in either step lands in the finally block and disposes the half-built
                // tool.
                Module1.jl((IUnknown*)GetComPointer(), info, context);
                ExtraDotNetSerializationCtor(info, context);
                // Prevents the finalizer from running while the native pointer taken above is
                // still in use.
                GC.KeepAlive(this);
                success = true;
            } finally {
                if (!success) {
                    base.Dispose(true);
                }
            }
        }

        unsafe protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own state first, so the deserializing constructor's
            // base(info, context) call reads the same data back in the same order.
            base.GetObjectData(info, context);
            // The native object is created here if it does not exist yet, so serializing a fresh
            // tool still produces native data for the deserializing constructor to read.
            Module1.jk((IUnknown*)GetComPointer(), info, context);
            // Keeps this wrapper reachable until the native call returns, so finalization cannot
            // release the native object while the call is still using its pointer.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCreateLineParallelTool()
        {
            // The default constructor attaches no native object. GetComPointer creates one on
            // first use.
            bool success = false;
            try {
                ExtraDotNetCtor();
                success = true;
            } finally {
                if (!success) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone
        /// should override this method; other clients who  wish to clone this instance
        /// should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            // The copy goes through a constructor that takes this tool.
            return new CogCreateLineParallelTool(this);
        }

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to
        /// access an object after it has been disposed.
        /// </summary>
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void Dispose()
        {
            DisposeCom();
        }

        /// <summary> Run time extra dotnet constructctor invoked after default com constructor call </summary>
        [CogDocNone()]
        private void ExtraDotNetCtor()
        {
            SetDefaultProps();
        }

        /// <summary> Run time extra dotnet copy constructor invoked after default com constrcutctor call </summary>
        [CogDocNone()]
        private void ExtraDotNetCopyCtor(CogCreateLineParallelTool Other)
        {
            // A null source gives the same defaults as a new tool rather than throwing.
            if (Other != null) {
                mOutputColor = Other.mOutputColor;
                mOutputLineWidthInScreenPixels = Other.mOutputLineWidthInScreenPixels;
                mOutputLineStyle = Other.mOutputLineStyle;
            }
            else {
                SetDefaultProps();
            }
        }

        /// <summary> Run time extra dotnet serialization constructor invoked after default com constructor call </summary>
        [CogDocNone()]
        private void ExtraDotNetSerializationCtor(SerializationInfo info, StreamingContext ctxt)
        {
            // The managed drawing fields are never assigned from the stream here. The probe on
            // mOutputColor only decides whether to reset them to defaults.
            bool opOk = false;
            try {
                object value = info.GetValue("mOutputColor", typeof(CogColorConstants));
                opOk = true;
            }
            catch (SerializationException) {
                // Older streams carry no managed drawing fields, so the tool falls back to a
                // green, 1-pixel, solid line.
                opOk = false; // mOutputColor not serialized
            }
            catch (InvalidCastException) {
                // The key exists but has a different stored type, so its value cannot be used and
                // defaults are applied.
                opOk = false;
            }
            catch (Exception) {
                // Any other read failure is treated like a missing key, and defaults are applied.
                opOk = false;
            }
            if (!opOk) {
                SetDefaultProps();
            }
        }
        #endregion

        /// <summary> Sets default dotnet props </summary>
        [CogDocNone()]
        private void SetDefaultProps()
        {
            // Defaults: green, 1 screen pixel, solid. Constructors and deserialization of streams
            // without these fields all use them.
            mOutputColor = CogColorConstants.Green;
            mOutputLineWidthInScreenPixels = 1;
            mOutputLineStyle = CogGraphicLineStyleConstants.Solid;
        }

        /// <summary>Gets or sets the color of the output shape.</summary>
        /// <value>The output shape color.</value>
        /// <remarks>Fires <see cref="ICogChangedEvent.Changed">Changed</see> event when this property changes. </remarks>
        [CogDocSummary("Gets or sets the color of the output shape.")]
        [CogDocValue("The output shape color.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Expert)]
        public virtual CogColorConstants OutputColor
        {
            get {
                return mOutputColor;
            }
            set {
                // Setting the current value again fires no Changed event.
                if (mOutputColor != value) {
                    mOutputColor = value;
                    OnChanged(SfOutputColor);
                }
            }
        }

        /// <summary>Gets or sets the line width of the output shape.</summary>
        /// <value>The output shape line width.</value>
        /// <remarks>Fires <see cref="ICogChangedEvent.Changed">Changed</see> event when this property changes. </remarks>
        [CogDocSummary("Gets or sets the line width of the output shape.")]
        [CogDocValue("The output shape line width.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Expert)]
        public virtual int OutputLineWidthInScreenPixels
        {
            get {
                return mOutputLineWidthInScreenPixels;
            }
            set {
                // The value is stored as given, with no range check, and only a real change raises
                // SfOutputLineWidthInScreenPixels.
                if (mOutputLineWidthInScreenPixels != value) {
                    mOutputLineWidthInScreenPixels = value;
                    OnChanged(SfOutputLineWidthInScreenPixels);
                }
            }
        }

        /// <summary>Gets or sets the line style of the output shape.</summary>
        /// <value>The output shape line style.</value>
        /// <remarks>Fires <see cref="ICogChangedEvent.Changed">Changed</see> event when this property changes. </remarks>
        [CogDocSummary("Gets or sets the line style of the output shape.")]
        [CogDocValue("The output shape line style.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Expert)]
        public virtual CogGraphicLineStyleConstants OutputLineStyle
        {
            get {
                return mOutputLineStyle;
            }
            set {
                // Only a real change raises SfOutputLineStyle.
                if (mOutputLineStyle != value) {
                    mOutputLineStyle = value;
                    OnChanged(SfOutputLineStyle);
                }
            }
        }

        /// <summary>
        /// Corrupted-state exceptions raised while releasing the native object reach this method's
        /// finally blocks, so the base is still disposed.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Explicit disposal releases the native object, and the base is still disposed if that
            // fails.
            if (disposing) {
                try {
                    Dispose();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                // Finalizer path: the native object is released even though managed members must
                // not be touched.
                try {
                    DisposeCom();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }

        [CogDocNone()]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return ((CogToolResultConstants.Error));
        }

        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            // The record comes from the native engine. The enable flags are not passed on, so they
            // have no effect in this method.
            System.IntPtr impl = ((System.IntPtr)(GetComPointer()));
            CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            GC.KeepAlive(this);
        }

        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, 
            int lastRunRecordDiagEnable)
        {
            // As with the current record, the last-run record is built natively and the enable
            // arguments are not used here.
            System.IntPtr impl = ((System.IntPtr)(GetComPointer()));
            CogComanagedToolUtility.CreateLastRunRecord(impl, newRecord);
            GC.KeepAlive(this);
        }
    }
}
