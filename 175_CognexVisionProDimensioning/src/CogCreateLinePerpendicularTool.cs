/*
 * Wraps a native tool object, declared with image, X, Y and Line inputs and one output-line
 * terminal, behind the managed tool base. The native object is created lazily through
 * GetComPointer, and its pointer is passed to serialization, record building and GetImpl. The
 * managed side holds only three display settings: color, line width and line style. These start
 * from SetDefaultProps, can be copied from another instance or restored from serialized data, and
 * raise Changed with their own bit when altered. Each constructor runs inside a success flag, so a
 * failure disposes the half-built object before the exception leaves.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
    /// <summary>
    /// Tool that creates a line perpendicular to a given line and passing through a given point.<p></p><include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogCreateLinePerpendicularTool"]/CONTENT' />
    /// </summary>
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogCreateLinePerpendicularEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDocSummary("Tool that creates a line perpendicular to a given line and passing through a given point.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogCreateLinePerpendicularTool\"]/CONTENT' />")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "X", "X")]
    [CogDefaultToolInputTerminal(2, "Y", "Y")]
    [CogDefaultToolInputTerminal(3, "Line", "Line")]
    [CogDefaultToolOutputTerminal(0, "GetOutputLine()", "GetOutputLine()")]
    [Serializable()]
    public partial class CogCreateLinePerpendicularTool
      : CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICogDrawingStyle
    {
        /// <summary>
        /// Shared by every instance of the class; GetComPointer calls it to build the native object
        /// the first time one is needed.
        /// </summary>
        [CogDocNone] protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Raw pointer to the native object this wrapper drives. It is excluded from serialization
        /// because a pointer means nothing in another process; the native state travels through
        /// SerializeComObject instead. It stays null until first use or until SetImpl supplies one.
        /// </summary>
        [NonSerialized] [CogDocNone] protected unsafe global::ICogCreateLinePerpendicularTool_Disp* Com;
        [CogDocNone] protected bool __disposed;
        [CogDocNone] protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Returns the native pointer and creates the object on the first call. Once __disposed is
        /// set it throws ObjectDisposedException instead, so every member that reaches the native
        /// object through here fails the same way after disposal.
        /// </summary>
        [CogDocNone]
        internal virtual unsafe global::ICogCreateLinePerpendicularTool_Disp* GetComPointer()
        {
            if (__disposed) throw new System.ObjectDisposedException("CogCreateLinePerpendicularTool");
            if (Com == null) attachCom((global::ICogCreateLinePerpendicularTool_Disp*)__factory.CreateInstance());
            return Com;
        }

        const long Sf0 = 32L;
        private CogColorConstants mOutputColor;

        private int mOutputLineWidthInScreenPixels;

        /// <summary>
        /// The Sf constants form a bit mask: each is a distinct power of two, so several changes
        /// can be reported in one Changed event and a listener tests for one with a bitwise AND.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 32L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 64L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 128L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = 256L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X may have changed.")]
        public const long SfX = 512L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y may have changed.")]
        public const long SfY = 1024L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
        public const long SfLine = 2048L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetOutputLine may have changed.")]
        public const long SfGetOutputLine = 4096L;

        /// <summary>
        /// Example: setting OutputColor from Green to Red raises Changed with 8192. A handler
        /// checks (flags &amp; SfOutputColor) != 0, while testing the same flags against SfLine
        /// (2048) gives zero.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputColor may have been changed.")]
        public const long SfOutputColor = 8192L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineWidthInScreenPixels may have been changed.")]
        public const long SfOutputLineWidthInScreenPixels = 16384L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineStyle may have been changed.")]
        public const long SfOutputLineStyle = 32768L;

        private CogGraphicLineStyleConstants mOutputLineStyle;

        static long forceInit;
        // Private constructor for serialization
        CogCreateLinePerpendicularTool(System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
            // Starts false and becomes true only after every step has run, so the finally block
            // can tell a completed construction from one that threw.
            bool success = false;
            try
            {
                // The base constructor has already read the base data. The native object is then
                // created through GetComPointer and restored, mirroring GetObjectData, which
                // writes base data first and native data after it.
                unsafe { Module1.DeserializeComObject((global::IUnknown*)GetComPointer(), info, context); }
                ExtraDotNetSerializationCtor(info, context);
                // Keeps this instance reachable until the native calls above return, so it cannot
                // be collected and finalized while its pointer is still in use.
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // On any exception the partly built object releases its resources here. The
                    // exception still propagates, so no half-initialized tool reaches the caller.
                    base.Dispose(true);
                }
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCreateLinePerpendicularTool()
        {
            // A new tool gets only the default display settings; its native object is not created
            // until something calls GetComPointer.
            bool success = false;
            try
            {
                ExtraDotNetCtor();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCreateLinePerpendicularTool(System.IntPtr impl)
        {
            bool success = false;
            try
            {
                // Adopts an existing native object instead of creating one. The default display
                // settings are applied afterwards, whatever state that object holds.
                SetImpl(impl);
                ExtraDotNetCtor();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        [CogDocNone]
        unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Forces creation of the native object if none exists yet, so the pointer handed out
            // is not null while the tool is undisposed.
            System.IntPtr impl = new System.IntPtr(GetComPointer());
            return impl;
        }

        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
        {
            // Base state is written before the native object, the same order in which the
            // deserialization constructor reads them back.
            base.GetObjectData(info, context);
            unsafe { Module1.SerializeComObject((global::IUnknown*)GetComPointer(), info, context); }
            GC.KeepAlive(this);
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            // Builds the copy through a constructor that takes this instance as its source.
            return new CogCreateLinePerpendicularTool(this);
        }

        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            // Record creation is delegated to the native side: the pointer is passed as an IntPtr
            // and the utility fills newRecord.
            System.IntPtr impl = new System.IntPtr(GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            GC.KeepAlive(this);
        }

        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            System.IntPtr impl = new System.IntPtr(GetComPointer());
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(impl, newRecord);
            GC.KeepAlive(this);
        }

        [CogDocNone]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return unchecked((CogToolResultConstants)(-1));
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        void objDispose()
        {
            // Explicit-dispose path; it releases the native part through the base helper.
            InternalDispose();
        }

        [CogDocNone]
        void ExtraDotNetCtor()
        {
            SetDefaultProps();
        }

        [CogDocNone]
        void ExtraDotNetCopyCtor(CogCreateLinePerpendicularTool Other)
        {
            // Copies only the three managed display settings; a null source falls back to the
            // defaults instead of throwing.
            if (Other != null)
            {
                this.mOutputColor = Other.mOutputColor;
                this.mOutputLineWidthInScreenPixels = Other.mOutputLineWidthInScreenPixels;
                this.mOutputLineStyle = Other.mOutputLineStyle;
            }
            else
            {
                SetDefaultProps();
            }
        }

        [CogDocNone]
        void ExtraDotNetSerializationCtor(System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext ctxt)
        {
            // Any failure while reading the stored entry leaves success false and leads to the
            // defaults below. This covers a missing entry, a type mismatch or any other error.
            bool success = false;
            try
            {

                    object val_mOutputColor =
                      info.GetValue("mOutputColor", typeof(CogColorConstants));

                success = true;
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                success = false;
            }
            catch (System.InvalidCastException)
            {
                // A stored entry of the wrong type counts as failure, so the defaults are applied
                // in that case.
                success = false;
            }
            catch (System.Exception)
            {
                success = false;
            }

            // Data stored without a readable display entry therefore loads with Green, width 1 and
            // Solid.
            if (!success)
            {
                SetDefaultProps();
            }
        }

        [CogDocNone]
        void SetDefaultProps()
        {
            // Defaults shared by normal construction, copying from a null source and failed
            // deserialization.
            this.mOutputColor = CogColorConstants.Green;
            this.mOutputLineWidthInScreenPixels = 1;
            this.mOutputLineStyle = CogGraphicLineStyleConstants.Solid;
        }

        [CogDocValue("The output shape color.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocSummary("Gets or sets the color of the output shape.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public virtual CogColorConstants OutputColor
        {
            set
            {
                // The comparison makes assigning the same value again a no-op, so Changed fires
                // only on a real change, here carrying SfOutputColor.
                if (this.mOutputColor != value)
                {
                    this.mOutputColor = value;
                    base.OnChanged(SfOutputColor);
                }
            }

            get
            {
                return this.mOutputColor;
            }
        }

        [CogDocValue("The output shape line width.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocSummary("Gets or sets the line width of the output shape.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public virtual int OutputLineWidthInScreenPixels
        {
            set
            {
                // Any int is stored as given, including zero or negative widths; only a differing
                // value raises Changed.
                if (this.mOutputLineWidthInScreenPixels != value)
                {
                    this.mOutputLineWidthInScreenPixels = value;
                    base.OnChanged(SfOutputLineWidthInScreenPixels);
                }
            }

            get
            {
                return this.mOutputLineWidthInScreenPixels;
            }
        }

        [CogDocValue("The output shape line style.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocSummary("Gets or sets the line style of the output shape.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public virtual CogGraphicLineStyleConstants OutputLineStyle
        {
            set
            {
                // As with the other setters, assigning the current value raises no event.
                if (this.mOutputLineStyle != value)
                {
                    this.mOutputLineStyle = value;
                    base.OnChanged(SfOutputLineStyle);
                }
            }

            get
            {
                return this.mOutputLineStyle;
            }
        }

        [CogDocNone]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // Wraps an existing native pointer in a new managed tool and returns a GCHandle to
                // it as an IntPtr. The handle keeps the wrapper alive until the receiver frees it.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogCreateLinePerpendicularTool(impl));
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both branches release the native part through InternalDispose and then pass the same
            // flag on to the base class.
            if (A_0)
            {
                try {
                    objDispose();
                } finally {
                    // The base cleanup sits in finally, so it still runs if releasing the native
                    // part throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try {
                    InternalDispose();
                } finally {
                    base.Dispose(false);
                }
            }
        }
    }
}
