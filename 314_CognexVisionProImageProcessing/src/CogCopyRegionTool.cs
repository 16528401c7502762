/*
 * Wraps a native copy-region tool behind the managed tool base class. It has two image inputs, the
 * source and the destination, and one output image. GetCom creates the native tool from a static
 * factory on first use and throws once __disposed is set. Serialization, deserialization and
 * record building all pass through GetCom. The Sf constants place this class's Changed bits above
 * the low bits. Constructors and Dispose make sure the base class's cleanup runs even when this
 * class's own setup or teardown throws.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
    [Serializable]
    [System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogCopyRegionEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "DestinationImage", "DestinationImage")]
    [CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
    [CogDocSummary("Tool that copies a region of pixels into a destination image.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogCopyRegionTool\"]/CONTENT' />")]
    unsafe public partial class CogCopyRegionTool : CogToolBase, IDaltaVanInternal, IDisposable
    {
        #region Protected

        /// <summary>
        /// One factory for the whole type; GetCom calls it only while no native tool is attached.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Native tool pointer, excluded from serialization; after deserialization GetCom creates a
        /// new native tool for it.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected ICogCopyRegionTool_Disp* __com;
        /// <summary>
        /// Once true, GetCom throws and no native tool is created or returned.
        /// </summary>
        [CogDocNone]
        protected Boolean __disposed;

        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        #endregion

#pragma warning disable 0628
        #region Internal
        /// <summary>
        /// Returns the native pointer, creating a native tool and passing it to attachCom when the
        /// pointer is null. The disposed check runs before that, so disposal is never undone by a
        /// later call.
        /// </summary>
        [CogDocNone]
        internal virtual ICogCopyRegionTool_Disp* GetCom()
        {
            if (__disposed) throw new ObjectDisposedException("CogCopyRegionTool");
            if (__com == (void*)0) attachCom((ICogCopyRegionTool_Disp*)__factory.CreateInstance());
            return __com;
        }
        #endregion
#pragma warning restore 0628

        #region Private

        /// <summary>
        /// 1&lt;&lt;5 = 32 is the lowest bit this class uses. SfDestinationImage is 32&lt;&lt;5 =
        /// 1024, and SfDestinationClipped, the highest, is 32&lt;&lt;10 = 32768, so eleven flags
        /// fill bits 5 through 15.
        /// </summary>
        private const long Sf0 = (long)((long)1<<5);

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = Sf0 << 0;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = Sf0 << 1;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = Sf0 << 2;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = Sf0 << 3;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
        public const long SfRegion = Sf0 << 4;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DestinationImage may have changed.")]
        public const long SfDestinationImage = Sf0 << 5;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const long SfRunParams = Sf0 << 6;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
        public const long SfOutputImage = Sf0 << 7;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DestinationRegion may have changed.")]
        public const long SfDestinationRegion = Sf0 << 8;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SourceClipped may have changed.")]
        public const long SfSourceClipped = Sf0 << 9;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DestinationClipped may have changed.")]
        public const long SfDestinationClipped = Sf0 << 10;

        private static Int64 forceInit;
        #endregion

        #region Public

        /// <summary>
        /// Creates a managed tool around a supplied native pointer and returns a GCHandle to it as
        /// an IntPtr; the handle keeps the tool reachable until it is freed.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle h = GCHandle.Alloc(new CogCopyRegionTool(impl));
                return (IntPtr)h;
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogCopyRegionTool() { }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogCopyRegionTool(System.IntPtr impl)
        {
            // Becomes true only after SetImpl returns normally; otherwise the finally block
            // disposes the base object and the exception propagates.
            Boolean succeeded = false;
            try
            {
                SetImpl(impl);
                succeeded = true;
            }
            finally
            {
                if (!succeeded) base.Dispose(true);
            }
        }

        /// <summary>
        /// Returns the native pointer as an IntPtr, creating the native tool if this is the first
        /// access.
        /// </summary>
        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ret = new System.IntPtr(GetCom());
            return ret;
        }

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base class's data before the native state; the deserializing constructor
            // restores them in the same order.
            base.GetObjectData(info, context);
            Module1.GetObjectData((IUnknown*)GetCom(), info, context);

            // Keeps this tool reachable until Module1 has returned, so finalization cannot release
            // the native object mid-call.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Base state is restored first. GetCom then supplies a native tool and ConstructorHelper
        /// loads its state from info. Any failure disposes the base object before the exception
        /// leaves.
        /// </summary>
        private unsafe CogCopyRegionTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Boolean succeeded = false;
            try
            {
                Module1.ConstructorHelper((IUnknown*)GetCom(), info, context);
                GC.KeepAlive(this);
                succeeded = true;
            }
            finally
            {
                if (!succeeded) base.Dispose(true);
            }
        }

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void MyDispose()
        {
            FreeResources();
        }

        /// <summary>
        /// A_0 is true for an explicit Dispose and false on the finalizer path. Resources of this
        /// class are freed first, and base.Dispose runs with the same flag in finally, so the base
        /// cleanup is not skipped if FreeResources throws. The attribute lets corrupted-state
        /// exceptions from native code reach this method.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean A_0)
        {
            if (A_0)
            {
                try { MyDispose();  }
                finally { base.Dispose(true); }
            }
            else
            {
                try { FreeResources(); }
                finally { base.Dispose(false); }
            }
        }
        #endregion

        /// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone.</summary>
        /// <remarks>See also <see cref="CogSerializer.DeepCopyObject"/>.</remarks>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override Object Clone()
        {
            return new CogCopyRegionTool(this);
        }


        /// <summary>
        /// Builds the current record from the native tool through CogComanagedToolUtility;
        /// KeepAlive keeps the pointer valid for the whole call.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            IntPtr impl = (IntPtr)(GetCom());
            CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Builds the last-run record the same way as the current record, from the native pointer,
        /// with KeepAlive protecting the pointer until the utility returns.
        /// </summary>
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            IntPtr impl = (IntPtr)GetCom();
            CogComanagedToolUtility.CreateLastRunRecord(impl, newRecord);
            GC.KeepAlive(this);
        }

        [CogDocNone]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return (CogToolResultConstants)(-1);
        }

    }
}
