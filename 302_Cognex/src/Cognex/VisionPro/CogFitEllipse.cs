/*
 * Wraps a native COM object behind a managed CogObjectBase subclass that can be serialized and
 * cloned and reports changes through a Changed event. GetComInstance attaches a native object from
 * a static factory on first use, and serialization, cloning and property listing reach native
 * state through it. The Sf bit constants name the parts of state a Changed event can flag, and one
 * StateFlagsCollection is built and then shared by every instance. GetProperties exposes each
 * point's X and Y as indexed property descriptors.
 */
using System;
using System.ComponentModel;
using System.Xml.Schema;
using CogGuid = System.Guid;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace Cognex.VisionPro
{
/// <summary>
/// <p>This class takes a collection of 2D points and fits an ellipse to those points.</p>
/// </summary>
/// <remarks><p>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogFitEllipse"]/CONTENT' />
/// </p></remarks>
[CogDocSummary("Class for fitting an ellipse to a set of points.")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFitEllipse\"]/CONTENT' />")]
[Serializable]
public partial class CogFitEllipse : CogObjectBase, IDaltaVanInternal, ISerializable, ICloneable, ICogHasChanged, ICogChangedEvent
{
	[CogDocNone] static protected ccComFactory __factory;

	[NonSerialized()] [CogDocNone] new unsafe protected ICogFitEllipse_Disp* comPointer;

	[CogDocNone] protected bool __disposed;

	[CogDocNone] static protected ICogComanagedCreator Creator;
	#region Construction/Disposal

	/// <summary>
	/// Returns the native object, attaching one from __factory when none is held yet. Throws
	/// ObjectDisposedException once __disposed is set.
	/// </summary>
	[CogDocNone] internal unsafe virtual ICogFitEllipse_Disp* GetComInstance()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogFitEllipse");
		if (comPointer==null)
			attachCom((ICogFitEllipse_Disp*)__factory.CreateInstance());
		return comPointer;
	}

	
	/// <summary>
	/// Constructs a new instance of this class.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFitEllipse ()
	{
	}

		
	/// <summary>
	/// Constructs a new instance of this class using com pointer.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFitEllipse (System.IntPtr impl)
	{
		SetImpl(impl);
	}


	[CogDocNone] unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		System.IntPtr impl = new System.IntPtr((void*)GetComInstance());
		return impl;
	}

	#endregion

	#region Serialization

	/// <summary>
	/// Forwards to the protected virtual GetObjectData, so formatters reach a derived class's
	/// override.
	/// </summary>
	void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	// Constructor called by deserialization
	private unsafe CogFitEllipse (SerializationInfo info, StreamingContext context)
	{
		// All state comes from the native object through Module1.bdq, so the native object is
		// attached here rather than on first later use.
		Module1.bdq((IUnknown*)GetComInstance(), info, context);
      GC.KeepAlive(this);
	}

	/// <summary>
	/// <p>Serializes this object.  Commonly called by serialization formatters.</p>
	/// </summary>
	protected virtual unsafe void GetObjectData (SerializationInfo info, StreamingContext context)
	{
		// State owned by COM object.
		Module1.bdp((IUnknown*)GetComInstance(), info, context);
		// Only a context carrying the Persistence flag clears HasChanged. A context whose State is
		// Clone alone leaves it as it was.
		if ((context.State & StreamingContextStates.Persistence) != 0)
			((ICogHasChanged)this).HasChanged = false;
		GC.KeepAlive(this);
	}

	#endregion

	#region Copying/Cloning
	/// <summary>
	/// Forwards to the virtual Clone, so ICloneable callers get a derived class's copy.
	/// </summary>
	object ICloneable.Clone ()
	{
		return
		 (Clone());
	}

	/// <summary>
	/// <p>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this
	/// method; other clients who wish to clone this instance should call ICloneable.Clone.
	/// See also CogSerializer.DeepCopyObject</p>
	/// </summary>
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone ()
	{
		return (new CogFitEllipse(this));
	}
	#endregion

	#region Run Behavior

	private static StateFlagsCollection _stateFlags;
	/// <summary>
	/// Synchronized on a static method locks on the type, so concurrent first callers cannot build
	/// two collections. Later calls return the cached one.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)] static private StateFlagsCollection getStateFlags ()
	{
		if (_stateFlags==null)
			_stateFlags = new StateFlagsCollection(typeof(CogFitEllipse));
		return _stateFlags;
	}

	StateFlagsCollection ICogChangedEvent.StateFlags {
		get {return getStateFlags();}
	}
	#endregion

	#region Signals
	CogChangedEventHandler changedHandler;
	[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
	public virtual event CogChangedEventHandler Changed {
		[MethodImpl(MethodImplOptions.Synchronized)] add {changedHandler += (CogChangedEventHandler)value;}
		[MethodImpl(MethodImplOptions.Synchronized)] remove {changedHandler -= (CogChangedEventHandler)value;}
	}

	[SpecialName()] protected virtual void raise_Changed (object value0, CogChangedEventArgs value1)
	{
		// Copying the delegate to a local means a handler removed on another thread after the null
		// test cannot leave a null to invoke.
		CogChangedEventHandler handler = changedHandler;
		if (handler!=null) handler(value0, value1);
	}
	#endregion
	#region Methods

	protected override PropertyDescriptorCollection GetProperties (Attribute[] attributes)
	{
		// Starts from the base descriptors and appends two per point. For example, NumPoints 3
		// adds X and Y for indices 0, 1 and 2, six in all, while NumPoints 0 returns only the base
		// set.
		ArrayList propDescs = new ArrayList((ICollection)base.GetProperties(attributes));
		Type me = typeof(CogFitEllipse);
		for (int i = 0; i < NumPoints; ++i) {
			object[] listIdx = new object[]{i};
			// The same one-element index array is passed to both GetX and SetX, so reading and
			// editing a property address the same point.
			propDescs.Add(new CogMethodDescriptor("X", me.GetMethod("GetX"), listIdx, me.GetMethod("SetX"), listIdx, me));
			propDescs.Add(new CogMethodDescriptor("Y", me.GetMethod("GetY"), listIdx, me.GetMethod("SetY"), listIdx, me));
		}
		return new PropertyDescriptorCollection(
		 (propDescs.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]));
	}

	#endregion

	#region Dispose

	/// <summary>
	/// <p>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</p>
	/// </summary>
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void DestroyInstance ()
	{
		ReleaseNative();
	}

	/// <summary>
	/// Both branches end in ReleaseNative. The disposing path simply goes through DestroyInstance
	/// first.
	/// </summary>
	[HandleProcessCorruptedStateExceptions] protected virtual void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			DestroyInstance();
		else
			ReleaseNative();
	}

	/// <summary>
	/// GC.SuppressFinalize stops the runtime from finalizing the object after this explicit
	/// release.
	/// </summary>
	public sealed override void Dispose ()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion
	#region Nested Creator Class
	
	[CogDocNone] protected class CreatorClass : ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance (System.IntPtr impl)
		{
			// Returns a GCHandle to a new wrapper around impl, which keeps that wrapper alive
			// until the handle is freed.
			return ((System.IntPtr)GCHandle.Alloc(new CogFitEllipse(impl)));
		}

	}
	#endregion
	/// <summary>
	/// Each value is a distinct single bit, so masks combine them. For example, SfGetX | SfGetY =
	/// 0x2 | 0x4 = 0x6 flags both coordinate getters.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
	public const long SfNumPoints = 0x1L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetX may have changed.")]
	public const long SfGetX = 0x2L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetY may have changed.")]
	public const long SfGetY = 0x4L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumToIgnore may have changed.")]
	public const long SfNumToIgnore = 0x8L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RotationConstraintEnabled may have changed.")]
	public const long SfRotationConstraintEnabled = 0x10L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RotationConstraint may have changed.")]
	public const long SfRotationConstraint = 0x20L;
	static private long forceInit;
	private const long Sf0 = 0x1L;
}

}
