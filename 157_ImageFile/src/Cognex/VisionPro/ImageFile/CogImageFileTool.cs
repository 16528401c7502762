/*
 * Exposes an image file tool to managed code as a wrapper over a native ICogImageFileTool_Disp
 * object. GetComInstance controls access to that pointer: it rejects use after disposal and
 * otherwise creates the native object through the static factory when first needed. Serialization,
 * record creation and interface access all go through it. The calls that pass the raw pointer to
 * native code are followed by GC.KeepAlive, so the wrapper stays reachable until the call returns.
 * Constructors that may fail dispose the base in a finally block, and Dispose runs the class's own
 * release step before the base Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageFile
{
    /// <summary>
    ///  The image file tool.
    ///  <include file='CognexImageFile.merged.xml' path='//interface[@name="ICogImageFileTool"]/CONTENT' />
    /// </summary>
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarks("<include file='CognexImageFile.merged.xml' path='//interface[@name=\"ICogImageFileTool\"]/CONTENT' />")]
    [CogDocSummary("The image file tool.")]
    [Serializable]
    [Editor("Cognex.VisionPro.ImageFile.CogImageFileEditV2, Cognex.VisionPro.ImageFile.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public unsafe partial class CogImageFileTool : CogToolBase, IDaltaVanInternal, IDisposable
    {
        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected static ccComFactory __factory;
        /// <summary>
        /// Not serialized; the native state travels through the Module1 calls in GetObjectData and
        /// the serialization constructor instead.
        /// </summary>
        [NonSerialized, Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected global::ICogImageFileTool_Disp* __com;
        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected bool __disposed;
        /// <summary>
        /// Each flag is a distinct power of two, from 32 to 8192, so several can be OR-ed into one
        /// Changed event. Sf0 equals the lowest of them, and the first three use new because they
        /// hide inherited constants of the same name.
        /// </summary>
        private const Int64 Sf0 = 32L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public new const Int64 SfLastRunRecordEnable = 32L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public new const Int64 SfLastRunRecordDiagEnable = 64L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public new const Int64 SfCurrentRecordEnable = 128L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Operator may have changed.")]
        public const Int64 SfOperator = 256L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentImageIndex may have changed.")]
        public const Int64 SfCurrentImageIndex = 512L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NextImageIndex may have changed.")]
        public const Int64 SfNextImageIndex = 1024L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageIndexIncrement may have changed.")]
        public const Int64 SfImageIndexIncrement = 2048L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.")]
        public const Int64 SfOutputImage = 4096L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const Int64 SfInputImage = 8192L;
        private static Int64 forceInit;

        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        internal virtual global::ICogImageFileTool_Disp* GetComInstance()
        {
            // Checked before the lazy creation, so a disposed tool never builds a new native
            // object.
            if (__disposed)
            {
                throw new ObjectDisposedException("CogImageFileTool");
            }
            if (__com == null)
            {
                // First access creates the native object; a tool built with the parameterless
                // constructor has none until this point.
                attachCom((global::ICogImageFileTool_Disp*)__factory.CreateInstance());
            }
            return __com;
        }

        private unsafe CogImageFileTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // If bfi throws, the finally block disposes the base before the exception leaves the
            // constructor, so a half-built tool does not keep its resources.
            bool success = false;
            try
            {
                // GetComInstance runs first, so the native object exists before the archived data
                // is read into it; the base fields were already read by the base constructor.
                Module1.bfi((global::IUnknown*)GetComInstance(), info, context);
                // Keeps this wrapper reachable until the native call that used its raw pointer has
                // returned.
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success) base.Dispose(true);
            }
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogImageFileTool()
        {
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogImageFileTool(IntPtr impl)
        {
            bool success = false;
            try
            {
                // Uses the same cleanup pattern as the serialization constructor: a failure in
                // SetImpl disposes the base before the exception propagates.
                SetImpl(impl);
                success = true;
            }
            finally
            {
                if (!success) base.Dispose(true);
            }
        }

        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            // Returns the native pointer as an IntPtr, creating the object if needed and throwing
            // ObjectDisposedException after disposal.
            IntPtr retVal = new IntPtr((void*)GetComInstance());
            return retVal;
        }
        protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written before the native data, the same order in which the
            // serialization constructor reads them back.
            base.GetObjectData(info, context);
            Module1.bfh((global::IUnknown*)GetComInstance(), info, context);
            GC.KeepAlive(this);
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            {
                // Builds the copy through a constructor that takes this tool.
                return new CogImageFileTool(this);
            }
        }

        //**********Start Method InternalCreateCurrentRecord****************
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            IntPtr com = new IntPtr((void*)GetComInstance());
            // Only the pointer and the new record reach the utility; the enable flag is not passed
            // on.
            CogComanagedToolUtility.CreateCurrentRecord(com, newRecord);
            GC.KeepAlive(this);
        }
        //**********End Method InternalCreateCurrentRecord****************
        //**********Start Method InternalCreateLastRunRecord****************
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            IntPtr com = new IntPtr((void*)GetComInstance());
            CogComanagedToolUtility.CreateLastRunRecord(com, newRecord);
            GC.KeepAlive(this);
        }
        //**********End Method InternalCreateLastRunRecord****************
        //**********Start Method InternalRun****************
        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected override unsafe CogToolResultConstants InternalRun(ref string message)
        {
            CogToolResultConstants retVal = unchecked((CogToolResultConstants)(Int32)(-1));
            return retVal;
        }
        //**********End Method InternalRun****************
        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // GCHandle.Alloc makes a normal handle, so the new tool stays alive until whoever
                // receives the returned IntPtr frees it. The value returned is the handle, not the
                // object's address.
                return (IntPtr)GCHandle.Alloc(new CogImageFileTool(impl));
            }
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected static ICogComanagedCreator Creator = new CreatorClass();

        //**********Start Method Dispose ****************
        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private new void InjectorDispose(
        )
        {
            InjectedDispose();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing path goes through InjectorDispose, and the finalizer path calls
            // InjectedDispose directly. In both, the finally block makes the base Dispose run with
            // the same flag even if the release step throws.
            if (disposing)
            {
                try
                {
                    this.InjectorDispose(
                    );
                }
                finally
                {
                    base.Dispose(true /* disposing */);
                }
            }
            else
            {
                try
                {
                    this.InjectedDispose();
                }
                finally
                {
                    base.Dispose(false /* disposing */);
                }
            }
        }
        //**********End Method Dispose ****************
    }
}
