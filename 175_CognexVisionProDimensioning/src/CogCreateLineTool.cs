/*
 * Exposes a native line-creating tool, declared with image, Line.X, Line.Y and Line.Rotation
 * inputs, through the managed tool base. Every native operation goes through GetComPointer, which
 * builds the native object on demand. That pointer is used to serialize and restore native state,
 * build current and last-run records, and answer GetImpl. Managed code keeps only the output
 * color, width and style, defaulting to Green, 1 and Solid. Changes to these raise Changed with
 * the matching Sf bit.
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
    /// Tool that creates a line.<p></p><include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogCreateLineTool"]/CONTENT' />
    /// </summary>
    [System.ComponentModel.Editor("Cognex.VisionPro.Dimensioning.CogCreateLineEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDocSummary("Tool that creates a line.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogCreateLineTool\"]/CONTENT' />")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "Line.X", "Line.X")]
    [CogDefaultToolInputTerminal(2, "Line.Y", "Line.Y")]
    [CogDefaultToolInputTerminal(3, "Line.Rotation", "Line.Rotation")]
    [CogDefaultToolOutputTerminal(0, "GetOutputLine()", "GetOutputLine()")]
    [Serializable()]
    public partial class CogCreateLineTool
      : CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICogDrawingStyle
    {
        /// <summary>
        /// Static factory used by GetComPointer to create the native object lazily; all instances
        /// share it.
        /// </summary>
        [CogDocNone] protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Marked NonSerialized because the raw pointer cannot survive a round trip;
        /// SerializeComObject carries the native state instead. It stays null until the first
        /// GetComPointer call or until SetImpl provides a pointer.
        /// </summary>
        [NonSerialized] [CogDocNone] protected unsafe global::ICogCreateLineTool_Disp* Com;
        /// <summary>
        /// Once set, GetComPointer refuses to hand out or create a native object.
        /// </summary>
        [CogDocNone] protected bool __disposed;
        [CogDocNone] protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// The single gateway to the native object. A disposed tool throws ObjectDisposedException,
        /// and a tool with no native object yet gets one created and attached before the pointer is
        /// returned.
        /// </summary>
        [CogDocNone]
        internal virtual unsafe global::ICogCreateLineTool_Disp* GetComPointer()
        {
            if (__disposed) throw new System.ObjectDisposedException("CogCreateLineTool");
            if (Com == null) attachCom((global::ICogCreateLineTool_Disp*)__factory.CreateInstance());
            return Com;
        }

        const long Sf0 = 32L;
        private CogColorConstants mOutputColor;

        private int mOutputLineWidthInScreenPixels;

        /// <summary>
        /// Each change flag occupies its own bit, so a Changed event can report several properties
        /// at once and listeners isolate one with a bitwise AND.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 32L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 64L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 128L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = 256L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
        public const long SfLine = 512L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetOutputLine may have changed.")]
        public const long SfGetOutputLine = 1024L;

        /// <summary>
        /// Example: changing OutputColor and then OutputLineStyle raises two events with 2048 and
        /// 8192. Had both been reported together, the flags would be 10240, and ANDing with 2048 is
        /// still non-zero. Always compare against this class's own constants.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputColor may have been changed.")]
        public const long SfOutputColor = 2048L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineWidthInScreenPixels may have been changed.")]
        public const long SfOutputLineWidthInScreenPixels = 4096L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputLineStyle may have been changed.")]
        public const long SfOutputLineStyle = 8192L;

        private CogGraphicLineStyleConstants mOutputLineStyle;

        static long forceInit;
        // Private constructor for serialization
        CogCreateLineTool(System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
          : base(info, context)
        {
            // Set only at the end of the try block, so the finally block knows whether
            // construction finished.
            bool success = false;
            try
            {
                // GetComPointer creates a fresh native object, and the serialized native state is
                // loaded into it before the display settings are handled.
                unsafe { Module1.DeserializeComObject((global::IUnknown*)GetComPointer(), info, context); }
                ExtraDotNetSerializationCtor(info, context);
                // Prevents collection and finalization of this wrapper while the native call using
                // its pointer might still be running.
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // A construction that threw cleans up through the base class; the exception
                    // then continues to the caller.
                    base.Dispose(true);
                }
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCreateLineTool()
        {
            // Only the managed display defaults are set here; the native object waits for the
            // first GetComPointer call.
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
        public CogCreateLineTool(System.IntPtr impl)
        {
            bool success = false;
            try
            {
                // The supplied pointer becomes this tool's native object, so no new one is
                // created. The display defaults then apply regardless of that object's state.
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
            // Calling GetComPointer here guarantees a non-null pointer for an undisposed tool,
            // creating the native object if required.
            System.IntPtr impl = new System.IntPtr(GetComPointer());
            return impl;
        }

        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
        {
            // Base data goes first, then the native object, the order the deserialization
            // constructor expects.
            base.GetObjectData(info, context);
            unsafe { Module1.SerializeComObject((global::IUnknown*)GetComPointer(), info, context); }
            GC.KeepAlive(this);
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            // Delegates to the constructor that takes an existing instance as its source.
            return new CogCreateLineTool(this);
        }

        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            // The native object fills newRecord through the shared utility; this method only
            // supplies the pointer.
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
            // Used by the explicit Dispose path to release the native part.
            InternalDispose();
        }

        [CogDocNone]
        void ExtraDotNetCtor()
        {
            SetDefaultProps();
        }

        [CogDocNone]
        void ExtraDotNetCopyCtor(CogCreateLineTool Other)
        {
            // A non-null source contributes its three display settings; null yields the defaults.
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
            // Any exception while reading the entry counts as failure, whether the entry is
            // missing, has the wrong type or fails in another way.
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
                // A type mismatch is treated as failure, so the defaults are applied for that case.
                success = false;
            }
            catch (System.Exception)
            {
                success = false;
            }

            // On failure all three display settings revert to their defaults rather than keeping
            // partial values.
            if (!success)
            {
                SetDefaultProps();
            }
        }

        [CogDocNone]
        void SetDefaultProps()
        {
            // Green, width 1 and Solid are the starting values for a new tool and the fallback for
            // null copies and unreadable serialized data.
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
                // Only a value that differs from the stored one is written and announced with
                // SfOutputColor; repeating the current value fires nothing.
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
                // Width is not range-checked: zero and negatives are stored as given, and only an
                // actual change raises SfOutputLineWidthInScreenPixels.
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
                // Same guard as the other setters, announced with SfOutputLineStyle.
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
                // Creates a managed wrapper around the given native pointer and returns a GCHandle
                // to it as an IntPtr. The wrapper stays alive until the holder frees that handle.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogCreateLineTool(impl));
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // True comes from an explicit Dispose and goes through objDispose; false skips it.
            // Both paths end in InternalDispose followed by the base class.
            if (A_0)
            {
                try {
                    objDispose();
                } finally {
                    // Kept in finally so base cleanup happens even when releasing the native part
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try {
                    // Non-explicit path: the native part is released directly, then the base is
                    // told that managed disposal was not requested.
                    InternalDispose();
                } finally {
                    base.Dispose(false);
                }
            }
        }
    }
}
