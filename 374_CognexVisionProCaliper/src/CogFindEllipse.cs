/*
 * Wraps a lazily created native object that holds an ellipse finder's run parameters. It uses the
 * same pattern as the circle result: GetComPointer builds the native instance from a static
 * factory on first use and rejects use after disposal, and serialization, deserialization and
 * GetImpl all pass through it. It also adds change notification. The Sf constants are single-bit
 * masks that are combined in Changed event arguments. One StateFlagsCollection is built per type
 * and shared by all instances. Subscribers are kept in a multicast delegate whose add and remove
 * accessors are synchronized. When serializing for persistence, the HasChanged flag is cleared
 * after the native state has been written.
 */
namespace Cognex.VisionPro.Caliper;

using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindEllipse"]/CONTENT' />
[
Serializable,
CogDocSummary("Class which contains the run parameters of an ellipse finder."),
CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogFindEllipse\"]/CONTENT' />")
]
public partial class CogFindEllipse : CogObjectBase, IDaltaVanInternal, System.IDisposable, System.ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
{
	#pragma warning disable 414
	/// <summary>
	/// Excluded from serialization, and null until GetComPointer creates the native object.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe global::ICogFindEllipse_Disp *__com;
	[CogDocNone]
	protected bool __disposed;
	/// <summary>
	/// Shared by all instances. It must be set before any instance without a pointer calls
	/// GetComPointer.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	#pragma warning restore 414

	/// <summary>
	/// The disposed check runs before lazy creation, so a disposed wrapper throws instead of
	/// allocating a new native object.
	/// </summary>
	[CogDocNone]
	internal unsafe virtual global::ICogFindEllipse_Disp *GetComPointer()
	{
		if (__disposed) throw new System.ObjectDisposedException("CogFindEllipse");
		if (__com == null) attachCom((global::ICogFindEllipse_Disp *) __factory.CreateInstance());
		return __com;
	}

	/// <summary>
	/// Forces the native object to exist, then passes it to Module1.lc together with the incoming
	/// SerializationInfo.
	/// </summary>
	private unsafe CogFindEllipse(SerializationInfo info, StreamingContext context)
	{
		Module1.lc((global::IUnknown*)GetComPointer(), info, context);
	GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFindEllipse()
		{}

	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFindEllipse(System.IntPtr impl)
	{
		// Uses the supplied pointer through SetImpl instead of creating one from the factory.
		SetImpl(impl);
	}

	[CogDocNone]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		// On a new instance, this call creates the native object as a side effect.
		System.IntPtr ip = (System.IntPtr)GetComPointer();
		return ip;
	}



	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void DisposeManaged()
	{
		vt();
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindEllipse"]//interface[@name="ISerializable"]/method[@name="GetObjectData"]/*' />
	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindEllipse"]//interface[@name="ISerializable"]/method[@name="GetObjectData"]/*' />
	protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
		// The native state is written first. The flag is cleared afterwards, and only when the
		// context includes the Persistence bit; other contexts such as cloning keep the flag.
		Module1.lb((global::IUnknown*)GetComPointer(), info, context);
		// Dirty flag shouldn't be preserved during serialization.
		if ((context.State & StreamingContextStates.Persistence) != 0) ((ICogHasChanged)this).HasChanged = false;
		// Keeps the wrapper alive until the native serialization call has finished.
		GC.KeepAlive(this);
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindEllipse"]//interface[@name="ICloneable"]/method[@name="Clone"]/*' />
	System.Object System.ICloneable.Clone()
	{
		return this.Clone();
	}

	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual System.Object Clone()
	{
		// The copy comes from the constructor overload that takes an existing CogFindEllipse.
		return new CogFindEllipse(this);
	}

	/// <summary>
	/// Synchronized on a static method locks on the type. Two threads that call it at the same time
	/// therefore still build only one collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private static StateFlagsCollection getStateFlags() {
		if (_stateFlags == null) _stateFlags = new StateFlagsCollection(typeof(CogFindEllipse));
		return _stateFlags;
	}

	/// <summary>
	/// Every instance returns the same type-wide collection, which is built from
	/// typeof(CogFindEllipse).
	/// </summary>
	StateFlagsCollection ICogChangedEvent.StateFlags
	{
		get {
			return getStateFlags();
		}
	}

	private static StateFlagsCollection _stateFlags;

	/// <summary>
	/// Each flag is a distinct power of two, so flags combine with bitwise OR. For example, a
	/// change to NumCalipers and CaliperRunParams gives 0x01 | 0x08 = 0x09, and a test with 0x09
	/// &amp; SfCaliperRunParams is non-zero.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumCalipers may have changed.")]
	public const long SfNumCalipers = 0x01L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchLength may have changed.")]
	public const long SfCaliperSearchLength = 0x02L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperProjectionLength may have changed.")]
	public const long SfCaliperProjectionLength = 0x04L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperRunParams may have changed.")]
	public const long SfCaliperRunParams = 0x08L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedEllipticalArc may have changed.")]
	public const long SfExpectedEllipticalArc = 0x10L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumToIgnore may have changed.")]
	public const long SfNumToIgnore = 0x20L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DecrementNumToIgnore may have changed.")]
	public const long SfDecrementNumToIgnore = 0x40L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CaliperSearchDirection may have changed.")]
	public const long SfCaliperSearchDirection = 0x80L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ExpectedOrientation may have changed.")]
	public const long SfExpectedOrientation = 0x100L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FitConstraint may have changed.")]
	public const long SfFitConstraint = 0x200L;

	private const long Sf0 = 0x01L;

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindEllipse"]//interface[@name="ICogChangedEvent"]/event[@name="Changed"]/*' />
	[
	CogDocSummary("Occurs when one or more parts of the object's state may have changed.")
	]
	public virtual event CogChangedEventHandler Changed {
		// Delegate.Combine and Delegate.Remove return a new delegate, so the field is replaced as
		// a whole. The instance lock prevents two concurrent adds from losing a subscriber.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { this.changedHandler = (CogChangedEventHandler) System.Delegate.Combine(this.changedHandler, value); }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { this.changedHandler = (CogChangedEventHandler) System.Delegate.Remove(this.changedHandler, value); }
	}
	/// <summary>
	/// Null when nobody is subscribed.
	/// </summary>
	private CogChangedEventHandler changedHandler;
	[System.Runtime.CompilerServices.SpecialName]
	protected virtual void raise_Changed(object arg1, CogChangedEventArgs arg2)
	{
		// Copying to a local means a concurrent remove between the null check and the call cannot
		// leave a null delegate to invoke.
		var evt = this.changedHandler;
		if (evt != null) evt(arg1, arg2);
	}
	
	/// <summary>
	/// disposing is true from the public Dispose and false on the finalizer path. Both paths reach
	/// vt.
	/// </summary>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
		if (disposing) DisposeManaged();
		else {
			vt();
		}
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindEllipse"]//interface[@name="IDisposable"]/method[@name="Dispose"]/*' />
	public sealed override void Dispose() {
		// Suppressing finalization after cleanup stops the finalizer from calling Dispose(false) a
		// second time.
		Dispose(true);
		GC.SuppressFinalize(this);
	}


	private static long forceInit;

	[CogDocNone]
	protected static ICogComanagedCreator Creator;
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			// The returned handle keeps the new wrapper alive until whoever receives it frees the
			// GCHandle.
			return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogFindEllipse(impl));
		}
	}
}
