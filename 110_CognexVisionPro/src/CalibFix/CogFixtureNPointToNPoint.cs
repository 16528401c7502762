namespace Cognex.VisionPro.CalibFix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;

    /// <summary>
    /// The CogFixtureNPointToNPoint object defines a fixtured
    /// coordinate space using N pairs of points and allows
    /// users to attach this space to an image.
    /// </summary>
    /// <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogFixtureNPointToNPoint"]/CONTENT' />
    [Serializable]
    public partial class CogFixtureNPointToNPoint : CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
    {
        private CogChangedEventHandler registeredChanged;

        /// <summary>
        /// Internal use only
        /// </summary>
        override protected PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Adds per-point descriptors after the base properties so that property browsers can
            // show each point's coordinates by index.
            System.Collections.ArrayList base_Property = new System.Collections.ArrayList(base.GetProperties(attributes));
            Type t = typeof(CogFixtureNPointToNPoint);
            // Adds four descriptors for each index 0 to NumPoints-1. For example, NumPoints 3 adds
            // 12 entries; a NumPoints of 0 or less adds none.
            for (int i=0; i<this.NumPoints; ++i)
            {
                // A new array per index keeps the descriptors of different points from sharing one
                // argument array. Within a point, the same array serves both the getter and the
                // setter.
                object[] param = new object[1];
                param[0] = i;
                // Every point uses the same four names; only the index argument tells the entries
                // apart.
                base_Property.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("UnfixturedPointX", t.GetMethod("GetUnfixturedPointX"), param, t.GetMethod("SetUnfixturedPointX"), param, t));
                base_Property.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("UnfixturedPointY", t.GetMethod("GetUnfixturedPointY"), param, t.GetMethod("SetUnfixturedPointY"), param, t));
                base_Property.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("RawFixturedPointX", t.GetMethod("GetRawFixturedPointX"), param, t.GetMethod("SetRawFixturedPointX"), param, t));
                base_Property.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor("RawFixturedPointY", t.GetMethod("GetRawFixturedPointY"), param, t.GetMethod("SetRawFixturedPointY"), param, t));
            }
            // The list mixes base and added descriptors and is converted to a typed array, because
            // the collection constructor takes PropertyDescriptor[].
            return new PropertyDescriptorCollection((PropertyDescriptor[])(base_Property).ToArray(typeof(PropertyDescriptor)));
        }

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
            // stays fixed; a handler removed after that copy may still be called once.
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
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.
        /// </summary>
        public const long SfNumPoints = 1L << 0;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GetUnfixturedPointX may have changed.
        /// </summary>
        public const long SfGetUnfixturedPointX = 1L << 1;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GetUnfixturedPointY may have changed.
        /// </summary>
        public const long SfGetUnfixturedPointY = 1L << 2;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GetRawFixturedPointX may have changed.
        /// </summary>
        public const long SfGetRawFixturedPointX = 1L << 3;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by GetRawFixturedPointY may have changed.
        /// </summary>
        public const long SfGetRawFixturedPointY = 1L << 4;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by DOFsToCompute may have changed.
        /// </summary>
        public const long SfDOFsToCompute = 1L << 5;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by ComputationMode may have changed.
        /// </summary>
        public const long SfComputationMode = 1L << 6;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by RawFixturedFromFixturedTransformEnabled may have changed.
        /// </summary>
        public const long SfRawFixturedFromFixturedTransformEnabled = 1L << 7;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by RawFixturedFromFixturedTransform may have changed.
        /// </summary>
        public const long SfRawFixturedFromFixturedTransform = 1L << 8;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by FixturedSpaceName may have changed.
        /// </summary>
        public const long SfFixturedSpaceName = 1L << 9;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceToOutput may have changed.
        /// </summary>
        public const long SfSpaceToOutput = 1L << 10;
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by FixturedSpaceNameDuplicateHandling may have changed.
        /// </summary>
        public const long SfFixturedSpaceNameDuplicateHandling = 1L << 11;

        /// <summary>
        /// Equals SfNumPoints. The twelve flags occupy bits 0 to 11, so all of them together give
        /// 0xFFF. A change to both unfixtured coordinates is SfGetUnfixturedPointX |
        /// SfGetUnfixturedPointY = 0x6.
        /// </summary>
        private const long Sf0 = 1L;

        #region Serialization

        private static StateFlagsCollection _stateFlags;

        #endregion Serialization

        /// <exclude />
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <exclude />
        [NonSerialized]
        protected unsafe global::ICogFixtureNPointToNPoint_Disp* __com;

        /// <exclude />
        protected Boolean __disposed;

        /// <exclude />
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Throws once the object is disposed. Otherwise it creates the native object on first use,
        /// so the default constructor allocates nothing native.
        /// </summary>
        internal virtual unsafe global::ICogFixtureNPointToNPoint_Disp* GetComPointer()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("CogFixtureNPointToNPoint");
            }
            if (__com == null)
            {
                attachCom((global::ICogFixtureNPointToNPoint_Disp*) __factory.CreateInstance());
            }
            return __com;
        }
        #region Serialization

        /// <summary>
        /// __com is not serialized, so GetComPointer creates a new native object here and the
        /// stored state is loaded into it.
        /// </summary>
        private unsafe CogFixtureNPointToNPoint(SerializationInfo info, StreamingContext context)
        {
            Module1.js((global::IUnknown*) GetComPointer(), info, context);
            // Keeps this object reachable until the raw pointer is no longer in use, so
            // finalization cannot release the native object during the call.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// On a static method, Synchronized locks the type, so concurrent first calls build only
        /// one shared collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(CogFixtureNPointToNPoint));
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
            get { return CogFixtureNPointToNPoint.getStateFlags(); }
        }

        /// <exclude />
        static long forceInit = Convert.ToInt64(
            CogSerializationSentry.CheckAndInstall(typeof(CogFixtureNPointToNPoint))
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
            return new CogFixtureNPointToNPoint(this);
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
        public CogFixtureNPointToNPoint()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        public CogFixtureNPointToNPoint(IntPtr impl)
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
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogFixtureNPointToNPoint(impl));
            }
        }
        #endregion Comanaged class internals
    }
}
