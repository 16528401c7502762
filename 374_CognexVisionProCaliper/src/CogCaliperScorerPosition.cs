/*
 * Gives the caliper tool a managed wrapper over a native COM position scorer, which scores an edge
 * or edge pair by its absolute position. The native object is created only when EnsureCom first
 * needs it, and GetImpl, serialization and deserialization all rely on that method. Because of
 * this they can create the object as a side effect and throw once the wrapper is disposed. Event
 * subscribers are held in a delegate field updated under a lock, and the per-type state flag
 * collection is built lazily and shared. Disposal funnels into ReleaseResources whether it comes
 * from Dispose or from the finalizer.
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
    /// <summary>Scoring function which uses the absolute position of the candidate 
    /// edge or edge pair.</summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Scoring function which uses the absolute position of the candidate edge or edge pair.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//coclass[@name=\"CogCaliperScorerPosition\"]/CONTENT' />")]
    [Serializable()]
    public partial class CogCaliperScorerPosition : CogObjectBase, IDaltaVanInternal, IDisposable, ICogCaliperScorer, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        #region Common class members
        
        /// <summary>
        /// One factory for the whole type; EnsureCom calls it whenever an instance has no native
        /// object attached yet.
        /// </summary>
        [CogDocNoneAttribute] protected static new Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <summary>
        /// Pointer to this instance's native object. It is excluded from serialization, so after
        /// deserialization it starts null and EnsureCom supplies a new object.
        /// </summary>
        [NonSerialized] [CogDocNoneAttribute] protected unsafe global::ICogCaliperScorerPosition_Disp *comPointer;

        /// <summary>
        /// When true, EnsureCom throws ObjectDisposedException before touching or creating any
        /// native object.
        /// </summary>
        [CogDocNoneAttribute] protected bool __disposed;

        /// <summary>
        /// Static creator hook; CreatorClass is an implementation that turns a native pointer into
        /// a managed wrapper.
        /// </summary>
        [CogDocNoneAttribute] protected new static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Returns the existing pointer, or fills a null one by casting the factory's new instance
        /// and passing it to attachCom, then returns comPointer. A disposed wrapper throws before
        /// any native object is created.
        /// </summary>
        [CogDocNoneAttribute]
        internal virtual unsafe global::ICogCaliperScorerPosition_Disp *EnsureCom()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException(
                    "CogCaliperScorerPosition");
            }
            if (comPointer == null)
            {
                attachCom(
                    (global::ICogCaliperScorerPosition_Disp *)
                    __factory.CreateInstance());
            }
            return comPointer;
        }

        /// <summary>Constructs a new instance of this class.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogCaliperScorerPosition() {}


        /// <summary>Constructs a new instance of this class using com pointer.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogCaliperScorerPosition(IntPtr impl)
        {
            // Adopts the given native object, so EnsureCom will not create another; CreatorClass
            // constructs instances this way.
            SetImpl(impl);
        }

        /// <summary>
        /// Gives internal callers the raw pointer as an IntPtr; calling it can create the native
        /// object, and it throws after disposal.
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
            // Explicit disposal ends in ReleaseResources, the same call the finalizer path makes.
            this.ReleaseResources();
        }
        #endregion Impl Public Properties, Methods, and Events
        #region infrastructure

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Routes the interface call to the virtual overload, so a subclass can take over
            // serialization.
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Module1.lb gets the native object plus the serialization info and context; if no
            // native object exists yet, EnsureCom creates one first.
            global::Module1.lb((global::IUnknown *)this.EnsureCom(), info, context);
            // Only a context that includes the Persistence state resets HasChanged to false, so a
            // save marks the object unchanged and other kinds of serialization do not.
            if (0 != (context.State & StreamingContextStates.Persistence))
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            // Keeps this wrapper reachable until the native call that used its pointer has
            // returned.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A new instance has no pointer yet, so EnsureCom creates a native object, which
        /// Module1.lc then loads from the serialized info.
        /// </summary>
        private unsafe CogCaliperScorerPosition(SerializationInfo info, StreamingContext context)
        {
            global::Module1.lc((global::IUnknown *)this.EnsureCom(), info, context);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Cached by getStateFlags on first use and shared across all instances of this type.
        /// </summary>
        private static StateFlagsCollection _stateFlags;

        private static long forceInit;
        /// <summary>This bit will be set in the EventArgs of a Changed event every time 
        /// the value returned by Enabled may have changed.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = 0x00000001;

        /// <summary>
        /// Private constant holding the same bit as SfGetXYParameters.
        /// </summary>
        private const long Sf0 = 0x00000002;

        /// <summary>This bit will be set in the EventArgs of a Changed event every time 
        /// the value returned by GetXYParameters may have changed.</summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetXYParameters may have changed.")]
        public const long SfGetXYParameters = 0x00000002;
        #endregion infrastructure

        /// <summary>
        /// Creates a managed wrapper around an existing native pointer and hands back a GCHandle to
        /// it as an IntPtr. That handle keeps the wrapper alive until the holder frees it.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                return (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(
                    new CogCaliperScorerPosition(impl));
            }
        }

        #region Impl Public Events

        /// <summary>
        /// Backing delegate for Changed; its add and remove accessors lock the instance, so
        /// concurrent subscribe and unsubscribe calls do not lose updates.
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
        /// Invokes every subscriber with the given sender and event args, and is a no-op when there
        /// are none.
        /// </summary>
        [SpecialName] protected virtual void raise_Changed(System.Object value0, CogChangedEventArgs value1)
        {
            CogChangedEventHandler _this1;
            // The field is copied once into a local, so a concurrent unsubscribe cannot turn it
            // null between the null check and the call.
            _this1 = changedHandler;
            if (_this1 != null)
            {
                _this1(value0, value1);
            }
        }

        #endregion Impl Public Events
        #region Impl State Flags

        /// <summary>
        /// Static and synchronized, so two threads asking at the same time still produce one
        /// collection; afterwards the cached one is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] private static StateFlagsCollection getStateFlags()
        {
            {
                if (_stateFlags == null)
                {
                    _stateFlags = new StateFlagsCollection(typeof(CogCaliperScorerPosition));
                }
                return _stateFlags;
            }
        }

        StateFlagsCollection ICogChangedEvent.StateFlags { get { return CogCaliperScorerPosition.getStateFlags(); } }

        #endregion Impl State Flags
        #region dispose

        /// <summary>
        /// The true branch is the explicit path through _Dispose. The false branch is the finalizer
        /// path: it releases resources directly and calls base.Finalize in finally, so the base
        /// finalizer runs even if the release throws.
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
                // Runs the explicit disposal path, then suppresses finalization so that
                // Dispose(false) does not run for this instance afterwards.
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
                // The copy comes from a constructor that takes another instance of this type.
                return new CogCaliperScorerPosition(this);
            }
        }

        object ICloneable.Clone()
        {
            // Routes ICloneable callers to the virtual Clone, so a subclass override takes effect
            // here.
            return this.Clone();
        }
    }
}
