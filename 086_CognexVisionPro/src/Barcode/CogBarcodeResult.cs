/*
 * Wraps a native COM object for the found, decoded and graded data of one symbol, and creates it
 * lazily on the first call to GetCom. Unlike the parameter classes, it has no Changed event or
 * state flags, and OnEvent ignores every native event. Serialization, GetImpl and cloning reach
 * the native object through GetCom, which throws once the wrapper is disposed.
 */
namespace Cognex.VisionPro.Barcode
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, Obsolete("Please use CogIDTool instead.", false), CogDocSummary("Class containing the found, decoded, and graded results for a single symbol."), CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
    public partial class CogBarcodeResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// GetCom uses this to make a native object only when none is attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        /// <summary>
        /// The pointer is not serialized; GetObjectData hands the native object to Module1.sv
        /// instead.
        /// </summary>
        [CogDocNone, NonSerialized]
        private unsafe ICogBarcodeResult_Disp* __com;
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private static ICogComanagedCreator Creator;

        /// <summary>
        /// The disposed check runs before lazy creation, so a disposed wrapper never gains a new
        /// native object.
        /// </summary>
        [CogDocNone]
        internal unsafe ICogBarcodeResult_Disp* GetCom()
        {
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogBarcodeResult");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogBarcodeResult_Disp*) __factory.CreateInstance());
            }
            return this.__com;
        }

        /// <summary>
        /// GetCom creates a blank native object that Module1.sw fills from info; GC.KeepAlive keeps
        /// this instance reachable during that call.
        /// </summary>
        private unsafe CogBarcodeResult(SerializationInfo info, StreamingContext context)
        {
            Module1.sw((IUnknown*) this.GetCom(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogBarcodeResult()
        {
        }

        /// <summary>
        /// SetImpl attaches the given pointer, so GetCom returns it instead of creating one.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogBarcodeResult(IntPtr impl)
        {
            ((IDaltaVanInternal) this).SetImpl(impl);
        }

        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ptr = new IntPtr((void*) this.GetCom());
            return ptr;
        }

        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// There is no HasChanged flag here, so saving leaves no state to reset.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.sv((IUnknown*) this.GetCom(), info, context);
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogBarcodeResult(this);
        }

        /// <summary>
        /// The empty body means native events for this object are dropped without effect.
        /// </summary>
        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        /// <summary>
        /// The returned normal GCHandle keeps the wrapper alive until the receiver frees it.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr) GCHandle.Alloc(new CogBarcodeResult(impl));
            }
        }
    }
}
