/*
 * Wraps a native 3x3 convolution operator in a managed class. _com() creates the native object on
 * first use, through the shared static factory, when none is attached yet, and GetImpl and
 * serialization both reach it through _com(). Changed subscribers are kept per instance, and their
 * events are tagged with the Sf bit constants, which one StateFlagsCollection per type describes.
 * Explicit disposal and finalization both end in ReleaseUnmanaged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageProcessing;

[Serializable]
[CogDocSummary("Class that performs a 3x3 convolution on an image.")]
[Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPConvolve3x3EditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageConvolve3x3\"]/CONTENT' />")]
public partial class CogIPOneImageConvolve3x3 : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNone]
	protected static ccComFactory __factory;

	/// <summary>
	/// The formatter does not write this pointer. A serialized copy carries its state through
	/// GetObjectData, and the deserializing constructor gives it a new native object.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogIPOneImageConvolve3x3_Disp* __com;

	[CogDocNone]
	protected bool __disposed;

	[CogDocNone]
	protected static ICogComanagedCreator Creator;

	/// <summary>
	/// Each Changed flag is a single bit, so several can be ORed into one event. Enabled is 1 and
	/// OperatorName is 2, and this class's own flags start at 4 and double. An event carrying 20,
	/// for example, means GetKernel (4) and KernelOrigin (16) may have changed; Sf0 holds the same
	/// 4.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
	public const long SfEnabled = 1L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
	public const long SfOperatorName = 2L;

	private const long Sf0 = 4L;

	private static StateFlagsCollection _stateFlags;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetKernel may have changed.")]
	public const long SfGetKernel = 4L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetKernelValue may have changed.")]
	public const long SfGetKernelValue = 8L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by KernelOrigin may have changed.")]
	public const long SfKernelOrigin = 16L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.")]
	public const long SfOutputImageFormat = 32L;

	private static long forceInit;

	private CogChangedEventHandler _changed;

	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public virtual event CogChangedEventHandler Changed
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			_changed = (CogChangedEventHandler)global::System.Delegate.Combine((global::System.Delegate)_changed, (global::System.Delegate)value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			_changed = (CogChangedEventHandler)global::System.Delegate.Remove((global::System.Delegate)_changed, (global::System.Delegate)value);
		}
	}

	/// <summary>
	/// A default-constructed object holds nothing native until a member calls this. Once __disposed
	/// is set, it throws ObjectDisposedException instead of creating a fresh native object.
	/// </summary>
	[CogDocNone]
	internal virtual unsafe ICogIPOneImageConvolve3x3_Disp* _com()
	{
		if (__disposed)
		{
			throw new global::System.ObjectDisposedException("CogIPOneImageConvolve3x3");
		}
		if (__com == null)
		{
			attachCom((ICogIPOneImageConvolve3x3_Disp*)__factory.CreateInstance());
		}
		return __com;
	}

	/// <summary>
	/// _com() first creates a new native object, which Module1.axz then receives together with the
	/// serialized data. GC.KeepAlive keeps this wrapper reachable until that call returns, so the
	/// finalizer cannot release the pointer mid-call.
	/// </summary>
	private unsafe CogIPOneImageConvolve3x3(SerializationInfo info, StreamingContext context)
	{
		global::Module1.axz((global::IUnknown*)_com(), info, context);
		GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogIPOneImageConvolve3x3()
	{
	}

	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogIPOneImageConvolve3x3(nint impl)
	{
		SetImpl(impl);
	}

	~CogIPOneImageConvolve3x3()
	{
		Dispose(disposing: false);
	}

	[CogDocNone]
	unsafe nint IDaltaVanInternal.GetImpl()
	{
		return new IntPtr(_com());
	}

	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	/// <summary>
	/// HasChanged is cleared only when the context includes the Persistence bit. Saving to storage
	/// therefore marks the object clean, while a context holding only CrossProcess, for example,
	/// leaves the flag as it was.
	/// </summary>
	protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		global::Module1.axy((global::IUnknown*)_com(), info, context);
		if ((context.State & StreamingContextStates.Persistence) != 0)
		{
			((ICogHasChanged)this).HasChanged = false;
		}
		GC.KeepAlive(this);
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		return new CogIPOneImageConvolve3x3(this);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageConvolve3x3));
		}
		return _stateFlags;
	}

	StateFlagsCollection ICogChangedEvent.StateFlags => getStateFlags();

	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void OnDispose()
	{
		ReleaseUnmanaged();
	}

	/// <summary>
	/// The handler list is copied to a local first. A handler removed on another thread between the
	/// null check and the call therefore cannot cause a null dereference.
	/// </summary>
	[SpecialName]
	protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
	{
		CogChangedEventHandler changed = _changed;
		if (changed != null)
		{
			changed(value0, value1);
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			OnDispose();
			return;
		}
		ReleaseUnmanaged();
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Wraps an existing native pointer in a new managed instance and returns a normal GCHandle to
	/// it as an integer. The handle keeps that wrapper alive until it is freed.
	/// </summary>
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual nint CreateInstance(nint impl)
		{
			return GCHandle.ToIntPtr(GCHandle.Alloc(new CogIPOneImageConvolve3x3(impl)));
		}
	}
}
