/*
 * Wraps a native verify-parameters object and adds managed change notification on top of it. As in
 * the other wrappers, _com guards against use after disposal and creates the native object lazily,
 * and serialization, cloning and GetImpl all go through it. Subscribers attach to Changed, whose
 * handler list is guarded by a per-instance lock, and raise_Changed invokes them with the caller's
 * sender and arguments. The Sf fields name the bits those arguments carry, and the state flag
 * collection is built once for the type and shared by every instance.
 */
namespace Cognex.VisionPro.TwoDSymbol
{
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Implementation;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    
    [CogDocRemarks("this class is deprecated."), CogDocSummary("Class containing 2D Symbol Verify run parameters."), Obsolete]
    [Serializable]
    public partial class Cog2DSymbolVerify : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// A process-local pointer, hence NonSerialized; the native state is written by
        /// GetObjectData and read back by the deserializing constructor.
        /// </summary>
        [NonSerialized, CogDocNone]
        private unsafe global::ICog2DSymbolVerify_Disp* __com;
        /// <summary>
        /// Set by disposal; after that, _com throws for every member that needs the native object.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        /// <summary>
        /// The single factory that _com uses for all instances when no native object is attached
        /// yet.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        [CogDocNone]
        private static ICogComanagedCreator Creator;

        /// <summary>
        /// Throws once disposed; otherwise returns the attached native object, creating one through
        /// the shared factory on first use.
        /// </summary>
        [CogDocNone]
        internal unsafe global::ICog2DSymbolVerify_Disp* _com()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("Cog2DSymbolVerify");
            }
            
            if (__com == null)
            {
                attachCom ( (global::ICog2DSymbolVerify_Disp*)__factory.CreateInstance() );
            }
            return __com;
        }
        
        /// <summary>
        /// Null until the first call to getStateFlags, then shared by every instance of the type.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MetricsAIMEnabled may have changed.")]
        public static long SfMetricsAIMEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MetricsSupplementalEnabled may have changed.")]
        public static long SfMetricsSupplementalEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MetricsIAQGDotEnabled may have changed.")]
        public static long SfMetricsIAQGDotEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MetricsIAQGDotIncludeShapeInGrades may have changed.")]
        public static long SfMetricsIAQGDotIncludeShapeInGrades;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Symbology may have changed.")]
        public static long SfSymbology;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixRows may have changed.")]
        public static long SfDataMatrixRows;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixColumns may have changed.")]
        public static long SfDataMatrixColumns;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixECCLevel may have changed.")]
        public static long SfDataMatrixECCLevel;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixAIMComplianceEnabled may have changed.")]
        public static long SfDataMatrixAIMComplianceEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by QRCodeGridSize may have changed.")]
        public static long SfQRCodeGridSize;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by QRCodeModel may have changed.")]
        public static long SfQRCodeModel;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
        public static long SfPolarity;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MirrorImageEnabled may have changed.")]
        public static long SfMirrorImageEnabled;
        private static long forceInit;
        /// <summary>
        /// Multicast delegate backing Changed. Each add or remove replaces it rather than mutating
        /// it, so a copy taken by raise_Changed stays valid.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        private CogChangedEventHandler changedHandler;
        
        /// <summary>
        /// Deserialization path. The object starts with no subscribers, because the handler list is
        /// cleared and not read back. Then _com creates a native object, which is passed with info
        /// and context to Module1.qc.
        /// </summary>
        unsafe private Cog2DSymbolVerify(SerializationInfo info, StreamingContext context)
        {
            this.changedHandler = null;
            Module1.qc((global::IUnknown*)this._com(), info, context);
            // Holds this wrapper alive until the native call returns, so the raw pointer from _com
            // stays backed by a live object.
            GC.KeepAlive(this);
        }
        
        [CogDocSummary("Constructs a new instance of this class.")]
        public Cog2DSymbolVerify()
        {
            this.changedHandler = null;
        }

        /// <summary>
        /// Attaches an existing native object through SetImpl, so _com will not create a new one on
        /// first use.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public Cog2DSymbolVerify(IntPtr impl)
        {
            this.changedHandler = null;
            ((IDaltaVanInternal)this).SetImpl(impl);
        }

        /// <summary>
        /// Calls _com, so it throws after disposal and creates the native object if none is
        /// attached yet.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ip = new IntPtr((void*) this._com());
            return ip;
        }

        /// <summary>
        /// Finalization is suppressed first, then the disposing overload runs with true.
        /// </summary>
        void IDisposable.Dispose()
        {
            GC.SuppressFinalize(this);
            this.Dispose(true);
        }
        
        /// <summary>
        /// The explicit interface entry forwards to the protected virtual overload, so derived
        /// classes can extend serialization.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        
        /// <summary>
        /// Writes the native state through Module1.qb before touching the changed flag.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.qb((global::IUnknown*)this._com(), info, context);
            // A context carrying the Persistence bit means the object is being saved, so the
            // changed flag is cleared; contexts without that bit leave the flag untouched.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Routes ICloneable through the protected virtual Clone, so an override in a derived class
        /// is honoured.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Always builds a Cog2DSymbolVerify from this instance; a derived class must override it
        /// to copy as its own type.
        /// </summary>
        [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new Cog2DSymbolVerify(this);
        }
        
        /// <summary>
        /// Synchronized on the type, so concurrent first callers share one collection instead of
        /// each building their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof (Cog2DSymbolVerify));
            }
            return _stateFlags;
        }
        
        /// <summary>
        /// Every instance reports the same type-wide collection.
        /// </summary>
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get { return getStateFlags(); }
        }
        
        /// <summary>
        /// Add and remove each lock this instance. Delegate.Combine and Delegate.Remove return new
        /// delegates, so the field is swapped as a whole under the lock.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public override event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.changedHandler = (CogChangedEventHandler)Delegate.Combine(this.changedHandler, value);
            }
            // Removing a handler that was never added leaves the list unchanged; removing the last
            // one sets the field to null.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.changedHandler = (CogChangedEventHandler)Delegate.Remove(this.changedHandler, value);
            }
        }

        /// <summary>
        /// Invokes the handlers on the caller's thread in the order they were added. It does
        /// nothing when there are no subscribers.
        /// </summary>
        [SpecialName]
        protected void raise_Changed(object i1, CogChangedEventArgs i2)
        {
            // Reads the field once into a local, so a concurrent remove that empties the list
            // between the null check and the call cannot cause a null invocation.
            CogChangedEventHandler eh = this.changedHandler;
            if (eh != null)
            {
                eh(i1, i2);
            }
        }

        /// <summary>
        /// Returns a normal GCHandle to a new wrapper around impl. The handle roots that wrapper
        /// until its receiver frees it.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                GCHandle handle = GCHandle.Alloc(new Cog2DSymbolVerify(impl));
                return (IntPtr) handle;
            }
        }
    }
}
