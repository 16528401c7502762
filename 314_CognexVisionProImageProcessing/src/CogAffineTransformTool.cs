/*
 * Wraps a native affine-transform tool behind the managed tool base class. The native object is
 * created only when GetCom is first called, through a static factory. Serialization,
 * deserialization and building the current and last-run records all get the native pointer through
 * GetCom, so they share that one instance and all fail with ObjectDisposedException once
 * __disposed is set. The Sf constants give this class's bits for Changed event arguments. Disposal
 * frees this class's resources before the base class does its own cleanup. If setup in a
 * constructor that takes a native pointer or serialized data throws, the base object is disposed.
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
    [System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogAffineTransformEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
    [CogDocSummaryAttribute("Tool that transforms a portion of an image defined by a CogRectangleAffine into a new rectangular image.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogAffineTransformTool\"]/CONTENT' />")]
    unsafe public partial class CogAffineTransformTool : CogToolBase, IDaltaVanInternal, IDisposable
    {
        #region Protected

        /// <summary>
        /// Static, so every instance shares one factory; GetCom asks it for a new native object
        /// whenever no native object is attached yet.
        /// </summary>
        [CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Native object pointer; NonSerialized keeps it out of the serialized stream, so a
        /// deserialized instance starts without one and gets a fresh object through GetCom.
        /// </summary>
        [NonSerialized]
        [CogDocNone]
        protected ICogAffineTransformTool_Disp* __com;
        /// <summary>
        /// Read first in GetCom; while it is true, no native pointer is handed out and no new
        /// native object is created.
        /// </summary>
        [CogDocNone]
        protected Boolean __disposed;

        [CogDocNone]
        protected static ICogComanagedCreator Creator;
        #endregion

#pragma warning disable 0628
        #region Internal
        /// <summary>
        /// Returns the attached native pointer, first creating one through __factory and passing it
        /// to attachCom if the pointer is null. The disposed check comes before creation, so a
        /// disposed wrapper never gets a new native object.
        /// </summary>
        [CogDocNone]
        internal virtual ICogAffineTransformTool_Disp* GetCom()
        {
            if (__disposed) throw new ObjectDisposedException("CogAffineTransformTool");
            if (__com == (void*)0) attachCom((ICogAffineTransformTool_Disp*)__factory.CreateInstance());
            return __com;
        }
        #endregion
#pragma warning restore 0628

        #region Private

        /// <summary>
        /// Base bit for this class's flags is 1&lt;&lt;5 = 32. The constants below therefore run
        /// from 32 up to SfOutputImageMask = 32&lt;&lt;8 = 8192; for example SfRegion = 32&lt;&lt;4
        /// = 512. None of these constants uses the bits 1 through 16.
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
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const long SfRunParams = Sf0 << 5;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CreateOutputImageMask may have changed.")]
        public const long SfCreateOutputImageMask = Sf0 << 6;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
        public const long SfOutputImage = Sf0 << 7;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageMask may have changed.")]
        public const long SfOutputImageMask = Sf0 << 8;

        private static Int64 forceInit;
        #endregion

        #region Public

        /// <summary>
        /// Wraps an existing native pointer in a new managed tool and returns a GCHandle to it as
        /// an IntPtr; the handle keeps that managed object reachable until the handle is freed.
        /// </summary>
        [CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle h = GCHandle.Alloc(new CogAffineTransformTool(impl));
                return (IntPtr)h;
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogAffineTransformTool() { }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogAffineTransformTool(System.IntPtr impl)
        {
            // Stays false if SetImpl throws; the finally block then disposes the base object and
            // the exception goes on to the caller.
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
        /// Hands out the native pointer as an IntPtr; GetCom creates the native object on demand.
        /// </summary>
        [CogDocNone]
        IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ret = new System.IntPtr(GetCom());
            return ret;
        }

        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first and the native state second, into the same
            // SerializationInfo; the deserializing constructor reads them back in that order.
            base.GetObjectData(info, context);
            Module1.GetObjectData((IUnknown*)GetCom(), info, context);

            // Keeps this object reachable until the native call has returned, so a finalizer
            // cannot free the native object while Module1 still uses its pointer.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Runs base deserialization first, then GetCom supplies a native instance if none is
        /// attached, and ConstructorHelper fills it from info. On any exception the base object is
        /// disposed, as in the pointer constructor.
        /// </summary>
        private unsafe CogAffineTransformTool(SerializationInfo info, StreamingContext context) : base(info, context)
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
        /// A_0 is true for an explicit Dispose and false on the finalizer path. Both branches free
        /// this class's resources first and call the base Dispose with the same flag inside
        /// finally, so base cleanup still runs if FreeResources throws. The attribute lets this
        /// method observe corrupted-state exceptions raised from native code.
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
            return new CogAffineTransformTool(this);
        }


        /// <summary>
        /// Builds the current record from the native instance via CogComanagedToolUtility;
        /// KeepAlive holds this object until that call has finished with the pointer.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            IntPtr impl = (IntPtr)(GetCom());
            CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pattern as the current record: the native pointer and the new record go to
        /// CogComanagedToolUtility, and KeepAlive protects the pointer during the call.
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
