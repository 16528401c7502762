/*
 * Keeps a native COM parameter object behind a managed class that creates it lazily, serializes
 * through it and reports changes. All native access funnels through GetComPointer, which throws
 * after disposal, asks the static factory for an object when __com is zero, and caches the result.
 * The private constructor passes stream data and the pointer to Module1.sw, and GetObjectData
 * passes them to Module1.sv, resetting HasChanged for persistent saves. Listeners subscribe to
 * Changed on each instance, while the StateFlagsCollection and the Sf bit fields are static and
 * shared by all instances. CreatorClass lets native code obtain a managed wrapper for a pointer it
 * already holds.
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
[Editor("Cognex.VisionPro.Barcode.Implementation.Internal.CogBarcodeParamsUpcEanEditV2, Cognex.VisionPro.Barcode.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("this class is deprecated. Please use CogIDTool instead")]
[CogDocSummary("Class containing the UPC/EAN parameters.")]
[Obsolete("Please use CogIDTool instead.", false)]
public partial class CogBarcodeParamsUpcEan : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, System.Runtime.Serialization.ISerializable, ICogHasChanged, ICogChangedEvent
{
	/// <summary>
	/// Left out of serialization because a native address cannot be carried across; GetObjectData
	/// and the deserializing constructor move the state instead.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	private unsafe ICogBarcodeParamsUpcEan_Disp *	__com;
	[CogDocNone]
	private bool									__disposed;
	[CogDocNone]
	private static ccComFactory					__factory;
	/// <summary>
	/// Test order matters: the disposed check comes before the zero check, so disposal is reported
	/// instead of being hidden by a fresh factory instance. After attachCom stores the created
	/// pointer, later calls skip creation and return it unchanged.
	/// </summary>
	[CogDocNone]
	internal unsafe ICogBarcodeParamsUpcEan_Disp * GetComPointer()
	{
		if (__disposed)
		{
			throw new ObjectDisposedException("CogBarcodeParamsUpcEan");
		}
		if ((IntPtr)__com == (IntPtr)0)
		{
			attachCom((ICogBarcodeParamsUpcEan_Disp *)__factory.CreateInstance());
		}
		return __com;
	}
	/// <summary>
	/// By the time Module1.sw runs, GetComPointer has supplied a native object; GC.KeepAlive stops
	/// the collector from finalizing the wrapper before the native call has returned.
	/// </summary>
	private unsafe CogBarcodeParamsUpcEan(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		Module1.sw((IUnknown *)GetComPointer(), info, context);
		GC.KeepAlive(this);
	}
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogBarcodeParamsUpcEan()
	{
	}
	/// <summary>
	/// Binds the given pointer through SetImpl instead of having GetComPointer create one;
	/// CreatorClass constructs wrappers this way.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogBarcodeParamsUpcEan(IntPtr impl)
	{
		((IDaltaVanInternal)this).SetImpl(impl);
	}
	/// <summary>
	/// Goes through GetComPointer, so asking a new wrapper for its implementation creates the
	/// native object, and asking a disposed one throws.
	/// </summary>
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
	/// The AND with Persistence is nonzero only for contexts that carry that bit, and only those
	/// clear HasChanged; a Clone context gives zero and keeps any pending change visible.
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
		return new CogBarcodeParamsUpcEan(this);
	}
	private static StateFlagsCollection _stateFlags;
	/// <summary>
	/// As a synchronized static method it holds the type lock, so two threads making the first call
	/// end up sharing one collection instead of building two.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags()
	{
		if (_stateFlags == null)
		{
			_stateFlags = new StateFlagsCollection(typeof(CogBarcodeParamsUpcEan));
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
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AddOnEnabled may have changed.")]
	public static long SfAddOnEnabled;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UPCE1Enabled may have changed.")]
	public static long SfUPCE1Enabled;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by UPCEExpanded may have changed.")]
	public static long SfUPCEExpanded;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EAN8AddOnValid may have changed.")]
	public static long SfEAN8AddOnValid;
	private static long forceInit;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	private CogChangedEventHandler Changed_;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public override event CogChangedEventHandler Changed
	{
		// The instance lock around each accessor keeps concurrent add and remove calls from losing
		// updates; removing a handler that was never added leaves the list as it was.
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
	/// Copying Changed_ first keeps a handler removed on another thread from causing a null call;
	/// handlers run in order on the raising thread, and an exception in one stops the rest.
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
	/// GCHandle.Alloc keeps the new wrapper alive for as long as the returned handle exists, so the
	/// receiver owns that handle and must free it.
	/// </summary>
	[CogDocNone]
	private class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr)GCHandle.Alloc(new CogBarcodeParamsUpcEan(impl));
		}
	}
	[CogDocNone]
	private static ICogComanagedCreator Creator = new CogBarcodeParamsUpcEan.CreatorClass();
}
}
#pragma warning restore 1591
