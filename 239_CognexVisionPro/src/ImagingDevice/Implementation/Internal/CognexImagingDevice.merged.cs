namespace Cognex.VisionPro.ImagingDevice.Implementation.Internal
{
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Collections;
    using System.Runtime;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Implementation;

    /// <include file='CognexImagingDevice.merged.xml' path='//interface[@name="ICogFrameGrabber"]/CONTENT' />
    /// <summary>
    /// This object may only be created from the <see cref="T:Cognex.VisionPro.ImagingDevice.CogFrameGrabberImagingDevices"/>
    /// class.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexImagingDevice.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/CONTENT' />")]
    [CogDocSummaryAttribute("This object may only be created from the CogFrameGrabberImagingDevices class.")]
    public partial class CogFrameGrabberImagingDevice : CogObjectBase, IDaltaVanInternal, IDisposable, ICogFrameGrabber
    {
        [CogDocNone] protected static ccComFactory __factory;
        [NonSerialized, CogDocNone] protected unsafe ICogFrameGrabberImagingDevice_Disp* __com;
        [CogDocNone] protected bool __disposed;
        [CogDocNone]
        internal virtual unsafe ICogFrameGrabberImagingDevice_Disp* _com()
        {
            if (__disposed)
                throw new ObjectDisposedException("CogFrameGrabberImagingDevice");
            // The native object is created lazily on first access when no pointer was supplied at
            // construction; after disposal, access always throws instead.
            if (__com == null)
                attachCom((ICogFrameGrabberImagingDevice_Disp *)__factory.CreateInstance());
            return __com;
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogFrameGrabberImagingDevice()
        {}

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabberImagingDevice(IntPtr impl)
        {
            SetImpl(impl);
        }

        [CogDocNone] protected static ICogComanagedCreator Creator;

        [CogDocNone] protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The new wrapper is returned as a GCHandle converted to IntPtr. The handle keeps
                // the wrapper alive until whoever receives it frees it.
                return (IntPtr) (GCHandle.Alloc(new CogFrameGrabberImagingDevice(impl)));
            }
        }

        [CogDocNone] unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            return (IntPtr) _com();
        }
        #region Dispose
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to
        /// access an object after it has been disposed.
        /// </summary>
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            rj();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose ([ MarshalAs(UnmanagedType.U1) ] bool disposing)
        {
            // Both the explicit and the finalizer paths reach the same release call; the explicit
            // path goes through DisposeManaged first.
            if ( disposing )            {
                DisposeManaged();
            }            else {
                rj();
            }        }
        
        public sealed override void Dispose()
        {
            // Finalization is suppressed only after the release has run, so a failure inside
            // Dispose(true) leaves the finalizer in place as a fallback.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// Gets an interface that provides low-level access to the GigE Vision
        /// camera.  A null interface will be returned if your hardware does
        /// not support GigE Vision.  Your code should check for null before
        /// attempting access.
        /// </summary>
        /// <value>
        /// An interface that provides low-level access to the GigE Vision
        /// camera, or null if such cameras are not supported by your
        /// hardware.
        /// </value>
        [CogDocSummaryAttribute("Gets an interface that provides low-level access to the GigE Vision camera.  A null interface will be returned if your hardware does not support GigE Vision.  Your code should check for null before attempting access.")]
        [CogDocValueAttribute("An interface that provides low-level access to the GigE Vision camera, or null if such cameras are not supported by your hardware.")]
        public virtual Cognex.VisionPro.ICogGigEAccess OwnedGigEAccess { get {
                // This device type always reports no GigE access, so callers must handle null.
                return null;
            } }
        /// <summary>
        /// Gets an interface that provides low-level access to the GenTL device.
        /// A null interface will be returned if your hardware does not
        /// support GenTL.  Your code should check for null before
        /// attempting access.
        /// </summary>
        /// <value>
        /// An interface that provides low-level access to the GenTL device, or
        /// null if such devices are not supported by your hardware.
        /// </value>
        [CogDocSummaryAttribute("Gets an interface that provides low-level access to the GenTL device.  A null interface will be returned if your hardware does not support GenTL.  Your code should check for null before attempting access.")]
        [CogDocValueAttribute("An interface that provides low-level access to the GenTL device, or null if such devices are not supported by your hardware.")]
        public virtual Cognex.VisionPro.ICogGenTLAccess OwnedGenTLAccess { get {
                // This device type always reports no GenTL access, so callers must handle null.
                return null;
            } }
        /// <summary>
        /// Gets an interface that provides low-level access to the 1394 DCAM
        /// camera.  A null interface will be returned if your hardware does
        /// not support 1394 DCAM.  Your code should check for null before
        /// attempting access.
        /// </summary>
        /// <value>
        /// An interface that provides low-level access to the 1394 DCAM
        /// camera, or null if such cameras are not supported by your
        /// hardware.
        /// </value>
        [CogDocSummaryAttribute("Gets an interface that provides low-level access to the 1394 DCAM camera.  A null interface will be returned if your hardware does not support 1394 DCAM.  Your code should check for null before attempting access.")]
        [CogDocValueAttribute("An interface that provides low-level access to the 1394 DCAM camera, or null if such cameras are not supported by your hardware.")]
        public virtual Cognex.VisionPro.ICog1394DCAMAccess Owned1394DCAMAccess { get {
                // This device type always reports no 1394 DCAM access, so callers must handle
                // null.
                return null;
            } }
        [CogDocNone] unsafe void IDaltaVanInternal.OnEvent(IntPtr pviid, Int32 dispID, Int32 numArgs, IntPtr pvArgs)
        {
            // The event arguments are converted to pointers here, but no event is acted on.
            _GUID *interfaceId = (_GUID *) (pviid.ToPointer());
            void *arguments = (void *) (pvArgs.ToPointer());
        }
    }
}
namespace Cognex.VisionPro.ImagingDevice
{
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Collections;
    using System.Runtime;
    using System.Runtime.ExceptionServices;
    using System.Runtime.Serialization;
    using System.Runtime.InteropServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation.Internal;
    using Cognex.VisionPro.Implementation;

    /// <summary>
    /// Class which holds a collection of ImagingDevice frame grabbers.
    /// </summary>
    [CogDocRemarksAttribute("<include file='CognexImagingDevice.merged.xml' path='//interface[@name=\"ICogFrameGrabbers\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Class which holds a collection of Northwind ImagingDevice frame grabbers.")]
    public partial class CogFrameGrabberImagingDevices : CogObjectBase, IDaltaVanInternal, IDisposable, ICogFrameGrabberModule, System.Collections.ICollection
    {
        [CogDocNone] protected static ccComFactory __factory;
        [NonSerialized, CogDocNone] protected unsafe ICogFrameGrabberImagingDevices_Disp* __com;
        [CogDocNone] protected bool __disposed;
        [CogDocNone]
        internal virtual unsafe ICogFrameGrabberImagingDevices_Disp* _com()
        {
            if (__disposed)
                throw new ObjectDisposedException("CogFrameGrabberImagingDevices");
            // The native object is created lazily on first access when no pointer was supplied at
            // construction; after disposal, access always throws instead.
            if (__com == null)
                attachCom((ICogFrameGrabberImagingDevices_Disp *)__factory.CreateInstance());
            return __com;
        }

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogFrameGrabberImagingDevices()
        {}

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        [CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogFrameGrabberImagingDevices(IntPtr impl)
        {
            SetImpl(impl);
        }

        [CogDocNone] protected static ICogComanagedCreator Creator;

        [CogDocNone] protected class CreatorClass : ICogComanagedCreator
        {
            public virtual IntPtr CreateInstance(IntPtr impl)
            {
                // The new wrapper is returned as a GCHandle converted to IntPtr. The handle keeps
                // the wrapper alive until whoever receives it frees it.
                return (IntPtr) (GCHandle.Alloc(new CogFrameGrabberImagingDevices(impl)));
            }
        }

        [CogDocNone] unsafe IntPtr IDaltaVanInternal.GetImpl()
        {
            return (IntPtr) _com();
        }
        #region Dispose
        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to
        /// access an object after it has been disposed.
        /// </summary>
        [CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManaged()
        {
            rl();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose ([ MarshalAs(UnmanagedType.U1) ] bool disposing)
        {
            // Both the explicit and the finalizer paths reach the same release call; the explicit
            // path goes through DisposeManaged first.
            if ( disposing )            {
                DisposeManaged();
            }            else {
                rl();
            }        }
        
        public sealed override void Dispose()
        {
            // Finalization is suppressed only after the release has run, so a failure inside
            // Dispose(true) leaves the finalizer in place as a fallback.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        /// <summary>
        /// Gets a value indicating whether access to this collection is
        /// synchronized (thread-safe).
        /// </summary>
        [CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        public virtual System.Boolean IsSynchronized { [return: MarshalAs(UnmanagedType.U1)] get {
                // The collection does no locking of its own; callers that share it across threads
                // must lock on SyncRoot.
                return false;
            } }

        /// <summary>
        /// Gets an object that can be used to synchronize access to this
        /// collection.
        /// </summary>
        [CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
        public virtual System.Object SyncRoot { get {
                // SyncRoot is the collection itself, so any caller locking on SyncRoot shares a
                // lock with every other caller that locks on this instance.
                return this;
            } }

        /// <summary>
        /// Copies the contents of this collection to an array.
        /// </summary>
        /// <param name="index">
        /// The index from which to start copying.
        /// </param>
        /// <param name="array">
        /// The array into which to copy.
        /// </param>
        [CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
        [CogDocParamAttribute("array", "The array into which to copy.")]
        [CogDocParamAttribute("index", "The index from which to start copying.")]
        public virtual void CopyTo(System.Array array, int index)
        {
            if (array == null)
                throw new System.ArgumentNullException();
            if (index < 0)
                throw new System.ArgumentOutOfRangeException();
            int i, num = Count;
            // CopyTo accepts only a one-dimensional array whose length holds every item past
            // index; for example, 3 items at index 2 need a length of at least 5. A
            // multi-dimensional or too-short array throws ArgumentException before anything is
            // written, so the target is never partly filled.
            if (array.Rank <= 1 && num + index <= array.GetLength(0)) {
                for (i = 0; i < num; i++) {
                    array.SetValue(_getObjectItem(i), i + index);
                }
            }
            else
                throw new System.ArgumentException();
        }

        private object _getObjectItem(int index)
        {
            return this[index];
        }

        [CogDocNone] unsafe void IDaltaVanInternal.OnEvent(IntPtr pviid, Int32 dispID, Int32 numArgs, IntPtr pvArgs)
        {
            // The event arguments are converted to pointers here, but no event is acted on.
            _GUID *interfaceId = (_GUID *) (pviid.ToPointer());
            void *arguments = (void *) (pvArgs.ToPointer());
        }
    }
}

namespace b {
using System;
using System.Runtime.Serialization;

[Serializable]
internal class ModuleLoadException : Exception
{
	public const String Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

	protected ModuleLoadException (SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	public ModuleLoadException (String message, Exception innerException) : base(message, innerException)
	{
	}

	public ModuleLoadException (String message) : base(message)
	{
	}
} // End of class ModuleLoadException
} // End of namespace b
namespace b {
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	private const String formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
	private Exception _NestedException;

	protected ModuleLoadExceptionHandlerException (SerializationInfo info, StreamingContext context) : base(info, context)
	{
		// The nested exception is read back under the same key that GetObjectData writes, so the
		// two must stay in step.
		_NestedException = (Exception) (info.GetValue("NestedException", typeof(Exception)));
	}

	public ModuleLoadExceptionHandlerException (String message, Exception innerException, Exception nestedException) : base(message, innerException)
	{
		this.NestedException = nestedException;
	}

	public Exception NestedException
	{
		get {
			return _NestedException;
		}
		set {
			_NestedException = value;
		}
	}

	public override String ToString ()
	{
		// A missing inner or nested exception becomes an empty string, so every slot of the format
		// always receives a value.
		String innerException = ((InnerException != null) ? InnerException.ToString() : String.Empty);
		String nestedException = ((NestedException != null) ? NestedException.ToString() : String.Empty);
		// The four format arguments fill the slots in order: exception type, message, primary
		// exception, nested exception.
		return String.Format(formatString, GetType(), ((Message != null) ? Message : String.Empty), ((innerException != null) ? innerException : String.Empty), ((nestedException != null) ? nestedException : String.Empty));
	}

	[SecurityCritical]
	public override void GetObjectData (SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		// This value is stored under the key that the serialization constructor reads, so renaming
		// it on one side breaks deserialization.
		info.AddValue("NestedException", NestedException, typeof(Exception));
	}
} // End of class ModuleLoadExceptionHandlerException
} // End of namespace b
namespace b {
using System;
using System.Collections;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Versioning;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;

/// A stack of handlers to be invoked when the AppDomain is unloaded.
internal class ModuleUninitializer : Stack
{
	/// The singleton instance of the ModuleUninitializer class.
	internal static ModuleUninitializer _ModuleUninitializer;

	/// A pseudo reader/writer lock.
	private static Object _lock = new Object();

	/// Adds a handler.
	[SecuritySafeCritical]
	internal void AddHandler (EventHandler handler)
	{
		bool acquired = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			RuntimeHelpers.PrepareConstrainedRegions();
			// The lock is taken through the ref-flag overload so the finally block releases it
			// only when it was actually acquired, even if an asynchronous exception arrives
			// between entering the try and taking the lock.
			Monitor.Enter(_lock, ref acquired);
			// The handler is prepared while it is being registered so it can later be invoked from
			// the unload path without needing just-in-time compilation at that point.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally {
			if (acquired) {
				Monitor.Exit(_lock);
			}
		}
	}

	/// Initializes static members of the ModuleUninitializer class.
	[SecurityCritical]
	static ModuleUninitializer ()
	{
		// The single instance is created in the static constructor, so its subscriptions to the
		// unload events are made exactly once per AppDomain.
		_ModuleUninitializer = new ModuleUninitializer();
	}

	/// Initializes a new instance of the ModuleUninitializer class.
	[SecuritySafeCritical]
	private ModuleUninitializer ()
	{
		// One delegate is registered for both DomainUnload and ProcessExit, so the stored handlers
		// are invoked when either event is raised.
		EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);
		AppDomain.CurrentDomain.DomainUnload += eventHandler;
		AppDomain.CurrentDomain.ProcessExit += eventHandler;
	}

	/// Invokes the handlers.
	[SecurityCritical]
	[PrePrepareMethod]
	private void SingletonDomainUnload (Object source, EventArgs arguments)
	{
		bool acquired = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(_lock, ref acquired);
			// Stack enumerates from the top down, so handlers run in reverse order of
			// registration: the most recently added handler runs first.
			for (IEnumerator enumerator = GetEnumerator(); enumerator.MoveNext();) {
				EventHandler handler = (EventHandler) (enumerator.Current);
				handler(source, arguments);
			}
		}
		finally {
			if (acquired) {
				Monitor.Exit(_lock);
			}
		}
	}
} // End of class ModuleUninitializer
} // End of namespace b

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=8), System.Runtime.CompilerServices.NativeCppClass]
public struct 	ICogFrameGrabberImagingDevice_Disp
{
	long ro;	// Fields are not meant for use
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=8), System.Runtime.CompilerServices.NativeCppClass]
public struct 	ICogFrameGrabberImagingDevices_Disp
{
	long rp;	// Fields are not meant for use
}

/// <summary>
/// This struct is a 16-byte opaque layout handled only through pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=16), System.Runtime.CompilerServices.NativeCppClass, System.Runtime.CompilerServices.UnsafeValueType]
public struct 	_GUID
{
	int pk;	// Fields are not meant for use
}
