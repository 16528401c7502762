/*
 * Manages a native COM parameter object through a managed class whose native side is made only
 * when first needed. GetComPointer is the single route to that object: it refuses disposed
 * wrappers, asks the static factory for an instance when __com is zero, and caches it. Both
 * serialization directions pass through that pointer, using Module1.sw for reading and Module1.sv
 * for writing. Changed keeps a per-instance handler list, and the StateFlagsCollection is shared
 * per type and built lazily under a lock.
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
[Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsPharmacodeEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
[CogDocSummary("Class containing the Pharmacode parameters.")]
[Obsolete("Please use CogIDTool instead.", false)]
public partial class CogBarcodeParamsPharmacode : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent
{
	/// <summary>
	/// Excluded from serialization because a raw native address has no meaning in the restored
	/// object; the parameter values travel through GetObjectData instead.
	/// </summary>
	[NonSerialized, CogDocNone]
	private unsafe ICogBarcodeParamsPharmacode_Disp *	__com;
	[CogDocNone]
	private bool									__disposed;
	[CogDocNone]
	private static ccComFactory					__factory;
	/// <summary>
	/// Checking __disposed before the zero test keeps a disposed wrapper from silently getting a
	/// new native object; when the pointer is zero a factory instance is attached, and every later
	/// call returns that cached pointer.
	/// </summary>
	[CogDocNone]
	internal unsafe ICogBarcodeParamsPharmacode_Disp * GetComPointer()
	{
		if (__disposed)
		{
			throw new ObjectDisposedException("CogBarcodeParamsPharmacode");
		}
		if ((IntPtr)__com == (IntPtr)0)
		{
			attachCom((ICogBarcodeParamsPharmacode_Disp *)__factory.CreateInstance());
		}
		return __com;
	}
	/// <summary>
	/// Module1.sw gets the pointer only after GetComPointer has made sure one exists; GC.KeepAlive
	/// keeps the wrapper alive until the native call returns, so its raw pointer cannot outlive it.
	/// </summary>
	private unsafe CogBarcodeParamsPharmacode(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		Module1.sw((IUnknown *)GetComPointer(), info, context);
		GC.KeepAlive(this);
	}
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogBarcodeParamsPharmacode()
	{
	}
	/// <summary>
	/// Hands an existing native pointer to SetImpl instead of letting GetComPointer create one;
	/// CreatorClass builds its wrappers this way.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogBarcodeParamsPharmacode(IntPtr impl)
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
	/// The Persistence test uses a bitwise AND on context.State: a context with that bit clears
	/// HasChanged after saving, while a Clone or Remoting context gives zero and leaves the flag
	/// untouched.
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
		return new CogBarcodeParamsPharmacode(this);
	}
	private static StateFlagsCollection _stateFlags;
	/// <summary>
	/// On a static method Synchronized locks the type, so the null check and the creation happen as
	/// one step and every caller shares one collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsPharmacode));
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
	private static long forceInit;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	private CogChangedEventHandler Changed_;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public override event CogChangedEventHandler Changed
	{
		// Each accessor locks the instance, so simultaneous subscribe and unsubscribe calls cannot
		// lose one another's update to Changed_.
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
	/// Reading Changed_ once into a local means a handler removed on another thread after the null
	/// check cannot cause a NullReferenceException; handlers run in turn on the calling thread.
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
	/// GCHandle.Alloc with the default Normal type pins the new wrapper's lifetime to the handle,
	/// so whoever receives the IntPtr must free it or the wrapper is never collected.
	/// </summary>
	[CogDocNone]
	private class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsPharmacode(impl));
		}
	}
	[CogDocNone]
	private static ICogComanagedCreator Creator = new CogBarcodeParamsPharmacode.CreatorClass();
}
}
#pragma warning restore 1591
