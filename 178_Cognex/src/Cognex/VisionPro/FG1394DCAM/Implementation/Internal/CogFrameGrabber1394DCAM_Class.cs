/*
 * Provides managed wrappers for a single 1394 DCAM frame grabber and for the collection of them,
 * each around a native dispatch pointer in __com. A default-constructed wrapper creates its native
 * object lazily: the first _com call asks the shared static __factory for an instance and passes
 * it to attachCom. The nint constructor instead adopts an existing pointer through SetImpl. The
 * single grabber keeps its own BusConfigurationChanged delegate list and raises it through
 * raise_BusConfigurationChanged. Both classes follow the same dispose pattern, and each nested
 * CreatorClass hands native code a GCHandle to a new wrapper.
 */
#pragma warning disable 1591, 1572, 1573, 0279, 0109, 0649, 0168

namespace Cognex.VisionPro.FG1394DCAM.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;

    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarks(@"<include file='Cognex1394DCAM.merged.xml' path='//interface[@name=""ICogFrameGrabber""]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("This object may only be created from the CogFrameGrabber1394DCAMs class.")]
    public unsafe partial class CogFrameGrabber1394DCAM
        : global::Cognex.VisionPro.Implementation.CogObjectBase
        , IDisposable
        , ICogFrameGrabber
        , global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal
    {
        /// <summary>
        /// One factory shared by every instance; _com uses it to make native objects for wrappers
        /// built without a pointer.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <summary>
        /// Null until _com or SetImpl supplies a native object; excluded from serialization because
        /// it is a process-local address.
        /// </summary>
        [global::System.NonSerialized]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected global::ICogFrameGrabber1394DCAM_Disp* __com;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected bool __disposed;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        /// <summary>
        /// Backing store for the event; the add and remove accessors replace it with a new combined
        /// delegate rather than mutating it.
        /// </summary>
        [global::System.NonSerialized]
        private Cog1394DCAMBusConfigurationChangedEventHandler _BusConfigurationChanged;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        internal virtual global::ICogFrameGrabber1394DCAM_Disp* _com()
        {
            // Disposal is checked before lazy creation, so a disposed wrapper never creates a new
            // native object.
            if (__disposed) throw new ObjectDisposedException("CogFrameGrabber1394DCAM");
            if (__com == null)
                attachCom((global::ICogFrameGrabber1394DCAM_Disp*) __factory.CreateInstance());
            return __com;
        }

        /// <summary>
        /// No native object is created here; creation waits for the first _com call.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogFrameGrabber1394DCAM()
        {
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabber1394DCAM(nint impl)
        {
            // Wraps a native object that already exists instead of making one through the factory.
            SetImpl(impl);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        nint global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
{
            // Goes through _com, so asking for the pointer throws after disposal and may create
            // the native object on first use.
            nint value = new IntPtr(_com());
            return value;
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            // rs is the only cleanup step on both dispose paths, so explicit and finalizer
            // disposal do the same work here.
            rs();
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets an interface that provides low-level access to the GigE Vision camera.  A null interface will be returned if your hardware does not support GigE Vision.  Your code should check for null before attempting access.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValue("An interface that provides low-level access to the GigE Vision camera, or null if such cameras are not supported by your hardware.")]
        public virtual global::Cognex.VisionPro.ICogGigEAccess OwnedGigEAccess
        {
            // Always null for this grabber type, so callers must check for null before using the
            // result.
            get
            {
                return null;
            }
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets an interface that provides low-level access to the Imaging Device.  A null interface will be returned if your hardware does not support the Imaging Device.  Your code should check for null before attempting access.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValue("An interface that provides low-level access to the Imaging Device, or null if such cameras are not supported by your hardware.")]
        public virtual global::Cognex.VisionPro.ICogImagingDeviceAccess OwnedImagingDeviceAccess
        {
            // Always null; a caller that checks this value is directed to other access routes.
            get
            {
                return null;
            }
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets an interface that provides low-level access to the GenTL device.  A null interface will be returned if your hardware does not support GenTL.  Your code should check for null before attempting access.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocValue("An interface that provides low-level access to the GenTL device, or null if such devices are not supported by your hardware.")]
        public virtual global::Cognex.VisionPro.ICogGenTLAccess OwnedGenTLAccess
        {
            // Always null, like the other Owned*Access properties of this class.
            get
            {
                return null;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected virtual void raise_BusConfigurationChanged(object sender, Cog1394DCAMBusConfigurationChangedEventArgs args)
        {
            // The delegate is copied to a local so that a concurrent remove, which replaces the
            // field, cannot set it to null between the check and the call.
            Cog1394DCAMBusConfigurationChangedEventHandler eventhandler = _BusConfigurationChanged;
            // Casting to object makes this a plain reference test against null rather than a
            // delegate equality comparison.
            if ((object)eventhandler != null)
                eventhandler(sender, args);
        }

        public virtual event Cog1394DCAMBusConfigurationChangedEventHandler BusConfigurationChanged
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when a bus configuration changed (e.g. unplugged or bus reset) is detected for th" +
                "is frame grabber.")]
            add
            {
                // Delegate.Combine with a null field returns value itself, so the first
                // subscription needs no special case; Synchronized serializes this with remove and
                // raise.
                _BusConfigurationChanged = (Cog1394DCAMBusConfigurationChangedEventHandler)Delegate.Combine(_BusConfigurationChanged, value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when a bus configuration changed (e.g. unplugged or bus reset) is detected for th" +
                "is frame grabber.")]
            remove
            {
                // Removing the last handler leaves the field null, which
                // raise_BusConfigurationChanged treats as having no subscribers; removing a
                // handler that was never added changes nothing.
                _BusConfigurationChanged = (Cog1394DCAMBusConfigurationChangedEventHandler)Delegate.Remove(_BusConfigurationChanged, value);
            }
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call rs, so the disposing flag makes no difference for this class.
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                rs();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            /// <summary>
            /// The returned GCHandle keeps the new wrapper reachable until whoever receives the
            /// nint frees it; the wrapper adopts impl through the pointer constructor.
            /// </summary>
            public virtual nint CreateInstance(nint impl)
            {
                return (nint)GCHandle.Alloc(new CogFrameGrabber1394DCAM(impl));
            }

            public CreatorClass()
            {
            }
        }
    }
}

namespace Cognex.VisionPro.FG1394DCAM
{
    using System;
    using System.Runtime.InteropServices;

    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class which holds a collection of Cognex 1394DCAM frame grabbers.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='Cognex1394DCAM.merged.xml' path='//interface[@name=""ICogFrameGrabbers""]/CONTENT' />")]
    public unsafe partial class CogFrameGrabber1394DCAMs
        : global::Cognex.VisionPro.Implementation.CogObjectBase
        , IDisposable
        , ICogFrameGrabberModule
        , global::System.Collections.ICollection
        , global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal
    {
        /// <summary>
        /// One factory shared by every collection instance, used by _com to create the native
        /// collection on demand.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        [global::System.NonSerialized]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected global::ICogFrameGrabber1394DCAMs_Disp* __com;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected bool __disposed;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        internal virtual global::ICogFrameGrabber1394DCAMs_Disp* _com()
        {
            // Same lazy pattern as the single grabber: disposal check first, then one factory
            // instance is attached when __com is still null.
            if (__disposed) throw new ObjectDisposedException("CogFrameGrabber1394DCAMs");
            if (__com == null)
                attachCom((global::ICogFrameGrabber1394DCAMs_Disp*) __factory.CreateInstance());
            return __com;
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class.")]
        public CogFrameGrabber1394DCAMs()
        {
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabber1394DCAMs(nint impl)
        {
            SetImpl(impl);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        nint global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
{
            // Reading the pointer can create the native collection and throws after disposal.
            nint value = new IntPtr(_com());
            return value;
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            ru();
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-sa" +
            "fe).")]
        public virtual bool IsSynchronized
        {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Always false, so callers that share a collection between threads must lock
                // SyncRoot themselves.
                return false;
            }
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
        {
            get
            {
                // The collection itself is the lock object.
                return this;
            }
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Copies the contents of this collection to an array.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocParam("array", "The array into which to copy.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocParam("index", "The index from which to start copying.")]
        public virtual void CopyTo(global::System.Array array, int index)
        {
            // Validation order: a null array, then a negative index, then rank and room checks,
            // each with its own exception type.
            if (array == null) throw new global::System.ArgumentNullException();
            if (index < 0) throw new global::System.ArgumentOutOfRangeException();
            int i;
            // Count is read once, so the room check and the loop use the same size.
            int count = Count;
            // The array needs count + index slots; for example, 3 items at index 2 need length 5,
            // so length 4 throws ArgumentException. An empty collection copies nothing but still
            // needs index within the length.
            if ((array.Rank <= 1) && (count + index <= array.GetLength(0)))
            {
                    i = 0;
                    if (i < count)
                        do
                        {
                            // Items are read through the indexer and placed from index upward, in
                            // collection order.
                            array.SetValue(_getObjectItem(i), (i + index));
                            i = (i + 1);
                        }
                        while (i < count);
            }
            else
            {
                throw new global::System.ArgumentException();
            }
        }

        /// <summary>
        /// Boxes an item from the indexer so it can be stored with Array.SetValue.
        /// </summary>
        private object _getObjectItem(int index)
        {
            return this[index];
        }

        /// <summary>
        /// Native events sent to the collection are accepted and ignored.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        void global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(nint pviid, int dispID, int numArgs, nint pvArgs)
        {
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Both dispose paths call ru, so the flag does not change what runs.
                DisposeManagedResources();
            }
            else
            {
                ru();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual nint CreateInstance(nint impl)
            {
                // Same handle contract as the grabber's creator: the receiver owns the returned
                // GCHandle and must free it to release the wrapper.
                return (nint)GCHandle.Alloc(new CogFrameGrabber1394DCAMs(impl));
            }

            public CreatorClass()
            {
            }
        }
    }
}
