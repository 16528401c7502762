namespace Cognex.VisionPro.CalibFix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;

    /// <summary>
    /// The CogFixture object defines a fixtured coordinate space and
    /// allows users to attach this space to an image.
    /// </summary>
    /// <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogFixture"]/CONTENT' />
    [Serializable]
    public partial class CogFixture : CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        private CogChangedEventHandler registeredChanged;

        /// <exclude />
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            // Capture the handlers for thread safety.
            CogChangedEventHandler registered = registeredChanged;
            // Check if anyone is listening.
            if (registered != null)
                registered(value0, value1);
        }

        /// <summary>
        /// Occurs when one or more parts of the object's state may have changed.
        /// </summary>
        public virtual event CogChangedEventHandler Changed
        {
            // Synchronized locks the instance, so a concurrent add and remove cannot lose a
            // handler. Combine and Remove build new delegates, so the copy taken in raise_Changed
            // stays fixed; a handler removed after that copy may still be called once. Removing a
            // handler that was never added leaves the list unchanged.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                registeredChanged = (CogChangedEventHandler)System.Delegate.Combine(registeredChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                registeredChanged = (CogChangedEventHandler)System.Delegate.Remove(registeredChanged, value);
            }
        }

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by FixturedSpaceName may have changed.
        /// </summary>
        public const long SfFixturedSpaceName = 0X1;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by UnfixturedFromFixturedTransform may have changed.
        /// </summary>
        public const long SfUnfixturedFromFixturedTransform = 0X2;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceToOutput may have changed.
        /// </summary>
        public const long SfSpaceToOutput = 0X4;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by FixturedSpaceNameDuplicateHandling may have changed.
        /// </summary>
        public const long SfFixturedSpaceNameDuplicateHandling = 0X8;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Action may have changed.
        /// </summary>
        public const long SfAction = 0X10;

        /// <summary>
        /// Equals SfFixturedSpaceName. The flags are single bits that combine in one event, e.g.
        /// SfFixturedSpaceName | SfAction = 0x11.
        /// </summary>
        private const long Sf0 = 0X1;

        #region Serialization

        private static StateFlagsCollection _stateFlags;

        #endregion Serialization

        /// <exclude />
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <exclude />
        [NonSerialized]
        protected unsafe global::ICogFixture_Disp* __com;

        /// <exclude />
        protected Boolean __disposed;

        /// <exclude />
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Throws once the object is disposed. Otherwise it creates the native object on first use,
        /// so the default constructor allocates nothing native.
        /// </summary>
        internal virtual unsafe global::ICogFixture_Disp* GetComPointer()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("CogFixture");
            }
            if (__com == null)
            {
                attachCom((global::ICogFixture_Disp*) __factory.CreateInstance());
            }
            return __com;
        }
        #region Serialization

        /// <summary>
        /// __com is not serialized, so GetComPointer creates a new native object here and the
        /// stored state is loaded into it.
        /// </summary>
        private unsafe CogFixture(SerializationInfo info, StreamingContext context)
        {
            Module1.js((global::IUnknown*) GetComPointer(), info, context);
            // Keeps this object reachable until the raw pointer is no longer in use, so
            // finalization cannot release the native object during the call.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// On a static method, Synchronized locks the type, so concurrent first calls build only
        /// one collection, which all instances then share.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogFixture));
            return _stateFlags;
        }

        #endregion Serialization

        #region Disposal

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        private void _Dispose()
        {
            _Finalize();
        }

        /// <exclude />
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean disposing)
        {
            // Both branches release native state through _Finalize.
            if (disposing)
            {
                try { _Dispose(); } finally { }
            }
            else
            {
                _Finalize();
            }
        }

        /// <exclude />
        public sealed override void Dispose()
        {
            // Finalization is suppressed after disposal so native state is not released a second
            // time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Disposal

        /// <exclude />
        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get { return CogFixture.getStateFlags(); }
        }

        /// <exclude />
        static long forceInit = Convert.ToInt64(
            CogSerializationSentry.CheckAndInstall(typeof(CogFixture))
            );

        /// <exclude />
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone
        /// should override this method; other clients who wish to clone this instance should call
        /// ICloneable.Clone.  See also CogSerializer.DeepCopyObject
        /// </summary>
        protected virtual object Clone()
        {
            return new CogFixture(this);
        }

        #region Serialization

        /// <exclude />
        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(info, context);
        }

        /// <exclude />
        protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Module1.jr((global::IUnknown*) GetComPointer(), info, context);
            // Only a persistence stream clears HasChanged, which marks the object as saved. Other
            // contexts leave the flag as it was.
            if ((context.State & StreamingContextStates.Persistence) != 0)
            {
                ((ICogHasChanged) this).HasChanged = false;
            }
            GC.KeepAlive(this);
        }

        #endregion Serialization

        #region Comanaged class internals

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        public CogFixture()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        public CogFixture(IntPtr impl)
        {
            // Adopts the given native object instead of creating one lazily on first use.
            SetImpl(impl);
        }

        /// <exclude />
        unsafe IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            return new IntPtr(GetComPointer());
        }

        /// <exclude />
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // Wraps an existing native object. The GCHandle keeps the wrapper reachable until
                // the receiver of the IntPtr frees it.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogFixture(impl));
            }
        }
        #endregion Comanaged class internals
    }
}
