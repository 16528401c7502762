/*
 * Wraps a native COM object that holds barcode run parameters behind a managed class, and creates
 * that native object lazily the first time GetCom is called. Every member that reaches the native
 * side goes through GetCom: the serialization constructor, GetObjectData and GetImpl. So a fresh
 * wrapper gets its native object on demand, and a disposed one throws ObjectDisposedException.
 * Change notification uses the public static Sf bit fields, a StateFlagsCollection built once for
 * the type, and a delegate field that raise_Changed invokes. CreatorClass lets callers that hold
 * only a native pointer get a managed wrapper back as a GCHandle.
 */
namespace Cognex.VisionPro.Barcode
{
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [Serializable, CogDocSummary("Class containing Barcode run parameters."), Obsolete("Please use CogIDTool instead.", false), CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
    public partial class CogBarcode : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// Shared by all instances; GetCom calls it to make a new native object whenever none is
        /// attached yet.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        /// <summary>
        /// The raw pointer is never written out by serialization; GetObjectData passes the native
        /// object to Module1.sv instead, and the serialization constructor rebuilds state through
        /// Module1.sw.
        /// </summary>
        [CogDocNone, NonSerialized]
        private unsafe ICogBarcode_Disp* __com;
        /// <summary>
        /// While this is true, GetCom throws, so every member that goes through GetCom fails after
        /// disposal.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private static ICogComanagedCreator Creator;
        /// <summary>
        /// Null until getStateFlags first runs, then reused by every instance.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
        public static long SfRegionMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
        public static long SfPolarity;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Mirrored may have changed.")]
        public static long SfMirrored;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumToFind may have changed.")]
        public static long SfNumToFind;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GradingMode may have changed.")]
        public static long SfGradingMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.")]
        public static long SfTimeoutEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.")]
        public static long SfTimeout;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by I2Of5 may have changed.")]
        public static long SfI2Of5;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Code39 may have changed.")]
        public static long SfCode39;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Code128 may have changed.")]
        public static long SfCode128;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UpcEan may have changed.")]
        public static long SfUpcEan;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FourState may have changed.")]
        public static long SfFourState;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Postnet may have changed.")]
        public static long SfPostnet;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Planet may have changed.")]
        public static long SfPlanet;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RSS may have changed.")]
        public static long SfRSS;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Code93 may have changed.")]
        public static long SfCode93;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Codabar may have changed.")]
        public static long SfCodabar;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PostalOmniDirectional may have changed.")]
        public static long SfPostalOmniDirectional;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Pharmacode may have changed.")]
        public static long SfPharmacode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PDF417 may have changed.")]
        public static long SfPDF417;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DecodedStringCodePage may havechanged.")]
        public static long SfDecodedStringCodePage;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ProcessingMode may have changed.")]
        public static long SfProcessingMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AllowIdenticalSymbols  may have changed.")]
        public static long SfAllowIdenticalSymbols;
        private static long forceInit;
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        private CogChangedEventHandler changedHandler;

        /// <summary>
        /// The disposed check runs before the null check, so a disposed wrapper never silently gets
        /// a new native object attached.
        /// </summary>
        [CogDocNone]
        internal unsafe ICogBarcode_Disp* GetCom()
        {
            if (this.__disposed)
            {
                throw new ObjectDisposedException("CogBarcode");
            }
            if (this.__com == null)
            {
                this.attachCom((ICogBarcode_Disp*) __factory.CreateInstance());
            }
            return this.__com;
        }

        /// <summary>
        /// GetCom runs first and creates an empty native object, which Module1.sw then fills from
        /// info. GC.KeepAlive keeps this instance reachable until that native call has returned.
        /// </summary>
        private unsafe CogBarcode(SerializationInfo info, StreamingContext context)
        {
            this.changedHandler = null;
            Module1.sw((IUnknown*) this.GetCom(), info, context);
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogBarcode()
        {
            // No native object is made here; the first call to GetCom creates it.
            this.changedHandler = null;
        }

        /// <summary>
        /// Attaches an existing native pointer through SetImpl, so a later GetCom returns that
        /// object instead of making a new one.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogBarcode(IntPtr impl)
        {
            this.changedHandler = null;
            ((IDaltaVanInternal) this).SetImpl(impl);
        }

        /// <summary>
        /// Calling this on a wrapper with nothing attached forces a native object to be created
        /// before its address is returned.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ptr = new IntPtr((void*) this.GetCom());
            return ptr;
        }

        void IDisposable.Dispose()
        {
            // Finalization is suppressed before Dispose(true) runs, so the finalizer does not run
            // later even if Dispose(true) throws.
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Only a Persistence context clears HasChanged, so saving to storage marks the object
        /// unchanged while other contexts, such as cloning, leave the flag as it was.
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

        /// <summary>
        /// ICloneable.Clone forwards here, so an override in a derived class is what callers of the
        /// interface get.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogBarcode(this);
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads cannot both build the
        /// collection; it is keyed on typeof(CogBarcode), not the runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogBarcode));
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

        /// <summary>
        /// The accessors lock the instance, so concurrent subscribes are not lost. Removing a
        /// handler that was never added leaves the list as it is, and removing the last one sets
        /// the field to null.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public override event CogChangedEventHandler Changed
        {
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

        /// <summary>
        /// The handler is read into a local first, so an unsubscribe on another thread between the
        /// null check and the call cannot lead to a call through null.
        /// </summary>
        [SpecialName]
        protected void raise_Changed(object i1, CogChangedEventArgs i2)
        {
            CogChangedEventHandler handler = this.changedHandler;
            if (handler != null)
            {
                handler(i1, i2);
            }
        }

        /// <summary>
        /// GCHandle.Alloc makes a normal handle, so the new wrapper stays alive until whoever
        /// receives the IntPtr frees that handle.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (IntPtr) GCHandle.Alloc(new CogBarcode(impl));
            }
        }
    }
}
