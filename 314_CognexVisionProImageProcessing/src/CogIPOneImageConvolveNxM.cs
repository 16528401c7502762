/*
 * Gives managed code an NxM convolution operator whose state lives in a native object reached
 * through _com(). Serialization passes that pointer with the SerializationInfo to Module1 routines
 * instead of writing fields. CreatorClass turns an existing native pointer into a managed wrapper
 * handed out as a GCHandle. Change notices go to Changed with bit flags for kernel width, kernel
 * height, boundary mode and kernel values, and Dispose and the finalizer both release the native
 * side through ReleaseUnmanaged.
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
[CogDocSummary("Class that performs the NxM convolution operation on an image. ")]
[Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPConvolveNxMEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogIPOneImageConvolveNxM : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNone]
	protected static ccComFactory __factory;

	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogIPOneImageConvolveNxM_Disp* __com;

	[CogDocNone]
	protected bool __disposed;

	[CogDocNone]
	protected static ICogComanagedCreator Creator;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
	public const long SfEnabled = 1L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
	public const long SfOperatorName = 2L;

	private const long Sf0 = 4L;

	private static StateFlagsCollection _stateFlags;

	/// <summary>
	/// These flags continue the bit sequence after Enabled (1) and OperatorName (2). A Changed
	/// event with value 12 therefore covers KernelWidth (4) and KernelHeight (8) together.
	/// </summary>
	[CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by KernelWidth may have changed.")]
	public const long SfKernelWidth = 4L;

	[CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by KernelHeight may have changed.")]
	public const long SfKernelHeight = 8L;

	[CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by BoundaryMode may have changed.")]
	public const long SfBoundaryMode = 16L;

	[CogDocSummary("This bit wil be set in the EventArgs of a Changed event every time the value returned by GetKernelValue may have changed.")]
	public const long SfGetKernelValue = 32L;

	private static long forceInit;

	private CogChangedEventHandler _changed;

	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public virtual event CogChangedEventHandler Changed
	{
		// Synchronized locks on this instance. Two threads subscribing at once therefore cannot
		// both read the old _changed and drop one of the two delegates that Combine adds.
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
	/// The native object is created on the first call and reused afterwards. Calls after disposal
	/// throw instead.
	/// </summary>
	[CogDocNone]
	internal virtual unsafe ICogIPOneImageConvolveNxM_Disp* _com()
	{
		if (__disposed)
		{
			throw new global::System.ObjectDisposedException("CogIPOneImageConvolveNxM");
		}
		if (__com == null)
		{
			attachCom((ICogIPOneImageConvolveNxM_Disp*)__factory.CreateInstance());
		}
		return __com;
	}

	/// <summary>
	/// Deserialization runs against a native object freshly created by _com(). KeepAlive stops
	/// finalization before Module1.axz returns.
	/// </summary>
	private unsafe CogIPOneImageConvolveNxM(SerializationInfo info, StreamingContext context)
	{
		global::Module1.axz((global::IUnknown*)_com(), info, context);
		GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogIPOneImageConvolveNxM()
	{
	}

	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogIPOneImageConvolveNxM(nint impl)
	{
		SetImpl(impl);
	}

	~CogIPOneImageConvolveNxM()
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
	/// Only a context with the Persistence bit resets HasChanged. Other contexts serialize the
	/// object without changing that flag.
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

	/// <summary>
	/// Builds the copy by passing this instance to a constructor of the same class. Derived classes
	/// override this method, while outside callers go through ICloneable.Clone.
	/// </summary>
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		return new CogIPOneImageConvolveNxM(this);
	}

	/// <summary>
	/// Synchronized on a static method locks on the type. Racing first callers therefore still
	/// build a single collection, which every instance then shares.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageConvolveNxM));
		}
		return _stateFlags;
	}

	StateFlagsCollection ICogChangedEvent.StateFlags => getStateFlags();

	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void OnDispose()
	{
		ReleaseUnmanaged();
	}

	[SpecialName]
	protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
	{
		CogChangedEventHandler changed = _changed;
		if (changed != null)
		{
			changed(value0, value1);
		}
	}

	/// <summary>
	/// Both branches end in ReleaseUnmanaged. The finalizer path, with disposing false, calls it
	/// directly instead of going through OnDispose.
	/// </summary>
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

	/// <summary>
	/// SuppressFinalize keeps the finalizer from running the release a second time after an
	/// explicit Dispose.
	/// </summary>
	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual nint CreateInstance(nint impl)
		{
			return GCHandle.ToIntPtr(GCHandle.Alloc(new CogIPOneImageConvolveNxM(impl)));
		}
	}
}
