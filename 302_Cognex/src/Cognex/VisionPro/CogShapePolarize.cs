/*
 * Wraps a native shape polarization object in a managed class. The native pointer, comHandle, is
 * created on first use by GetOrCreateCom through the shared static factory. GetImpl, serialization
 * and deserialization all reach the native object through that method, so they throw
 * ObjectDisposedException once __disposed is true. The Changed event's args carry a bit mask built
 * from the Sf constants, and StateFlags returns one lazily built flag collection shared by the
 * whole type. CreatorClass lets callers holding an existing native pointer get a managed wrapper
 * for it, returned as a GCHandle.
 */
namespace Cognex.VisionPro
{
    using System.Drawing.Design;
    using System;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;

    [CogDocRemarks(@"<include file='CognexCore.merged.xml' path='//interface[@name=""ICogShapePolarize""]/CONTENT' />")]
    [Implementation.Internal.CogDocSummary("The shape polarization operator is used to determine polarity information along a shape based on image data.  Polarity information indicates which side of the shape boundary is dark and which side is light.")]
    [Serializable]
    public partial class CogShapePolarize : CogObjectBase, Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        /// <summary>
        /// Shared by every instance; GetOrCreateCom calls its CreateInstance to make a fresh native
        /// object whenever this instance has no pointer yet.
        /// </summary>
        [Implementation.Internal.CogDocNone()]
        protected static Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// A process-local address cannot be restored elsewhere, so it is NonSerialized and the
        /// object's state travels through GetObjectData instead.
        /// </summary>
        [Implementation.Internal.CogDocNone()]
        [NonSerialized()]
        protected unsafe global::ICogShapePolarize_Disp* comHandle;

        /// <summary>
        /// GetOrCreateCom checks this first, so once it is true every path that needs the native
        /// object throws instead of creating a new one.
        /// </summary>
        [Implementation.Internal.CogDocNone()]
        protected bool __disposed;

        [Implementation.Internal.CogDocNone()]
        protected static Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Each Sf constant is one distinct bit, so several can be OR-ed into one Changed mask; a
        /// change to ProbeResolution and ContrastThreshold gives 0x1 | 0x4 = 0x5, and a handler
        /// tests one with (mask &amp; SfContrastThreshold) != 0.
        /// </summary>
        [Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ProbeResolution may have changed.")]
        public const long SfProbeResolution = 0x1L;
        [Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ProbeOffsetInPixels may have changed.")]
        public const long SfProbeOffsetInPixels = 0x2L;
        [Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ContrastThreshold may have changed.")]
        public const long SfContrastThreshold = 0x4L;
        [Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MaintainShapeIntegrity may have changed.")]
        public const long SfMaintainShapeIntegrity = 0x8L;
        [Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MinPolarityPerimeter may have changed.")]
        public const long SfMinPolarityPerimeter = 0x10L;
        [Implementation.Internal.CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CombineMode may have changed.")]
        public const long SfCombineMode = 0x20L;

        [Implementation.Internal.CogDocNone()]
        internal virtual unsafe global::ICogShapePolarize_Disp* GetOrCreateCom()
        {
            // The disposed check comes before lazy creation, so a disposed wrapper never allocates
            // a new native object.
            if (__disposed)
                {
                throw new System.ObjectDisposedException("CogShapePolarize");
                }
            if (comHandle == null)
                {
                // Lazy creation: the factory result is passed to attachCom, and the method then
                // returns whatever comHandle holds.
                attachCom((global::ICogShapePolarize_Disp*)__factory.CreateInstance());
                }
            return comHandle;
        }



        private static StateFlagsCollection _stateFlags;

        private const long Sf0 = 1L;

        private static long forceInit;

        private CogChangedEventHandler changedHandlers;

        private unsafe CogShapePolarize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Deserialization creates a new native object first, then hands it with info and
            // context to Module1.bdq.
            Module1.bdq((global::IUnknown*)GetOrCreateCom(), info, context);
            // Keeps this wrapper reachable until the native call has returned, so the garbage
            // collector cannot reclaim it while the raw pointer taken from it is still in use.
            GC.KeepAlive(this);
        }

        [Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogShapePolarize()
        {
        }

        [Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogShapePolarize(IntPtr impl)
        {
            // Wraps an existing native pointer instead of creating one; CreatorClass builds
            // wrappers through this constructor.
            SetImpl(impl);
        }

        [Implementation.Internal.CogDocNone()]
        unsafe IntPtr Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // Goes through GetOrCreateCom, so asking for the pointer creates the native object
            // when there is none and throws after disposal.
            var ptr = new System.IntPtr((void*)GetOrCreateCom());
            return ptr;
        }

        [Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        void Cognex_VisionPro_Implementation_ICogDisposable_Dispose()
        {
            // Both dispose paths end in the same routine; this explicit entry simply forwards to
            // the variant that does not lock against finalization.
            Cognex_VisionPro_Implementation_ICogDisposable_Dispose_WithoutLockingAgainstFinalization();
        }

        void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
        {
            // GetOrCreateCom runs before Module1.bdp receives info, so even a fresh instance has a
            // native object to write from.
            Module1.bdp((global::IUnknown*)GetOrCreateCom(), info, context);
            // Only a context with the Persistence bit, such as saving to a file, clears HasChanged
            // after the write; other contexts like cloning or remoting leave the flag unchanged.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged)this).HasChanged = false;
            }
            GC.KeepAlive(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        [Implementation.Internal.CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new CogShapePolarize(this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        static StateFlagsCollection getStateFlags()
        {
            // Built on first request and then shared; Synchronized on a static method locks on the
            // type, so two threads cannot both build it.
            if (_stateFlags is null)
            {
                _stateFlags = new StateFlagsCollection(typeof(CogShapePolarize));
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

        [Implementation.Internal.CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
            {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
                {
                // Synchronized accessors lock on this instance, so concurrent add and remove calls
                // cannot lose a handler while the multicast delegate is rebuilt.
                changedHandlers = (CogChangedEventHandler)Delegate.Combine(changedHandlers, value);
                }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
                {
                changedHandlers = (CogChangedEventHandler)Delegate.Remove(changedHandlers, value);
                }
            }

        [System.Runtime.CompilerServices.SpecialName()]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // The field is read once into a local, so a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            var d = changedHandlers;
            if (d != null)
                {
                d(value0, value1);
                }
        }

        // IDISPOSABLE ---------------------------------------------------------------

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([param: MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Under the usual pattern disposing is true from Dispose() and false from a finalizer;
            // both branches reach the same unlocked dispose routine.
            if (disposing)
                {
                Cognex_VisionPro_Implementation_ICogDisposable_Dispose();
                }
            else
                {
                Cognex_VisionPro_Implementation_ICogDisposable_Dispose_WithoutLockingAgainstFinalization();
                }
        }

        public override sealed void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed after explicit disposal so the cleanup does not run a
            // second time.
            GC.SuppressFinalize(this);
        }


        [Implementation.Internal.CogDocNone()]
        protected class CreatorClass
             : Implementation.Internal.ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The GCHandle keeps the new wrapper alive until it is freed, so whoever receives
                // this IntPtr is responsible for freeing it.
                return (IntPtr)GCHandle.Alloc(new CogShapePolarize(impl));
            }
        }
    }
}
