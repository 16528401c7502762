/*
 * Wraps native interface pointers in two managed classes: one for a collection of frame grabbers
 * and one for a single frame grabber. Each class holds a pointer that _com creates lazily through
 * a static factory, unless the IntPtr constructor has already passed an existing pointer to
 * SetImpl. GetImpl hands the pointer out as an IntPtr, and the nested CreatorClass builds a
 * wrapper around a given pointer and returns it behind a GCHandle. The collection implements
 * ICollection by reading items through its indexer. In both classes, disposal ends in the
 * inherited ReleaseResources.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
#region com imports
/// <summary>
/// Opaque struct with no fields and a fixed size of 8 bytes, marked as a native C++ class so it can
/// serve as a typed pointer target.
/// </summary>
[NativeCppClass,StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ICogAcqFifo8504_Disp {
}
#pragma warning restore 169
#endregion com imports

namespace Cognex.VisionPro.FG8504
{
[CogDocRemarksAttribute("<include file='Cognex8504.merged.xml' path='//interface[@name=\"ICogFrameGrabbers\"]/CONTENT' />")]
[CogDocSummaryAttribute("Class which holds a collection of Cognex 8504 frame grabbers.")]
public partial class CogFrameGrabber8504s : CogObjectBase, IDaltaVanInternal, IDisposable, ICogFrameGrabberModule, ICollection
{
	/// <summary>
	/// Static factory shared by every instance; _com calls it only when no native pointer is
	/// attached yet.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	/// <summary>
	/// Raw native interface pointer, null until attached; it is kept out of serialization because a
	/// process-local address means nothing elsewhere.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogFrameGrabber8504s_Disp* __com;
	/// <summary>
	/// Checked first by _com, so once it is true every pointer access throws
	/// ObjectDisposedException.
	/// </summary>
	[CogDocNone]
	protected bool __disposed;
	[CogDocNone]
	protected static ICogComanagedCreator Creator;

	/// <summary>
	/// Callers never touch __com directly: a default-constructed instance gets its native object on
	/// the first call here, and a disposed one throws before any creation is attempted.
	/// </summary>
	[CogDocNone]
	internal virtual unsafe ICogFrameGrabber8504s_Disp* _com()
	{
		if (__disposed)
			throw new ObjectDisposedException("CogFrameGrabber8504s");
		if (__com == null)
			attachCom((ICogFrameGrabber8504s_Disp*)(void*)__factory.CreateInstance());
		return __com;
	}

	/// <summary>Constructs a new instance of this class.</summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogFrameGrabber8504s() : base() {}

	[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
  void __finalize() { ReleaseResources(); }

	#region cli constructors

	/// <summary>
	/// Used by CreatorClass to wrap a native object that already exists; the pointer goes to
	/// SetImpl rather than through the factory.
	/// </summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogFrameGrabber8504s(IntPtr impl)
	{
		SetImpl(impl);
	}

	/// <summary>
	/// Because this goes through _com, calling it on a fresh instance creates the native object,
	/// and calling it after disposal throws.
	/// </summary>
	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		return new IntPtr(_com());
	}
	#endregion

	/// <summary>
	/// Items are written to array[index] onward in indexer order, for example Count 3 and index 2
	/// need GetLength(0) of at least 5; a shorter or multidimensional array throws
	/// ArgumentException.
	/// </summary>
	[CogDocParamAttribute("index", "The index from which to start copying.")]
	[CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
	[CogDocParamAttribute("array", "The array into which to copy.")]
	public virtual void CopyTo(Array array, int index)
	{
		if (array == null)
			throw new ArgumentNullException();
		if (index < 0)
			throw new ArgumentOutOfRangeException();
		int i;
		// Read once, so the bounds check and the loop use the same count.
		int count = Count;
		if (array.Rank <= 1 && count + index <= array.GetLength(0))
		{
			for (i = 0; i < count; ++i)
				array.SetValue(_getObjectItem(i), i + index);
		}
		else
		{
			throw new ArgumentException();
		}
	}
	/// <summary>
	/// Returns the typed indexer result as object, the form Array.SetValue takes.
	/// </summary>
	object _getObjectItem(int index)
	{
		return this[index];
	}
	/// <summary>
	/// Native events raised for this collection get no handling here.
	/// </summary>
	[CogDocNone]
	void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
	{
	}

	#region Dispose stuff

	/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
	{
		// Both branches end in ReleaseResources; the disposing branch reaches it through
		// __finalize.
		if (disposing)
			__finalize();
		else
			ReleaseResources();
	}

	public sealed override void Dispose()
	{
		Dispose(true);
		// Resources were just released, so the finalizer run is suppressed to avoid releasing them
		// a second time.
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Returns false; callers that share the collection across threads must lock SyncRoot, which is
	/// the collection itself.
	/// </summary>
	[CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
	public virtual bool IsSynchronized
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return false;
		}
	}

	[CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
	public virtual object SyncRoot
	{
		get
		{
			return this;
		}
	}

	#endregion

	/// <summary>
	/// Wraps a given native pointer in a new managed collection and returns a GCHandle to it as an
	/// IntPtr; the handle keeps the wrapper alive until its receiver frees it.
	/// </summary>
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr)GCHandle.Alloc(new CogFrameGrabber8504s(impl));
		}
	}
} // CogFrameGrabber8504s

} // namespace Cognex.VisionPro.FG8504
namespace Cognex.VisionPro.FG8504.Implementation.Internal
{
[CogDocSummaryAttribute("This object may only be created from the CogFrameGrabber8504s class.")]
[CogDocRemarksAttribute("<include file='Cognex8504.merged.xml' path='//interface[@name=\"ICogFrameGrabber\"]/CONTENT' />")]
public partial class CogFrameGrabber8504 : CogObjectBase, IDaltaVanInternal, IDisposable, ICogFrameGrabber
{
	/// <summary>
	/// Same lazy-creation scheme as the collection class, here for a single frame grabber's
	/// interface pointer.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogFrameGrabber8504_Disp* __com;
	[CogDocNone]
	protected bool __disposed;
	[CogDocNone]
	protected static ICogComanagedCreator Creator;

	[CogDocNone]
	internal virtual unsafe ICogFrameGrabber8504_Disp* _com()
	{
		if (__disposed)
			throw new ObjectDisposedException("CogFrameGrabber8504");
		if (__com == null)
			attachCom((ICogFrameGrabber8504_Disp*)(void*)__factory.CreateInstance());
		return __com;
	}

	#region constructors

	/// <summary>Constructs a new instance of this class.</summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogFrameGrabber8504() : base() {}

	[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
  void __finalize() { ReleaseResources(); }

	/// <summary>
	/// Lets CreatorClass wrap an existing native frame grabber instead of creating one through the
	/// factory.
	/// </summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogFrameGrabber8504(IntPtr impl)
	{
		SetImpl(impl);
	}

	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		return new IntPtr(_com());
	}

	/// <summary>
	/// This property and the three access properties after it all return null unconditionally, so
	/// callers following the null-check contract take their no-support path.
	/// </summary>
	[CogDocValueAttribute("An interface that provides low-level access to the GigE Vision camera, or null if such cameras are not supported by your hardware.")]
	[CogDocSummaryAttribute("Gets an interface that provides low-level access to the GigE Vision camera.  A null interface will be returned if your hardware does not support GigE Vision.  Your code should check for null before attempting access.")]	
	public virtual ICogGigEAccess OwnedGigEAccess
	{
		get
		{
			return null;
		}
	}
	[CogDocValueAttribute("An interface that provides low-level access to the Imaging Device, or null if such cameras are not supported by your hardware.")]
	[CogDocSummaryAttribute("Gets an interface that provides low-level access to the Imaging Device.  A null interface will be returned if your hardware does not support the Imaging Device.  Your code should check for null before attempting access.")]
	public virtual ICogImagingDeviceAccess OwnedImagingDeviceAccess
	{
		get
		{
			return null;
		}
	}

	[CogDocValueAttribute("An interface that provides low-level access to the GenTL device, or null if such devices are not supported by your hardware.")]
	[CogDocSummaryAttribute("Gets an interface that provides low-level access to the GenTL device.  A null interface will be returned if your hardware does not support GenTL.  Your code should check for null before attempting access.")]	
	public virtual ICogGenTLAccess OwnedGenTLAccess
	{
		get
		{
			return null;
		}
	}
	[CogDocValueAttribute("An interface that provides low-level access to the 1394 DCAM camera, or null if such cameras are not supported by your hardware.")]
	[CogDocSummaryAttribute("Gets an interface that provides low-level access to the 1394 DCAM camera.  A null interface will be returned if your hardware does not support 1394 DCAM.  Your code should check for null before attempting access.")]
	public virtual ICog1394DCAMAccess Owned1394DCAMAccess
	{
		get
		{
			return null;
		}
	}

	[CogDocNone]
	void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
	{
	}


	#endregion
	#region Dispose stuff

	/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
	{
		// Like the collection, both branches end in ReleaseResources.
		if (disposing)
      __finalize();
		else
			ReleaseResources();
	}

	public sealed override void Dispose()
	{
		Dispose(true);
		// Suppressed because ReleaseResources has already run.
		GC.SuppressFinalize(this);
	}
	#endregion

	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			// The allocated GCHandle roots the new wrapper until its receiver frees it.
			return (IntPtr)GCHandle.Alloc(new CogFrameGrabber8504(impl));
		}
	}

} // CogFrameGrabber8504
} // namespace Cognex.VisionPro.FG8504.Implementation.Internal
