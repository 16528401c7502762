/*
 * Presents a native COM parameter object as a managed, serializable and cloneable class. The
 * managed object holds only a pointer, which GetComPointer fills from a static factory the first
 * time it is needed and which it refuses to hand out after disposal. Reading from a serialization
 * stream goes through Module1.sw and writing goes through Module1.sv, both on that pointer, and a
 * save to persistent storage resets HasChanged. Change notification combines a lazily built,
 * type-wide StateFlagsCollection with the instance's Changed handler list, and CreatorClass
 * returns wrappers for existing pointers as GC handles.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591
namespace Cognex.VisionPro.Barcode 
{
[Serializable]
[Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsRSSEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
[CogDocSummary("Class containing the RSS parameters.")]
[Obsolete("Please use CogIDTool instead.", false)]
public partial class CogBarcodeParamsRSS : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent
{
	/// <summary>
	/// Not serialized because the address is valid only in the current process; the state is
	/// written through GetObjectData and read back by the private constructor.
	/// </summary>
	[NonSerialized][CogDocNone]
	private unsafe ICogBarcodeParamsRSS_Disp *	__com;
	[CogDocNone]
	private bool									__disposed;
	[CogDocNone]
	private static ccComFactory					__factory;
	/// <summary>
	/// The zero check makes creation lazy: a wrapper built by the parameterless constructor has no
	/// native object until this first call. The disposed test comes first, so a disposed wrapper
	/// always throws.
	/// </summary>
	[CogDocNone]
	internal unsafe ICogBarcodeParamsRSS_Disp * GetComPointer()
	{
		if (__disposed)
		{
			throw new ObjectDisposedException("CogBarcodeParamsRSS");
		}
		if ((IntPtr)__com == (IntPtr)0)
		{
			attachCom((ICogBarcodeParamsRSS_Disp *)__factory.CreateInstance());
		}
		return __com;
	}
	/// <summary>
	/// GetComPointer makes sure a native object exists before Module1.sw is given it; GC.KeepAlive
	/// keeps the wrapper reachable through that call so it cannot be finalized while its pointer is
	/// in use.
	/// </summary>
	private unsafe CogBarcodeParamsRSS(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		Module1.sw((IUnknown *)GetComPointer(), info, context);
		GC.KeepAlive(this);
	}
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogBarcodeParamsRSS()
	{
	}
	/// <summary>
	/// Attaches a pointer that already exists through SetImpl instead of leaving creation to
	/// GetComPointer.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogBarcodeParamsRSS(IntPtr impl)
	{
		((IDaltaVanInternal)this).SetImpl(impl);
	}
	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		return new IntPtr(GetComPointer());
	}
	void System.IDisposable.Dispose()
	{
		GC.SuppressFinalize(this);
		Dispose(true);
	}
	void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		this.GetObjectData(info, context);
	}
	/// <summary>
	/// Writing a wrapper that was never used creates its native object here. HasChanged is cleared
	/// only when the Persistence bit is set, so a clone or cross-domain copy keeps the flag
	/// unchanged.
	/// </summary>
	protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		Module1.sv((IUnknown *)GetComPointer(), info, context);
		if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != (System.Runtime.Serialization.StreamingContextStates)0)
		{
			((ICogHasChanged)this).HasChanged = false;
		}
		GC.KeepAlive(this);
	}
	object ICloneable.Clone()
	{
		return this.Clone();
	}
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		return new CogBarcodeParamsRSS(this);
	}
	private static StateFlagsCollection _stateFlags;
	/// <summary>
	/// The lock on the type makes the check and the creation atomic, so concurrent first callers
	/// cannot build two collections.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsRSS));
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
	private const long Sf0 = 1;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
	public static long SfEnabled;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Type may have changed.")]
	public static long SfType;
	private static long forceInit;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	private CogChangedEventHandler Changed_;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public override event CogChangedEventHandler Changed
	{
		// Locking the instance around Combine and Remove keeps concurrent subscriptions from
		// overwriting each other; Combine with a null list just returns the added handler.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			Changed_ = (CogChangedEventHandler)System.Delegate.Combine(Changed_, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			Changed_ = (CogChangedEventHandler)System.Delegate.Remove(Changed_, value);
		}
	}
	/// <summary>
	/// The local copy protects against a concurrent unsubscribe between the test and the call; a
	/// handler that throws stops the rest and passes the exception to the caller.
	/// </summary>
	[SpecialName]
	protected void raise_Changed(object sender, CogChangedEventArgs e)
	{
		CogChangedEventHandler handler = Changed_;
		if (handler != null)
		{
			handler(sender, e);
		}
	}

	/// <summary>
	/// Returns a Normal GCHandle to a new wrapper around impl, so the wrapper stays alive until the
	/// receiver of the IntPtr frees the handle.
	/// </summary>
	[CogDocNone]
	private class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsRSS(impl));
		}
	}
	[CogDocNone]
	private static ICogComanagedCreator Creator = new CogBarcodeParamsRSS.CreatorClass();
}
}
#pragma warning restore 1591
