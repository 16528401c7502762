/*
 * Wraps a native distance tool for two line segments as a managed CogToolBase subclass, forwarding
 * serialization, record creation and disposal to the native object. GetSegmentComPointer is the
 * only route to that object; it rejects use after disposal and creates the instance from __factory
 * the first time one is needed. As a result the parameterless constructor's body creates nothing
 * native, while the IntPtr constructor and CreatorClass wrap an existing native object.
 * Serialization writes base state and then native state, and the deserializing constructor reads
 * them in that order. Dispose frees the native side first, then always runs the base cleanup.
 */
using System;
using System.Security;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Dimensioning
{
/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentSegmentTool"]/CONTENT/ClassDef/*' />
[Serializable, 
CogDefaultToolInputTerminal (0, "InputImage", "InputImage"), 
CogDefaultToolInputTerminal (1, "SegmentA", "SegmentA"), 
CogDefaultToolInputTerminal (2, "SegmentB", "SegmentB"), 
CogDefaultToolOutputTerminal (0, "Distance", "Distance"), 
CogDefaultToolOutputTerminal (1, "SegmentAX", "SegmentAX"), 
CogDefaultToolOutputTerminal (2, "SegmentAY", "SegmentAY"), 
CogDefaultToolOutputTerminal (3, "SegmentBX", "SegmentBX"), 
CogDefaultToolOutputTerminal (4, "SegmentBY", "SegmentBY"), 
Editor ("Cognex.VisionPro.Dimensioning.CogDistanceSegmentSegmentEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
CogDocSummary ("Tool that measures the distance between two line segments."), 
CogDocRemarks ("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistanceSegmentSegmentTool\"]/CONTENT' />"), 
]
public partial class CogDistanceSegmentSegmentTool : CogToolBase, IDaltaVanInternal, IDisposable
{
	/// <summary>
	/// Hides the base factory with a static one for this class, which GetSegmentComPointer uses to
	/// make the native instance.
	/// </summary>
	[CogDocNone]
	new protected static ccComFactory __factory=null;
	/// <summary>
	/// Excluded from serialization because a native address cannot be restored; native state is
	/// written by _serialize, and a new pointer is created on deserialization.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogDistanceSegmentSegmentTool_Disp *comPointer=null;
	/// <summary>
	/// Hides the base flag; this copy is what GetSegmentComPointer tests before returning the
	/// pointer.
	/// </summary>
	[CogDocNone]
	new protected bool __disposed=false;
	[CogDocNone]
	new protected static ICogComanagedCreator Creator=null;

	/// <summary>
	/// Same value, 32, as SfLastRunRecordEnable, the lowest change bit declared here.
	/// </summary>
	private const long Sf0=32L;
	/// <summary>
	/// The Sf values are separate powers of two from 32 to 32768, so they combine in one change
	/// mask: SfSegmentA plus SfDistance is 512 + 32768 = 33280, and ANDing that mask with
	/// SfSegmentB (1024) gives 0.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable=32L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable=64L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable=128L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage=256L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentA may have changed.")]
	public const long SfSegmentA=512L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentB may have changed.")]
	public const long SfSegmentB=1024L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentAX may have changed.")]
	public const long SfSegmentAX=2048L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentAY may have changed.")]
	public const long SfSegmentAY=4096L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentBX may have changed.")]
	public const long SfSegmentBX=8192L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentBY may have changed.")]
	public const long SfSegmentBY=16384L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
	public const long SfDistance=32768L;

	private static long forceInit;

	/// <summary>
	/// This is the gateway every native call below uses. It throws ObjectDisposedException after
	/// __disposed is set, and when comPointer is null it passes a fresh instance from __factory to
	/// attachCom, so creation happens on the first native access.
	/// </summary>
	[CogDocNone]
	internal unsafe virtual ICogDistanceSegmentSegmentTool_Disp *GetSegmentComPointer()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogDistanceSegmentSegmentTool");
		if (comPointer==null)
			attachCom( (ICogDistanceSegmentSegmentTool_Disp *) __factory.CreateInstance());
		return comPointer;
	}

	/// <summary>
	/// Lets native code wrap an instance it holds in a managed tool; the normal GCHandle returned
	/// as an IntPtr keeps that tool alive until the handle is freed.
	/// </summary>
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr) GCHandle.Alloc((System.Object) new CogDistanceSegmentSegmentTool(impl));
		}
	}

	/// <summary>
	/// The base constructor reads base state from info first, then _deserialize fills the native
	/// instance from GetSegmentComPointer.
	/// </summary>
	private unsafe CogDistanceSegmentSegmentTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info, context)
	{
		bool success=false;
		try
		{
			_deserialize( GetSegmentComPointer(), info, context);
			// Keeps this object alive past the native call, so the finalizer cannot release the
			// native instance while _deserialize is using it.
			GC.KeepAlive(this);
			success=true;
		}
		finally
		{
			// If anything threw before success was set, the half-built object is disposed here and
			// the exception goes on to the caller.
			if (!success) 
				base.Dispose(true); 
		}
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentSegmentTool"]/CONTENT/Constructor1/*' />
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogDistanceSegmentSegmentTool()
	{
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentSegmentTool"]/CONTENT/Constructor2/*' />
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogDistanceSegmentSegmentTool(System.IntPtr impl)
	{
		// Takes over an existing native instance through SetImpl instead of creating one,
		// disposing itself if that fails.
		bool success=false;
		try
		{
			SetImpl(impl);
			success=true;
		}
		finally
		{
			if (!success) 
				base.Dispose(true); 
		}
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentSegmentTool"]/CONTENT/GetImpl/*' />
	[CogDocNone]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		// Returns the raw native address, creating the native instance first if needed.
		System.IntPtr ret =new System.IntPtr(GetSegmentComPointer());
		return ret;
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentSegmentTool"]/CONTENT/GetObjectData/*' />
	protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		// Writes base state before native state, matching the order in which the deserializing
		// constructor reads them back.
		base.GetObjectData(info, context);
		_serialize( GetSegmentComPointer(), info, context);
		GC.KeepAlive(this);
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentSegmentTool"]/CONTENT/public_Clone/*' />
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override System.Object Clone()
	{
		return new CogDistanceSegmentSegmentTool(this);
	}

	/// <summary>
	/// The record is built from the native instance by CogComanagedToolUtility, which is given only
	/// the instance and the record.
	/// </summary>
	protected override unsafe void InternalCreateCurrentRecord(
		Cognex.VisionPro.ICogRecord newRecord,
		System.Int32 currentRecordEnable
	)
	{
		IntPtr instance=new System.IntPtr(GetSegmentComPointer());
		CogComanagedToolUtility.CreateCurrentRecord(instance,newRecord);
		GC.KeepAlive(this);
	}

	protected override unsafe void InternalCreateLastRunRecord(
		Cognex.VisionPro.ICogRecord newRecord,
		System.Int32 lastRunRecordEnable,
		System.Int32 lastRunRecordDiagEnable
	)
	{
		IntPtr instance=new System.IntPtr(GetSegmentComPointer());
		CogComanagedToolUtility.CreateLastRunRecord(instance,newRecord);
		GC.KeepAlive(this);
	}

	[CogDocNone]
	protected override CogToolResultConstants InternalRun(ref String message)
	{
		return (CogToolResultConstants) (-1);
	}

	/// <summary>
	/// Explicit-dispose route; it runs the same native release, _finalize, that the finalizer route
	/// calls directly.
	/// </summary>
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void _destroy()
	{
		this._finalize();
	}

	/// <summary>
	/// Lets this method's handling apply to corrupted-state exceptions raised while tearing down
	/// the native side, so the base Dispose in finally still runs.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		// true comes from an explicit Dispose and false from the finalizer; in both cases the
		// native side is released before the base.
		if (disposing)
		{
			try
			{
				this._destroy();
			}
			finally
			{
				// Kept in finally so base cleanup runs even when the native release throws; that
				// exception then propagates.
				base.Dispose(true);
			}
		}
		else
		{
			try
			{
				this._finalize();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	} //DistanceSegmentSegment Dispose method
} //DistanceSegmentSegment class
} //Cognex.VisionPro.Dimensioning namespace
