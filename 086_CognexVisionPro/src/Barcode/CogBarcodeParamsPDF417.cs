/*
 * Wraps a native COM object that holds the PDF417 settings of a barcode run, and creates it lazily
 * on the first call to GetCom. Serialization, GetImpl and the serialization constructor all reach
 * the native object through GetCom, and each of them throws ObjectDisposedException after
 * disposal. Changed events use the static SfEnabled and SfType bits, one StateFlagsCollection for
 * the type, and a delegate field that raise_Changed invokes. CreatorClass turns a native pointer
 * into a managed wrapper and returns it as a GCHandle.
 */
namespace Cognex.VisionPro.Barcode
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsPDF417EditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"), CogDocSummary("Class containing the PDF417 parameters."), Obsolete("Please use CogIDTool instead.", false), CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
    public partial class CogBarcodeParamsPDF417 : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// Used by GetCom to create a native object when the wrapper has none attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        /// <summary>
        /// The raw pointer is not serialized; state goes through Module1.sv and Module1.sw instead.
        /// </summary>
        [CogDocNone, NonSerialized]
        private unsafe ICogBarcodeParamsPDF417_Disp* __com;
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private static ICogComanagedCreator Creator;
        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public static long SfEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Type may have changed.")]
        public static long SfType;
        private static long forceInit;
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        private CogChangedEventHandler changedHandler;

        /// <summary>
        /// The disposed check comes first, so disposal is never undone by attaching a new native
        /// object.
        /// </summary>
        [CogDocNone]
        internal unsafe ICogBarcodeParamsPDF417_Disp* GetCom()
        {
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogBarcodeParamsPDF417");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogBarcodeParamsPDF417_Disp*) __factory.CreateInstance());
            }
            return this.__com;
        }

        /// <summary>
        /// GetCom creates a blank native object, and Module1.sw then loads it from info;
        /// GC.KeepAlive holds this instance reachable until that call returns.
        /// </summary>
        private unsafe CogBarcodeParamsPDF417(SerializationInfo info, StreamingContext context)
        {
            this.changedHandler = null;
            Module1.sw((IUnknown*) this.GetCom(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogBarcodeParamsPDF417()
        {
            // The native object is not created until the first GetCom.
            this.changedHandler = null;
        }

        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogBarcodeParamsPDF417(IntPtr impl)
        {
            // SetImpl attaches the given pointer, so GetCom returns it rather than creating a new
            // object.
            this.changedHandler = null;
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
            // Finalization is suppressed before Dispose(true) runs.
            this.Dispose(true);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// HasChanged is cleared only when the context includes Persistence; other contexts leave
        /// it set.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.sv((IUnknown*) this.GetCom(), info, context);
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged) this).HasChanged = false;
            }
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogBarcodeParamsPDF417(this);
        }

        /// <summary>
        /// The type-wide lock lets only one thread build the collection; it is built for
        /// typeof(CogBarcodeParamsPDF417) whatever the runtime type is.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsPDF417));
            }
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            {
                return getStateFlags();
            }
        }

        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public override event CogChangedEventHandler Changed
        {
            // Instance locks serialize subscribe and unsubscribe; removing the last handler leaves
            // the field null.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandler = (CogChangedEventHandler) Delegate.Combine(this.changedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.changedHandler = (CogChangedEventHandler) Delegate.Remove(this.changedHandler, value);
            }
        }

        [SpecialName]
        protected void raise_Changed(object i1, CogChangedEventArgs i2)
        {
            // Copying to a local keeps a concurrent unsubscribe from causing a call through null.
            CogChangedEventHandler handler = this.changedHandler;
            if (handler != null)
            {
                handler(i1, i2);
            }
        }

        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The normal GCHandle keeps the wrapper alive until the receiver frees it.
                return (IntPtr) GCHandle.Alloc(new CogBarcodeParamsPDF417(impl));
            }
        }
    }
}
