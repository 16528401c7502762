/*
 * Wraps the native run-time parameters of N-point calibration in a managed CogObjectBase.
 * GetOrCreateCom creates the native object on first use and throws once __disposed is set. Saving
 * and loading pass the native pointer to Module1.jr and Module1.js, and a persistent save clears
 * HasChanged. Changed subscribers receive the two Sf bits declared here. Disposal calls rk(),
 * either directly on the finalizer path or through Destroy.
 */
#pragma warning disable 109

namespace Cognex.VisionPro.CalibFix
{
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

// Type CogCalibNPointToNPointRunParams
[Serializable]
[CogDocSummaryAttribute("The runtime parameters needed for N-point calibration.  They include the name of the calibrated space, and an enumeration that specifies the selected space of the calibrated image.")]
[CogDocRemarksAttribute(@"<include file='CognexCalibFix.merged.xml' path='//interface[@name=""ICogCalibNPointToNPointRunParams""]/CONTENT' />")]
public partial class CogCalibNPointToNPointRunParams : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNoneAttribute()]
	protected new static ccComFactory __factory;
	[NonSerializedAttribute()]
	[CogDocNoneAttribute()]
	unsafe protected new global::ICogCalibNPointToNPointRunParams_Disp* __com;
	[CogDocNoneAttribute()]
	unsafe protected new bool __disposed;
	[CogDocNoneAttribute()]
	protected new static ICogComanagedCreator Creator;
	/// <summary>
	/// Type-wide flag collection, built on the first StateFlags request and reused afterwards.
	/// </summary>
	private static StateFlagsCollection _stateFlags = default(StateFlagsCollection);
	/// <summary>
	/// Sf0 equals SfCalibratedSpaceName. There are only two bits, 0x1 and 0x2, so a change
	/// affecting both the space name and the output space arrives as 0x3.
	/// </summary>
	private const long Sf0 = 0x1;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedSpaceName may have changed.")]
	public const long SfCalibratedSpaceName = 0x1;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SpaceToOutput may have changed.")]
	public const long SfSpaceToOutput = 0x2;
	private static long forceInit = 0;

	/// <summary>
	/// Throws before touching native code if the wrapper is disposed. The native instance is
	/// created only while __com is null.
	/// </summary>
	[CogDocNoneAttribute()]
	internal unsafe virtual global::ICogCalibNPointToNPointRunParams_Disp* GetOrCreateCom()
	{
		if ((__disposed))
			{
				throw (new System.ObjectDisposedException(@"CogCalibNPointToNPointRunParams"));
			}
		if ((__com == null))
		{
			attachCom((global::ICogCalibNPointToNPointRunParams_Disp*)__factory.CreateInstance());
		}
		return __com;
	}

	/// <summary>
	/// Reads saved native state through Module1.js, matching GetObjectData, which writes only
	/// native state and no base data.
	/// </summary>
	unsafe private CogCalibNPointToNPointRunParams(SerializationInfo info, StreamingContext context)
	{
		global::Module1.js((global::IUnknown*)GetOrCreateCom(), info, context);
		// Holds this object reachable until the native read returns, so its native object cannot
		// be released mid-call.
		GC.KeepAlive(this);
	}

	[CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogCalibNPointToNPointRunParams() : base()
	{
	}

	/// <summary>
	/// Adopts the given native pointer through SetImpl rather than creating a native object.
	/// </summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogCalibNPointToNPointRunParams(System.IntPtr impl)
	{
		this.SetImpl(impl);
	}

	[CogDocNoneAttribute()]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		System.IntPtr t=new System.IntPtr((void*)GetOrCreateCom());
		return t;
	}

	#region IDisposable Members
	/// <summary>
	/// Release step for the disposing path; it makes the same rk() call the finalizer path makes
	/// directly.
	/// </summary>
	[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void Destroy()
	{
		rk();
	}

	/// <summary>
	/// Forwards the ISerializable call to the overridable GetObjectData so subclasses can extend
	/// what is saved.
	/// </summary>
	void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		GetObjectData(info, context);
	}

	/// <summary>
	/// HasChanged is reset only for contexts that include Persistence. A Clone-only context yields
	/// zero from the AND, so the flag stays as it was.
	/// </summary>
	unsafe protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		global::Module1.jr((global::IUnknown*)GetOrCreateCom(), info, context);
		if ((((context.State & StreamingContextStates.Persistence) != 0)))
		{
			((Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
		}
		GC.KeepAlive(this);
	}

	object System.ICloneable.Clone()
	{
		return Clone();
	}

	[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		return new CogCalibNPointToNPointRunParams(this);
	}
	#endregion

	#region Interface ICogChangedEvent
	/// <summary>
	/// The static Synchronized method locks on the type, so only one collection is ever built even
	/// if first calls race.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if ((_stateFlags == null))
		{
			_stateFlags = new StateFlagsCollection(typeof(CogCalibNPointToNPointRunParams));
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

	/// <summary>
	/// Combined delegate of all Changed subscribers; it is null when nobody is subscribed.
	/// </summary>
	private CogChangedEventHandler changedHandler;

	[CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
	public virtual event CogChangedEventHandler Changed
	{
		// Both accessors lock on this instance, so concurrent add and remove calls cannot lose
		// each other's update. Removing the last handler leaves changedHandler null.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			changedHandler = (CogChangedEventHandler)System.Delegate.Combine((System.Delegate)changedHandler, (System.Delegate)value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			changedHandler = (CogChangedEventHandler)System.Delegate.Remove((System.Delegate)changedHandler, (System.Delegate)value);
		}
	}

	/// <summary>
    /// Method used for raising the Changed event.  If you need to trigger a Changed event from one of your
    /// derived classes, just call "raise_Changed(this, value1)" where value1 is a CogChangedEventArgs with
    /// your bits set.  Pass this method "(Internal = true)" to set the Internal property so that
    /// changes on parameters that accept a UI (edit form) raise the Internal=true version of the
    /// Changed event.
    /// </summary>
	[SpecialName]
	protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
	{
		// Reading the field once into a local protects the invocation from a concurrent removal
		// that empties the list after the null check.
		CogChangedEventHandler handler = changedHandler;
		if ((handler != null))
		{
			handler(value0, value1);
		}
	}
	#endregion

	#region IDisposable Members 
	/// <summary>
	/// Calls rk() on both paths: through Destroy when A_0 is true, and directly when it is false.
	/// The attribute lets the method observe corrupted-state exceptions raised by native code.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		if ((A_0))
		{
			Destroy();
		}
		else
		{
			rk();
		}
	}

	/// <summary>
	/// Disposes through the disposing path and then suppresses finalization of this object.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// Wraps the given native pointer in a new managed instance and returns a normal GCHandle to it
	/// as an IntPtr, which keeps the object alive until the handle is freed.
	/// </summary>
	[CogDocNoneAttribute()]
	new protected class CreatorClass : ICogComanagedCreator
	{
		unsafe public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			return ((System.IntPtr)GCHandle.Alloc(new CogCalibNPointToNPointRunParams(impl)));
		}
	}
}
}
