/*
 * Wraps a native COM contrast scorer for the caliper tool in a managed class, and creates the
 * native object lazily the first time EnsureCom runs. GetImpl, GetObjectData and the deserializing
 * constructor all go through EnsureCom, so any of them can create the native object, and all of
 * them throw once the instance is disposed. Changed subscribers are kept in a delegate field that
 * is updated under a lock and invoked by raise_Changed. The state flag collection is built once
 * for the type and shared by every instance. Both the explicit and the finalizer disposal paths
 * end in ReleaseResources.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>Scoring function which scores the contrast of a candidate edge.</summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Scoring function which scores the contrast of a candidate edge.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//coclass[@name=\"CogCaliperScorerContrast\"]/CONTENT' />")]
    [Serializable()]
    public partial class CogCaliperScorerContrast : CogObjectBase, IDaltaVanInternal, IDisposable, ICogCaliperScorer, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        #region Common class members
        
        /// <summary>
        /// Static factory that EnsureCom calls to build a native object when an instance has none
        /// attached; every instance of this type uses the same one.
        /// </summary>
        [CogDocNoneAttribute] protected static new Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <summary>
        /// Raw native interface pointer for this instance. It is marked NonSerialized because a
        /// pointer means nothing in a stream, so a deserialized instance starts with null here and
        /// gets a fresh object through EnsureCom.
        /// </summary>
        [NonSerialized] [CogDocNoneAttribute] protected unsafe global::ICogCaliperScorerContrast_Disp *comPointer;

        /// <summary>
        /// EnsureCom checks this first; while it is true, every call that needs the native object
        /// throws ObjectDisposedException.
        /// </summary>
        [CogDocNoneAttribute] protected bool __disposed;

        /// <summary>
        /// Static creator hook; CreatorClass below is an implementation that wraps an existing
        /// native pointer in a new managed instance.
        /// </summary>
        [CogDocNoneAttribute] protected new static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// The disposed check comes before the null check, so a disposed wrapper never gets a new
        /// native object. When comPointer is null, the factory result is cast and handed to
        /// attachCom, and the method then returns comPointer as it stands after that call.
        /// </summary>
        [CogDocNoneAttribute]
        internal virtual unsafe global::ICogCaliperScorerContrast_Disp *EnsureCom()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException(
                    "CogCaliperScorerContrast");
            }
            if (comPointer == null)
            {
                attachCom(
                    (global::ICogCaliperScorerContrast_Disp *)
                    __factory.CreateInstance());
            }
            return comPointer;
        }

        /// <summary>Constructs a new instance of this class.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCaliperScorerContrast() {}


        /// <summary>Constructs a new instance of this class using com pointer.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCaliperScorerContrast(IntPtr impl)
        {
            // Attaches an existing native object instead of leaving EnsureCom to create one later;
            // CreatorClass uses this path.
            SetImpl(impl);
        }

        /// <summary>
        /// Returns the native pointer as an IntPtr. Because it goes through EnsureCom, it may
        /// create the native object first, and it throws after disposal.
        /// </summary>
        [CogDocNoneAttribute] unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            IntPtr tmp = new IntPtr((void *)this.EnsureCom());
            return tmp;
        }

        #endregion Common class members
        #region Impl Public Properties, Methods, and Events

        /// <summary>Releases all resources used by this object.  Do not attempt to access an object after
        /// it has been disposed.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void _Dispose()
        {
            // The explicit Dispose(true) path ends here in the same ReleaseResources call that the
            // finalizer path makes.
            this.ReleaseResources();
        }
        #endregion Impl Public Properties, Methods, and Events
        #region infrastructure

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Forwards to the virtual overload so that subclasses can change serialization.
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Module1.lb receives the native object together with the serialization info and
            // context; EnsureCom may create that object here if none exists yet.
            global::Module1.lb((global::IUnknown *)this.EnsureCom(), info, context);
            // HasChanged is cleared only when the context includes the Persistence state, so
            // saving to persistent storage marks the object clean, while other states leave the
            // flag unchanged.
            if (0 != (context.State & StreamingContextStates.Persistence))
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Keeps this wrapper reachable until the native call that used its pointer has
            // returned.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// comPointer is null in a new instance, so EnsureCom builds a fresh native object, and
        /// Module1.lc then receives it with the stored data.
        /// </summary>
        private unsafe CogCaliperScorerContrast(SerializationInfo info, StreamingContext context)
        {
            global::Module1.lc((global::IUnknown *)this.EnsureCom(), info, context);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Built on first request by getStateFlags and shared by all instances of this type.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        private static long forceInit;
        /// <summary>This bit will be set in the EventArgs of a Changed event every time 
        /// the value returned by Enabled may have changed.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = 0x00000001;

        /// <summary>
        /// Private constant with the same bit value as SfGetXYParameters.
        /// </summary>
        private const long Sf0 = 0x00000002;

        /// <summary>This bit will be set in the EventArgs of a Changed event every time 
        /// the value returned by GetXYParameters may have changed.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetXYParameters may have changed.")]
        public const long SfGetXYParameters = 0x00000002;
        #endregion infrastructure

        /// <summary>
        /// Wraps an existing native pointer in a new managed instance and returns a GCHandle to it
        /// as an IntPtr. The handle keeps that instance alive until the holder frees it.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(
                    new CogCaliperScorerContrast(impl));
            }
        }

        #region Impl Public Events

        /// <summary>
        /// Backing delegate for Changed. The add and remove accessors are synchronized on the
        /// instance, so concurrent subscriptions do not lose updates.
        /// </summary>
        private CogChangedEventHandler changedHandler;

        /// <summary>Occurs when one or more parts of the object's state may have changed.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        virtual public event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add { changedHandler = (CogChangedEventHandler) Delegate.Combine(changedHandler, value); }
            [MethodImpl(MethodImplOptions.Synchronized)] remove { changedHandler = (CogChangedEventHandler) Delegate.Remove(changedHandler, value); }
        }

        /// <summary>
        /// Calls every subscriber with the given sender and arguments; if there are none, it does
        /// nothing.
        /// </summary>
        [SpecialName] protected virtual void raise_Changed(System.Object value0, CogChangedEventArgs value1)
        {
            CogChangedEventHandler _this1;
            // Reading the field once into a local means a concurrent removal cannot make it null
            // between the check and the call.
            _this1 = changedHandler;
            if (_this1 != null)
            {
                _this1(value0, value1);
            }
        }

        #endregion Impl Public Events
        #region Impl State Flags

        /// <summary>
        /// Static and synchronized, so concurrent first calls build only one collection; later
        /// calls return the cached one.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] private static StateFlagsCollection getStateFlags()
        {
            {
                if (_stateFlags == null)
                {
                    _stateFlags = new StateFlagsCollection(typeof(CogCaliperScorerContrast));
                }
                return _stateFlags;
            }
        }

        StateFlagsCollection ICogChangedEvent.StateFlags { get { return CogCaliperScorerContrast.getStateFlags(); } }

        #endregion Impl State Flags
        #region dispose

        /// <summary>
        /// With true, the explicit path runs _Dispose. With false, the finalizer path calls
        /// ReleaseResources directly, and base.Finalize sits in finally so it still runs if the
        /// release throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A1)
        {
            {
                if (A1)
                {
                    
                    {
                        _Dispose();
                    }
                }
                else
                {
                    try
                    {
                        ReleaseResources();
                    }
                    finally
                    {
                        base.Finalize();
                    }
                }
            }
        }

        #endregion dispose

        public sealed override void Dispose()
        {
            {
                // Runs the explicit path, then suppresses finalization so that Dispose(false) does
                // not run later for this instance.
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>Returns a deep copy of this class instance.  Derived classes that implement 
        /// Clone should override this method; other clients who wish to clone this instance
        /// should call ICloneable.Clone.
        /// See also <see cref="CogSerializer.DeepCopyObject"/>
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        virtual protected object Clone()
        {
            {
                // The copy is built by a constructor that takes an existing instance of this type.
                return new CogCaliperScorerContrast(this);
            }
        }

        object ICloneable.Clone()
        {
            // Forwards to the virtual Clone, so a subclass override is what ICloneable callers
            // get.
            return this.Clone();
        }
    }
}
