/*
 * Wraps a native ICog2DSymbolRunParams_Disp pointer, which is created on first use through a
 * factory shared by every instance. Once the wrapper is disposed, _com() refuses access to the
 * pointer. Serialization writes through Module1.qb and restores through Module1.qc, and
 * GC.KeepAlive pins the wrapper across each native call. The Changed event is guarded by a lock,
 * and a single flag collection for the type is built lazily. CreatorClass wraps an existing
 * pointer and returns the new wrapper as a GCHandle.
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
    using System.Threading;

    [CogDocSummary("The object that stores parameters for 2D symbol decoding. It specifies necessary parameters for <see cref=\"M:Cognex.VisionPro.TwoDSymbol.Cog2DSymbolPattern.Execute(Cognex.VisionPro.CogImage8Grey,Cognex.VisionPro.ICogRegion,Cognex.VisionPro.TwoDSymbol.Cog2DSymbolRunParams)\"/> to successfully find and decode a symbol."), CogDocRemarks("this class is deprecated. Please use CogIDTool instead"), Obsolete("Please use CogIDTool instead.", false), Serializable]
    public partial class Cog2DSymbolRunParams : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// Shared by all instances; _com() calls it only when no native object is attached.
        /// </summary>
        [CogDocNone]
        private static ccComFactory __factory;
        /// <summary>
        /// Not serialized as a field; the native state travels through GetObjectData and the
        /// serialization constructor instead.
        /// </summary>
        [NonSerialized, CogDocNone]
        private unsafe ICog2DSymbolRunParams_Disp* __com;
        /// <summary>
        /// Set by disposal; after that, _com() throws rather than creating a replacement object.
        /// </summary>
        [CogDocNone]
        private bool __disposed;
        [CogDocNone]
        private static ICogComanagedCreator Creator;
        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 1L;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TrainAndDecodeEnabled may have changed.")]
        public static long SfTrainAndDecodeEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SearchRegionMode may have changed.")]
        public static long SfSearchRegionMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.")]
        public static long SfTimeoutEnabled;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.")]
        public static long SfTimeout;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PerspectiveMode may have changed.")]
        public static long SfPerspectiveMode;
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NonConformantModulesMode may have changed.")]
        public static long SfNonConformantModulesMode;
        private static long forceInit;

        /// <summary>
        /// Backing delegate for Changed; it is replaced, not mutated, on each add or remove.
        /// </summary>
        [CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        private CogChangedEventHandler changedHandler;

        /// <summary>
        /// Returns the attached pointer, or creates and attaches one from the shared factory on
        /// first use, so later calls return the same pointer.
        /// </summary>
        [CogDocNone]
        internal unsafe ICog2DSymbolRunParams_Disp* _com()
        {
            if (this.__disposed)
            {
                throw new ObjectDisposedException("Cog2DSymbolRunParams");
            }
            if (this.__com == null)
            {
                this.attachCom((ICog2DSymbolRunParams_Disp*) Cog2DSymbolRunParams.__factory.CreateInstance());
            }
            return this.__com;
        }

        /// <summary>
        /// Deserialization constructor: _com() provides the native object and Module1.qc receives
        /// it along with the stream data.
        /// </summary>
        private unsafe Cog2DSymbolRunParams(SerializationInfo info, StreamingContext context)
        {
            this.changedHandler = null;
            Module1.qc((IUnknown*) this._com(), info, context);
            // Holds the wrapper alive until the native call returns, so it cannot be finalized
            // while the raw pointer is in use.
            GC.KeepAlive(this);
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public Cog2DSymbolRunParams()
        {
            this.changedHandler = null;
        }

        /// <summary>
        /// Hands the pointer to IDaltaVanInternal.SetImpl; CreatorClass uses this constructor.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public Cog2DSymbolRunParams(IntPtr impl)
        {
            this.changedHandler = null;
            ((IDaltaVanInternal) this).SetImpl(impl);
        }

        /// <summary>
        /// Reads the pointer through _com(), which may create the native object and throws after
        /// disposal.
        /// </summary>
        [CogDocNone]
        unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr ptr = new IntPtr(this._com());
            return ptr;
        }

        /// <summary>
        /// Suppressing finalization first means cleanup done by Dispose(true) is not repeated by a
        /// finalizer.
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

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.qb((IUnknown*) this._com(), info, context);
            // Only the Persistence bit resets HasChanged, so saving to storage marks the object
            // clean and other contexts leave the flag alone.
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
            // Hands this instance to a constructor taking a Cog2DSymbolRunParams; ICloneable.Clone
            // routes here so that derived overrides apply.
            return new Cog2DSymbolRunParams(this);
        }

        /// <summary>
        /// Locks on the type, so the first concurrent callers create only one collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
            {
                _stateFlags = new StateFlagsCollection(typeof(Cog2DSymbolRunParams));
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
            // Instance-level lock, so simultaneous subscriptions cannot overwrite each other's
            // Combine result.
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
            // A local copy guards against a Remove between the null check and the call.
            CogChangedEventHandler handler = this.changedHandler;
            if (handler != null)
            {
                handler(i1, i2);
            }
        }

        /// <summary>
        /// Suppresses finalization, then runs Finalize through reflection; the virtual dispatch of
        /// Invoke reaches the most-derived override.
        /// </summary>
        private void Destroy()
        {
            GC.SuppressFinalize(this);
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        }

        [CogDocNone]
        private class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle keeps the new wrapper rooted until the receiver of the IntPtr frees
                // it.
                return (IntPtr) GCHandle.Alloc(new Cog2DSymbolRunParams(impl));
            }
        }
    }
}
