/*
 * Wraps a native N-point calibration object as a managed CogObjectBase with serialization,
 * cloning, change notification and property browsing. Every native access goes through
 * GetOrCreateCom, which creates the native object on first use and throws once __disposed is set.
 * Saving writes native state through Module1.jr and, for persistent contexts, clears HasChanged;
 * loading reads it back through Module1.js. Changed subscribers receive CogChangedEventArgs
 * carrying the Sf bits declared here. GetProperties adds indexed get/set descriptors for every
 * point pair to the base properties.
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

// Type CogCalibNPointToNPoint
[Serializable]
[CogDocSummaryAttribute("The CogCalibNPointToNPoint object defines a calibrated coordinate space using N pairs of points and allows users to attach this space to an image.")]
[CogDocRemarksAttribute(@"<include file='CognexCalibFix.merged.xml' path='//interface[@name=""ICogCalibNPointToNPoint""]/CONTENT' />")]
public partial class CogCalibNPointToNPoint : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNoneAttribute()]
	protected new static ccComFactory __factory;
	[NonSerializedAttribute()]
	[CogDocNoneAttribute()]
	unsafe protected new global::ICogCalibNPointToNPoint_Disp* __com;
	[CogDocNoneAttribute()]
	unsafe protected new bool __disposed;
	[CogDocNoneAttribute()]
	protected new static ICogComanagedCreator Creator;
	/// <summary>
	/// Shared by all instances and built lazily by getStateFlags. It stays null until the first
	/// StateFlags request.
	/// </summary>
	private static StateFlagsCollection _stateFlags = default(StateFlagsCollection);
	/// <summary>
	/// Sf0 equals SfNumPoints. The eighteen public flags run from 0x1 to 0x20000, one bit each, so
	/// one event can report several. For example, NumPoints and Calibrated changing together give
	/// 0x1 | 0x2000 = 0x2001, and a handler tests one of them with (flags &amp; SfCalibrated) != 0.
	/// </summary>
	private const long Sf0 = 0x1;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
	public const long SfNumPoints = 0x1;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetUncalibratedPointX may have changed.")]
	public const long SfGetUncalibratedPointX = 0x2;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetUncalibratedPointY may have changed.")]
	public const long SfGetUncalibratedPointY = 0x4;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetRawCalibratedPointX may have changed.")]
	public const long SfGetRawCalibratedPointX = 0x8;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetRawCalibratedPointY may have changed.")]
	public const long SfGetRawCalibratedPointY = 0x10;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by DOFsToCompute may have changed.")]
	public const long SfDOFsToCompute = 0x20;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ComputationMode may have changed.")]
	public const long SfComputationMode = 0x40;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedOriginX may have changed.")]
	public const long SfCalibratedOriginX = 0x80;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedOriginY may have changed.")]
	public const long SfCalibratedOriginY = 0x100;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedOriginSpace may have changed.")]
	public const long SfCalibratedOriginSpace = 0x200;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedXAxisRotation may have changed.")]
	public const long SfCalibratedXAxisRotation = 0x400;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CalibratedXAxisRotationSpace may have changed.")]
	public const long SfCalibratedXAxisRotationSpace = 0x800;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SwapCalibratedHandedness may have changed.")]
	public const long SfSwapCalibratedHandedness = 0x1000;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Calibrated may have changed.")]
	public const long SfCalibrated = 0x2000;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetComputedUncalibratedFromCalibratedTransform may have changed.")]
	public const long SfGetComputedUncalibratedFromCalibratedTransform = 0x4000;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetComputedUncalibratedFromRawCalibratedTransform may have changed.")]
	public const long SfGetComputedUncalibratedFromRawCalibratedTransform = 0x8000;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ComputedRMSError may have changed.")]
	public const long SfComputedRMSError = 0x10000;
	[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by GetInfoStrings may have changed.")]
	public const long SfGetInfoStrings = 0x20000;
	private static long forceInit = 0;

	/// <summary>
	/// No native object is created once the wrapper is disposed. Otherwise __factory creates one
	/// only while __com is null, and later calls reuse it.
	/// </summary>
	[CogDocNoneAttribute()]
	internal unsafe virtual global::ICogCalibNPointToNPoint_Disp* GetOrCreateCom()
	{
		if ((__disposed))
			{
				throw (new System.ObjectDisposedException(@"CogCalibNPointToNPoint"));
			}
		if ((__com == null))
		{
			attachCom((global::ICogCalibNPointToNPoint_Disp*)__factory.CreateInstance());
		}
		return __com;
	}

	/// <summary>
	/// Reads native state by passing the newly created native pointer, with info and context, to
	/// Module1.js. There is no base(info, context) call here, which matches GetObjectData writing
	/// no base-class data.
	/// </summary>
	unsafe private CogCalibNPointToNPoint(SerializationInfo info, StreamingContext context)
	{
		global::Module1.js((global::IUnknown*)GetOrCreateCom(), info, context);
		// KeepAlive keeps this object reachable until Module1.js returns, so no finalizer can
		// release the native object while its raw pointer is in use.
		GC.KeepAlive(this);
	}

	[CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogCalibNPointToNPoint() : base()
	{
	}

	/// <summary>
	/// Adopts an existing native pointer through SetImpl instead of creating a new native object.
	/// </summary>
	[CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogCalibNPointToNPoint(System.IntPtr impl)
	{
		this.SetImpl(impl);
	}

	/// <summary>
	/// Hands out the raw native pointer, creating the native object first if needed.
	/// </summary>
	[CogDocNoneAttribute()]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		System.IntPtr t=new System.IntPtr((void*)GetOrCreateCom());
		return t;
	}

	#region IDisposable Members
	/// <summary>
	/// Disposing-path release. It calls rh(), the same call the finalizer path of Dispose(bool)
	/// makes directly.
	/// </summary>
	[CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void Destroy()
	{
		rh();
	}

	/// <summary>
	/// Explicit ISerializable entry point. It forwards to the protected virtual GetObjectData so
	/// derived classes can extend saving by overriding that method.
	/// </summary>
	void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		GetObjectData(info, context);
	}

	/// <summary>
	/// Native state is written first. HasChanged is cleared only when the context includes
	/// Persistence, so a save to a store marks the object as matching the saved copy. For example,
	/// State = Persistence | File gives a nonzero AND and clears the flag, while State = Clone
	/// gives zero and leaves it as it was.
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

	/// <summary>
	/// Explicit ICloneable entry that forwards to the protected virtual Clone, so overrides in
	/// derived classes take effect.
	/// </summary>
	object System.ICloneable.Clone()
	{
		return Clone();
	}

	[CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		// Builds the copy by passing this instance to another constructor of this class.
		return new CogCalibNPointToNPoint(this);
	}
	#endregion

	#region Interface ICogChangedEvent
	/// <summary>
	/// Synchronized on a static method locks on the type, so concurrent first callers cannot each
	/// build a collection. The first caller builds it from this class's type, and every later
	/// caller gets that same instance.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if ((_stateFlags == null))
		{
			_stateFlags = new StateFlagsCollection(typeof(CogCalibNPointToNPoint));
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
	/// Multicast delegate that holds every Changed subscriber; it is null when there are none.
	/// </summary>
	private CogChangedEventHandler changedHandler;

	[CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
	public virtual event CogChangedEventHandler Changed
	{
		// The accessors lock on this instance, so simultaneous subscribe and unsubscribe calls
		// cannot overwrite each other's update. Delegate.Remove drops the last matching occurrence
		// and yields null once no handlers remain.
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
		// The handler is copied into a local first, so a subscriber removed on another thread
		// after the null check cannot turn the call into a null dereference.
		CogChangedEventHandler handler = changedHandler;
		if ((handler != null))
		{
			handler(value0, value1);
		}
	}
	#endregion

	#region Interface ICogPropertyAccess
		/// <summary>
		/// Appends four descriptors per point after the base properties. For index n, the array {n}
		/// is passed to both the Get and Set methods found by name, so each descriptor reads and
		/// writes that one point. With NumPoints = 3 the loop adds 12 descriptors; with 0 only the
		/// base properties come back.
		/// </summary>
		protected override System.ComponentModel.PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			System.Type t=typeof(CogCalibNPointToNPoint);
			System.Collections.ArrayList ar=new System.Collections.ArrayList(base.GetProperties(attributes));
			int n;
			for (n = 0; (n < NumPoints); n++)
			{
				object[] args={n};
				ar.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor(@"UncalibratedPointX", t.GetMethod(@"GetUncalibratedPointX"), args, t.GetMethod(@"SetUncalibratedPointX"), args, t));
				ar.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor(@"UncalibratedPointY", t.GetMethod(@"GetUncalibratedPointY"), args, t.GetMethod(@"SetUncalibratedPointY"), args, t));
				ar.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor(@"RawCalibratedPointX", t.GetMethod(@"GetRawCalibratedPointX"), args, t.GetMethod(@"SetRawCalibratedPointX"), args, t));
				ar.Add(new Cognex.VisionPro.Implementation.CogMethodDescriptor(@"RawCalibratedPointY", t.GetMethod(@"GetRawCalibratedPointY"), args, t.GetMethod(@"SetRawCalibratedPointY"), args, t));
			}
			// ToArray with the descriptor type yields a PropertyDescriptor[] rather than an
			// object[], which the cast and the collection constructor need.
			return (new System.ComponentModel.PropertyDescriptorCollection(((System.ComponentModel.PropertyDescriptor[])(ar.ToArray(typeof(System.ComponentModel.PropertyDescriptor))))));
		}
	#endregion

	#region IDisposable Members 
	/// <summary>
	/// The attribute lets this method observe corrupted-state exceptions from native calls. With
	/// A_0 true the release goes through Destroy; with A_0 false rh() is called directly.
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
			rh();
		}
	}

	/// <summary>
	/// Runs the disposing path, then GC.SuppressFinalize so the runtime does not finalize this
	/// object afterwards.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// Wraps a native pointer in a new managed instance and returns a normal GCHandle to it as an
	/// IntPtr. The object stays alive until the receiver frees that handle.
	/// </summary>
	[CogDocNoneAttribute()]
	new protected class CreatorClass : ICogComanagedCreator
	{
		unsafe public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			return ((System.IntPtr)GCHandle.Alloc(new CogCalibNPointToNPoint(impl)));
		}
	}
}
}
