/*
 * Exposes a native histogram-equalization operator through a managed wrapper that declares no Sf
 * flags beyond Enabled and OperatorName. _com() makes the native object lazily, serialization
 * passes it to Module1 routines, and ReleaseUnmanaged frees it on Dispose or finalization.
 * CreatorClass wraps an existing pointer in a new instance and returns a GCHandle to it.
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
[Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPDefaultEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageOperator\"]/CONTENT' />")]
[CogDocSummary("Class that performs the histogram equalization operation on an image.  Equalize is the re-mapping of an image by the integral of its histogram.")]
public partial class CogIPOneImageEqualize : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNone]
	protected static ccComFactory __factory;

	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogIPOneImageEqualize_Disp* __com;

	[CogDocNone]
	protected bool __disposed;

	[CogDocNone]
	protected static ICogComanagedCreator Creator;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
	public const long SfEnabled = 1L;

	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
	public const long SfOperatorName = 2L;

	/// <summary>
	/// Sf0 equals 4, the first bit after the two shared flags. No public flag in this class uses
	/// that bit.
	/// </summary>
	private const long Sf0 = 4L;

	private static StateFlagsCollection _stateFlags;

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
	/// The native object comes from the shared static factory the first time this runs. Once
	/// __disposed is set, this throws instead.
	/// </summary>
	[CogDocNone]
	internal virtual unsafe ICogIPOneImageEqualize_Disp* _com()
	{
		if (__disposed)
		{
			throw new global::System.ObjectDisposedException("CogIPOneImageEqualize");
		}
		if (__com == null)
		{
			attachCom((ICogIPOneImageEqualize_Disp*)__factory.CreateInstance());
		}
		return __com;
	}

	/// <summary>
	/// The native object is created by _com() before Module1.axz receives it with the serialized
	/// data. GC.KeepAlive holds the wrapper until that call ends.
	/// </summary>
	private unsafe CogIPOneImageEqualize(SerializationInfo info, StreamingContext context)
	{
		global::Module1.axz((global::IUnknown*)_com(), info, context);
		GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogIPOneImageEqualize()
	{
	}

	/// <summary>
	/// CreatorClass uses this constructor to wrap a native pointer it is given, instead of creating
	/// one through the factory.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogIPOneImageEqualize(nint impl)
	{
		SetImpl(impl);
	}

	/// <summary>
	/// This runs only when Dispose was never called, because Dispose suppresses finalization. It
	/// releases the native side without touching other managed objects.
	/// </summary>
	~CogIPOneImageEqualize()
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
	/// HasChanged is cleared only for contexts carrying the Persistence bit, so only saving to
	/// storage counts as leaving the object unmodified.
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
		return new CogIPOneImageEqualize(this);
	}

	/// <summary>
	/// Builds the shared StateFlagsCollection once, under a lock on the type, and returns that same
	/// collection on every later call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageEqualize));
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
	/// Reading _changed once avoids a race with a concurrent unsubscribe between the check and the
	/// call.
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
	/// GCHandle.Alloc makes a normal handle, which keeps the new wrapper from being collected until
	/// whoever holds the returned integer frees it.
	/// </summary>
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual nint CreateInstance(nint impl)
		{
			return GCHandle.ToIntPtr(GCHandle.Alloc(new CogIPOneImageEqualize(impl)));
		}
	}
}
