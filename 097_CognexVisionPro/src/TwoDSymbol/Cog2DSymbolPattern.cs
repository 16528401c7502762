/*
 * Wraps a native ICog2DSymbolPattern_Disp pointer in a managed object. The pointer is created on
 * first use through a factory shared by all instances, and it is refused once the wrapper is
 * disposed. Saving passes the pointer to Module1.qb and restoring passes it to Module1.qd, and
 * GC.KeepAlive holds the wrapper across each native call. Change notification goes through a
 * Changed event guarded by a lock, and the flag collection for the type is built once, on demand.
 * CreatorClass builds a wrapper around an existing pointer and hands it back as a GCHandle.
 */
namespace Cognex.VisionPro.TwoDSymbol
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [CogDocSummary("Class which holds a single 2D symbol pattern used for decoding a symbol within an image. Provides access to the training parameters, a method to train the pattern, results of training the pattern, and a method to execute a find and decode operation."), CogDocRemarks("This class is deprecated. Please use CogIDTool instead"), Obsolete("Please use CogIDTool instead.", false), Serializable]
    public partial class Cog2DSymbolPattern : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, IDeserializationCallback, ICogChangedEvent
    {
        /// <summary>
        /// Shared by every instance; _com() calls its CreateInstance and casts the result whenever
        /// no native object is attached yet.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        /// <summary>
        /// Marked NonSerialized because the native state is written by GetObjectData and read back
        /// by the serialization constructor, not stored as a field value; _com() treats null as no
        /// object attached.
        /// </summary>
        [NonSerialized, CogDocNone]
        private unsafe ICog2DSymbolPattern_Disp* __com;
        /// <summary>
        /// Once true, _com() throws ObjectDisposedException, so GetImpl, GetObjectData and anything
        /// else that reaches the native object fail after disposal.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private static ICogComanagedCreator Creator;
        [CogDocNone]
        private bool __initialized;
        /// <summary>
        /// Shared across all instances and filled in lazily by getStateFlags, so it stays null
        /// until the StateFlags property is first read.
        /// </summary>
        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Symbology may have changed.")]
        public static long SfSymbology;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatingMode may have changed.")]
        public static long SfOperatingMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DecodedStringCodePage may have changed.")]
        public static long SfDecodedStringCodePage;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainImage may have changed.")]
        public static long SfTrainImage;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainRegion may have changed.")]
        public static long SfTrainRegion;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainRegionMode may have changed.")]
        public static long SfTrainRegionMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainTimeoutEnabled may have changed.")]
        public static long SfTrainTimeoutEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainTimeout may have changed.")]
        public static long SfTrainTimeout;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NominalGrid may have changed.")]
        public static long SfNominalGrid;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
        public static long SfPolarity;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MirrorImageEnabled may have changed.")]
        public static long SfMirrorImageEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixRows may have changed.")]
        public static long SfDataMatrixRows;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixColumns may have changed.")]
        public static long SfDataMatrixColumns;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixECCLevel may have changed.")]
        public static long SfDataMatrixECCLevel;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DataMatrixAIMComplianceEnabled may have changed.")]
        public static long SfDataMatrixAIMComplianceEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainFlags may have changed.")]
        public static long SfTrainFlags;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by QRCodeGridSize may have changed.")]
        public static long SfQRCodeGridSize;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by QRCodeModel may have changed.")]
        public static long SfQRCodeModel;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Trained may have changed.")]
        public static long SfTrained;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainResult may have changed.")]
        public static long SfTrainResult;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveEnabled may have changed.")]
        public static long SfPerspectiveEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NonConformantModulesEnabled may have changed.")]
        public static long SfNonConformantModulesEnabled;
        private static long forceInit;

        /// <summary>
        /// Backing delegate for Changed: add and remove replace it with a newly combined delegate
        /// under a lock, and raise_Changed reads it only once.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        private CogChangedEventHandler changedHandler;

        /// <summary>
        /// Returns the native pointer and attaches a new one from the shared factory when none is
        /// present, so the first caller pays the creation cost and later calls return the same
        /// pointer.
        /// </summary>
        [CogDocNone]
        internal unsafe ICog2DSymbolPattern_Disp* _com()
        {
            // Checked before the lazy create, so a disposed wrapper never builds a new native
            // object.
            if (this.__disposed)
            {
                throw new ObjectDisposedException("Cog2DSymbolPattern");
            }
            if (this.__com == null)
            {
                this.attachCom((ICog2DSymbolPattern_Disp*) Cog2DSymbolPattern.__factory.CreateInstance());
            }
            return this.__com;
        }

        /// <summary>
        /// Deserialization constructor: _com() supplies the native object, then Module1.qd receives
        /// that pointer together with the stream data.
        /// </summary>
        private unsafe Cog2DSymbolPattern(SerializationInfo info, StreamingContext context)
        {
            this.changedHandler = null;
            Module1.qd((IUnknown*) this._com(), info, context);
            // Keeps this wrapper reachable until the native call has returned, so the garbage
            // collector cannot finalize it while the raw pointer is still in use.
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public Cog2DSymbolPattern()
        {
            this.changedHandler = null;
        }

        /// <summary>
        /// Passes the given pointer to IDaltaVanInternal.SetImpl; CreatorClass builds its wrappers
        /// through this constructor.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public Cog2DSymbolPattern(IntPtr impl)
        {
            this.changedHandler = null;
            ((IDaltaVanInternal) this).SetImpl(impl);
        }

        /// <summary>
        /// Goes through _com(), so reading the pointer may create the native object, and it throws
        /// once the wrapper is disposed.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ptr = new IntPtr(this._com());
            return ptr;
        }

        /// <summary>
        /// Finalization is suppressed before Dispose(true), so cleanup runs here and is not
        /// repeated by the finalizer.
        /// </summary>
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
        /// Hands the native pointer to Module1.qb together with the stream, then KeepAlive holds
        /// the wrapper until that call is done.
        /// </summary>
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.qb((IUnknown*) this._com(), info, context);
            // Only a Persistence context clears HasChanged; for example, saving to a file marks
            // the object unchanged, while a context without that bit leaves the flag as it was.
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
            // Passes this instance to a constructor that takes a Cog2DSymbolPattern;
            // ICloneable.Clone forwards here so that a derived override is the one that runs.
            return new Cog2DSymbolPattern(this);
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads reading StateFlags for
        /// the first time cannot both see null and build two collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(Cog2DSymbolPattern));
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
            // Synchronized on an instance accessor locks on this object, so concurrent subscribers
            // cannot lose each other's handlers during Combine.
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
        protected void raise_Changed(object sender, CogChangedEventArgs e)
        {
            // Copying to a local means a Remove that runs between the null check and the call
            // cannot leave a null delegate to invoke.
            CogChangedEventHandler handler = this.changedHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Suppresses finalization first so the garbage collector will not run it again, then
        /// invokes Finalize by reflection; Invoke dispatches virtually, so the most-derived
        /// override runs.
        /// </summary>
        private void Destroy()
        {
            GC.SuppressFinalize(this);
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }

        /// <summary>
        /// Implements ICogComanagedCreator by wrapping an existing native pointer in a new
        /// Cog2DSymbolPattern.
        /// </summary>
        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // A normal GCHandle roots the new wrapper, so it cannot be collected until whoever
                // receives the IntPtr frees the handle.
                return (IntPtr) GCHandle.Alloc(new Cog2DSymbolPattern(impl));
            }
        }
    }
}
