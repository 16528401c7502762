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
[Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsCodabarEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
[CogDocSummary("Class containing the Codabar parameters.")]
[Obsolete("Please use CogIDTool instead.", false)]
public partial class CogBarcodeParamsCodabar : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent
{
	/// <summary>
	/// Not serialized: the Codabar settings are saved through sv and restored through sw, not as a
	/// raw pointer value.
	/// </summary>
	[NonSerialized][CogDocNone]
	private unsafe ICogBarcodeParamsCodabar_Disp *	__com;
	[CogDocNone]
	private bool									__disposed;
	[CogDocNone]
	private static ccComFactory					__factory;
	/// <summary>
	/// Creates the native settings object only when first needed. A disposed instance always throws
	/// here, whether or not a native object was created earlier.
	/// </summary>
	[CogDocNone]
	internal unsafe ICogBarcodeParamsCodabar_Disp * GetComPointer()
	{
		if (__disposed)
		{
			throw new ObjectDisposedException("CogBarcodeParamsCodabar");
		}
		if ((IntPtr)__com == (IntPtr)0)
		{
			attachCom((ICogBarcodeParamsCodabar_Disp *)__factory.CreateInstance());
		}
		return __com;
	}
	/// <summary>
	/// The pointer is obtained first so sw loads the saved values into a newly created native
	/// object instead of a null one.
	/// </summary>
	private unsafe CogBarcodeParamsCodabar(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		Module1.sw((IUnknown *)GetComPointer(), info, context);
		// Without this, the runtime could consider this instance unreachable during the native
		// call and finalize it early.
		GC.KeepAlive(this);
	}
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogBarcodeParamsCodabar()
	{
	}
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogBarcodeParamsCodabar(IntPtr impl)
	{
		((IDaltaVanInternal)this).SetImpl(impl);
	}
	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		return new IntPtr(GetComPointer());
	}
	/// <summary>
	/// The order matters: SuppressFinalize first, then Dispose(true), so the finalizer never
	/// repeats the cleanup.
	/// </summary>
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
	/// GetComPointer may create the native object, so saving an unused instance writes default
	/// Codabar settings.
	/// </summary>
	protected virtual unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		Module1.sv((IUnknown *)GetComPointer(), info, context);
		// Saving in a persistence context marks the object unchanged; clones and other
		// non-persistent saves leave HasChanged as it was.
		if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != (System.Runtime.Serialization.StreamingContextStates)0)
		{
			((ICogHasChanged)this).HasChanged = false;
		}
		// Keeps this instance alive while sv still uses its native pointer.
		GC.KeepAlive(this);
	}
	object ICloneable.Clone()
	{
		return this.Clone();
	}
	/// <summary>
	/// Returns a new object built from this one. Overrides in derived classes are reached through
	/// ICloneable.Clone.
	/// </summary>
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		return new CogBarcodeParamsCodabar(this);
	}
	private static StateFlagsCollection _stateFlags;
	/// <summary>
	/// Synchronized static method, so two threads cannot both see null and build separate
	/// collections for this type.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsCodabar));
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
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LengthMin may have changed.")]
	public static long SfLengthMin;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LengthMax may have changed.")]
	public static long SfLengthMax;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by HasCheckChar may have changed.")]
	public static long SfHasCheckChar;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TransmitCheckChar may have changed.")]
	public static long SfTransmitCheckChar;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TransmitStartStop may have changed.")]
	public static long SfTransmitStartStop;
	private static long forceInit;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	private CogChangedEventHandler Changed_;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public override event CogChangedEventHandler Changed
	{
		// Add and remove lock on the instance, so concurrent Combine and Remove calls cannot
		// overwrite each other's result.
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
	[SpecialName]
	protected void raise_Changed(object sender, CogChangedEventArgs e)
	{
		// The local copy makes the null check and the call see the same delegate, even if another
		// thread unsubscribes in between.
		CogChangedEventHandler handler = Changed_;
		if (handler != null)
		{
			handler(sender, e);
		}
	}

	[CogDocNone]
	private class CreatorClass : ICogComanagedCreator
	{
		/// <summary>
		/// Builds a managed wrapper around a native pointer. The normal GCHandle keeps the wrapper
		/// alive until the caller frees it.
		/// </summary>
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsCodabar(impl));
		}
	}
	[CogDocNone]
	private static ICogComanagedCreator Creator = new CogBarcodeParamsCodabar.CreatorClass();
}
}
#pragma warning restore 1591
