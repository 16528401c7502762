/*
 * Wraps a native COM object behind a managed class, and creates it lazily the first time GetCom is
 * called. Serialization, GetImpl and cloning all go through GetCom, which throws
 * ObjectDisposedException after disposal. There is no change notification: OnEvent has an empty
 * body, so events from the native side are dropped. CreatorClass returns a new wrapper around a
 * given pointer as a GCHandle.
 */
namespace Cognex.VisionPro.Barcode
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("Cognex Internal use only.")]
    public partial class CogBarcodeResultShared : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
    {
        /// <summary>
        /// GetCom calls this only when no native object is attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        /// <summary>
        /// The pointer is not serialized; Module1.sv and Module1.sw carry the state instead.
        /// </summary>
        [CogDocNone, NonSerialized]
        private unsafe ICogBarcodeResultShared_Disp* __com;
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private static ICogComanagedCreator Creator;

        /// <summary>
        /// Disposal is checked before lazy creation, so a disposed wrapper stays without a native
        /// object.
        /// </summary>
        [CogDocNone]
        internal unsafe ICogBarcodeResultShared_Disp* GetCom()
        {
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogBarcodeResultShared");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogBarcodeResultShared_Disp*) __factory.CreateInstance());
            }
            return this.__com;
        }

        /// <summary>
        /// A blank native object from GetCom is filled by Module1.sw; GC.KeepAlive keeps this
        /// instance reachable until that returns.
        /// </summary>
        private unsafe CogBarcodeResultShared(SerializationInfo info, StreamingContext context)
        {
            Module1.sw((IUnknown*) this.GetCom(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogBarcodeResultShared()
        {
        }

        /// <summary>
        /// SetImpl attaches the given pointer, so GetCom returns it rather than creating one.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogBarcodeResultShared(IntPtr impl)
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
        /// Nothing is reset after saving, because this class keeps no HasChanged flag.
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
            return new CogBarcodeResultShared(this);
        }

        /// <summary>
        /// Empty on purpose of the shown code: any native event for this object has no effect.
        /// </summary>
        [CogDocNone]
        void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
        {
        }

        /// <summary>
        /// The normal GCHandle keeps the new wrapper alive until the receiver frees it.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr) GCHandle.Alloc(new CogBarcodeResultShared(impl));
            }
        }
    }
}
