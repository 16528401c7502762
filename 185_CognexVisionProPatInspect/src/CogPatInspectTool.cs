#pragma warning disable CS0108

#pragma warning disable CS0169

#pragma warning restore CS0108

namespace Cognex.VisionPro.PatInspect
{
    using System;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System.ComponentModel;

    /// <summary>
    /// Object model class for subject "<code>Tool</code>" of interface "<code>ICogPatInspectTool</code>"
    /// </summary>
    [
     Serializable()
    ,CogDefaultToolInputTerminal(0, "InputImage", "InputImage")
    ,CogDefaultToolInputTerminal(1, "Pose", "Pose")
    ,CogDefaultToolInputTerminal(2, "Pattern.TrainImage", "Pattern.TrainImage")
    ,CogDefaultToolInputTerminal(3, "Pattern.Origin", "Pattern.Origin")
    ,CogDefaultToolOutputTerminal(0, "Result.GetDifferenceImage(Absolute)", "Result.GetDifferenceImage(Absolute)")
    ,CogDocSummary("A PatInspect tool can be used to detect defects by comparing the desired region of an input image to a template image stored in the tool's pattern.  The template image may be trained from one or more good images that contain no defects.")
    ,CogDocRemarks("<include file='CognexPatInspect.merged.xml' path='//interface[@name=\"ICogPatInspectTool\"]/CONTENT' />")
    ,Editor("Cognex.VisionPro.PatInspect.CogPatInspectEditV2, Cognex.VisionPro.PatInspect.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
    ]
    public partial class CogPatInspectTool : CogToolBase, IDaltaVanInternal, IDisposable
    {
        /// <summary>
        /// Static, so one factory serves every instance.
        /// </summary>
        [CogDocNone()]
        protected  static   ccComFactory                __factory                   ;
        /// <summary>
        /// The raw pointer is never serialized. Native state travels through GetObjectData and the
        /// deserializing constructor instead.
        /// </summary>
        [NonSerialized()]
        [CogDocNone()]
        unsafe    new protected ICogPatInspectTool_Disp* comPointer                  ;
        [CogDocNone()]
        protected  new      bool                    __disposed                  ;
        [CogDocNone()]
        protected   static  ICogComanagedCreator        Creator                     ;


        [
        CogDocNone()
        ]
        internal unsafe virtual ICogPatInspectTool_Disp* GetComPointer()
        {
            // The disposal check comes first, so a disposed tool throws ObjectDisposedException
            // instead of getting a new native instance from the branch below.
            if (__disposed)
            {
                throw new ObjectDisposedException("CogPatInspectTool");
            }
            if (comPointer == null)
            {

                // The native instance is created lazily, on first access, through the factory
                // shared by all instances, and is handed to attachCom before comPointer is
                // returned.
                attachCom((ICogPatInspectTool_Disp*)__factory.CreateInstance());
            }

            return (ICogPatInspectTool_Disp*)comPointer;
        }


        #region Flags
        private const long Sf0 = 32L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by LastRunRecordEnable may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "LastRunRecordEnable may have changed.")
        ]
        public const long SfLastRunRecordEnable = 32L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by LastRunRecordDiagEnable may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "LastRunRecordDiagEnable may have changed.")
        ]
        public const long SfLastRunRecordDiagEnable = 64L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by CurrentRecordEnable may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "CurrentRecordEnable may have changed.")
        ]
        public const long SfCurrentRecordEnable = 128L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by InputImage may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "InputImage may have changed.")
        ]
        public const long SfInputImage = 256L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by Pose may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "Pose may have changed.")
        ]
        public const long SfPose = 512L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by RunParams may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "RunParams may have changed.")
        ]
        public const long SfRunParams = 1024L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by Pattern may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "Pattern may have changed.")
        ]
        public const long SfPattern = 2048L;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every
        /// time the value returned by Result may have changed.
        /// </summary>
        [
        CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by "+
                        "Result may have changed.")
        ]
        public const long SfResult = 4096L;
        #endregion

        private static long forceInit;

        [
        CogDocNone()
        ]
        protected class CreatorClass : ICogComanagedCreator
        {
            virtual public IntPtr CreateInstance(IntPtr impl)
            {
                // GCHandle.Alloc makes a strong handle, so the new tool stays alive at least until
                // that handle is freed. The handle's IntPtr is what the caller receives.
                return (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogPatInspectTool(impl));
            }
        }

        private unsafe CogPatInspectTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
        {
            // If anything in the try throws, base.Dispose(true) releases what the base constructor
            // set up, and the exception still propagates. On success nothing is disposed.
            bool success = false;
            try
            {
                // GetComPointer creates the native instance here, before the serialized data is
                // passed to it.
                global::Module1.hi((IUnknown*)GetComPointer(), info, context);
                // Keeps this object reachable until the native call has returned, so finalization
                // cannot run Dispose(false) while the pointer is in use.
                GC.KeepAlive(this);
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

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [
        CogDocSummary("Constructs a new instance of this class.")
        ]
        public CogPatInspectTool()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [
        CogDocSummary("Constructs a new instance of this class using com pointer.")
        ]
        public CogPatInspectTool(IntPtr impl)
        {
            // This uses the same pattern as the deserializing constructor: a failure in SetImpl
            // disposes the base part before the exception leaves.
            bool success = false;
            try
            {
                SetImpl(impl);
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


        [
        CogDocNone()
        ]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr t;

            // GetComPointer throws ObjectDisposedException after disposal and otherwise creates
            // the native instance if needed, so this never returns a pointer from a disposed tool.
            t = new IntPtr(GetComPointer());
            return t;
        }


        /// <summary>
        /// Called by serialization to serialize the data in this object.
        /// </summary>
        protected unsafe override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base data is written before native data, matching the deserializing constructor,
            // which runs the base constructor before its native call.
            base.GetObjectData(info, context);
            global::Module1.hh((IUnknown*)GetComPointer(), info, context);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that
        /// implement Clone should override this method;
        /// other clients who wish to clone this instance should call ICloneable.Clone.
        /// See also CogSerializer.DeepCopyObject.
        /// </summary>
        [
        CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")
        ]
        protected override object Clone()
        {
            // Cloning goes through the constructor that takes an existing instance of this class.
            return new CogPatInspectTool(this);
        }

        protected unsafe override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
        {
            IntPtr t;

            // The record is filled from the native instance, which GetComPointer creates first if
            // none exists yet.
            t = new IntPtr(GetComPointer());
            CogComanagedToolUtility.CreateCurrentRecord(t, newRecord);
            GC.KeepAlive(this);
        }

        protected unsafe override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            IntPtr t;

            t = new IntPtr(GetComPointer());
            CogComanagedToolUtility.CreateLastRunRecord(t, newRecord);
            GC.KeepAlive(this);
        }

        [
            CogDocNone()
        ]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return ((CogToolResultConstants)(-1));
        }

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to
        /// access an object after it has been disposed.
        /// </summary>
        [
        CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")
        ]
        private void ReleaseResources()
        {
            ok();
        }


        /// <summary>
        /// Lets the handlers in this method see corrupted-state exceptions from native code, so the
        /// finally blocks below still run base cleanup.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            // True means an explicit Dispose call, and false means the finalizer. Both branches
            // reach base.Dispose from a finally block, so base cleanup happens even if the release
            // step throws.
            if (A_0)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // The managed branch always passes true, so the base also releases its managed
                    // resources.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                     ok();
                }
                finally
                {
                    // On the finalizer path only false is passed, so the base does not touch other
                    // managed objects.
                    base.Dispose(false);
                }
            }
        }
    }
}
