/*
 * Wraps a native segment-to-ellipse distance tool in a managed CogToolBase subclass, and hands
 * serialization, record creation and disposal on to that native object. Every member reaches the
 * native object through GetEllipseComPointer, which refuses use after disposal and creates the
 * instance from __factory the first time it is needed. The parameterless constructor's body
 * therefore allocates nothing native, while the IntPtr constructor and CreatorClass wrap a native
 * object that already exists. Serialization writes base state before native state, and the
 * deserializing constructor reads them back in that same order. Dispose releases the native side
 * first and then always lets the base class clean up.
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
/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentEllipseTool"]/CONTENT/ClassDef/*' />
[Serializable, 
CogDefaultToolInputTerminal (0, "InputImage", "InputImage"), 
CogDefaultToolInputTerminal (1, "Segment", "Segment"), 
CogDefaultToolInputTerminal (2, "Ellipse", "Ellipse"), 
CogDefaultToolOutputTerminal (0, "Distance", "Distance"), 
CogDefaultToolOutputTerminal (1, "SegmentX", "SegmentX"), 
CogDefaultToolOutputTerminal (2, "SegmentY", "SegmentY"), 
CogDefaultToolOutputTerminal (3, "EllipseX", "EllipseX"), 
CogDefaultToolOutputTerminal (4, "EllipseY", "EllipseY"), 
Editor ("Cognex.VisionPro.Dimensioning.CogDistanceSegmentEllipseEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
CogDocSummary ("Tool that measures the distance between a line segment and an ellipse."),
CogDocRemarks ("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistanceSegmentEllipseTool\"]/CONTENT' />"),
]
public partial class CogDistanceSegmentEllipseTool : CogToolBase, IDaltaVanInternal, IDisposable
{
	/// <summary>
	/// Hides the base class's factory with this class's own static one, which GetEllipseComPointer
	/// uses to create the native instance.
	/// </summary>
	[CogDocNone]
	new protected static ccComFactory __factory=null;
	/// <summary>
	/// Kept out of serialization because a raw native address cannot be restored; the native state
	/// travels through _serialize, and a fresh pointer is obtained on deserialization.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogDistanceSegmentEllipseTool_Disp *comPointer=null;
	/// <summary>
	/// Hides the base flag, so GetEllipseComPointer checks this copy before handing out the native
	/// pointer.
	/// </summary>
	[CogDocNone]
	new protected bool __disposed=false;
	[CogDocNone]
	new protected static ICogComanagedCreator Creator=null;

	/// <summary>
	/// Has the same value, 32, as SfLastRunRecordEnable, the lowest change bit declared here.
	/// </summary>
	private const long Sf0=32L;
	/// <summary>
	/// The Sf bits are distinct powers of two from 32 to 32768, so several can share one change
	/// mask: SfSegment plus SfDistance is 512 + 32768 = 33280, and ANDing that mask with SfEllipse
	/// (1024) gives 0.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable=32L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable=64L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable=128L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage=256L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Segment may have changed.")]
	public const long SfSegment=512L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Ellipse may have changed.")]
	public const long SfEllipse=1024L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentX may have changed.")]
	public const long SfSegmentX=2048L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentY may have changed.")]
	public const long SfSegmentY=4096L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EllipseX may have changed.")]
	public const long SfEllipseX=8192L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by EllipseY may have changed.")]
	public const long SfEllipseY=16384L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
	public const long SfDistance=32768L;

	private static long forceInit;

	/// <summary>
	/// This is the single gateway to the native object for the members below. It throws
	/// ObjectDisposedException once __disposed is set, and while comPointer is null it passes a new
	/// instance from __factory to attachCom, so whichever native call comes first triggers
	/// creation.
	/// </summary>
	[CogDocNone]
	internal unsafe virtual ICogDistanceSegmentEllipseTool_Disp *GetEllipseComPointer()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogDistanceSegmentEllipseTool");
		if (comPointer==null)
			attachCom( (ICogDistanceSegmentEllipseTool_Disp *) __factory.CreateInstance());
		return comPointer;
	}

	/// <summary>
	/// Lets native code get a managed wrapper for an instance it already holds; the normal GCHandle
	/// returned as an IntPtr keeps the new tool alive until the holder frees the handle.
	/// </summary>
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr) GCHandle.Alloc((System.Object) new CogDistanceSegmentEllipseTool(impl));
		}
	}

	/// <summary>
	/// The base constructor restores base state from info first, then _deserialize loads the native
	/// part into the instance from GetEllipseComPointer.
	/// </summary>
	private unsafe CogDistanceSegmentEllipseTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info, context)
	{
		bool success=false;
		try
		{
			_deserialize( GetEllipseComPointer(), info, context);
			// Keeps this object reachable until _deserialize has returned, so the finalizer cannot
			// release the native instance while its raw pointer is still in use.
			GC.KeepAlive(this);
			success=true;
		}
		finally
		{
			// Any exception before success is set disposes the half-built object here; the
			// exception then still reaches the caller.
			if (!success) 
				base.Dispose(true); 
		}
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentEllipseTool"]/CONTENT/Constructor1/*' />
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogDistanceSegmentEllipseTool()
	{
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentEllipseTool"]/CONTENT/Constructor2/*' />
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogDistanceSegmentEllipseTool(System.IntPtr impl)
	{
		// Adopts an existing native instance through SetImpl instead of creating one, with the
		// same dispose-on-failure guard.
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

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentEllipseTool"]/CONTENT/GetImpl/*' />
	[CogDocNone]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		// Returns the raw native address, creating the native instance first if there is none yet.
		System.IntPtr ret =new System.IntPtr(GetEllipseComPointer());
		return ret;
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentEllipseTool"]/CONTENT/GetObjectData/*' />
	protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		// Base state goes first and native state second, matching the read order in the
		// deserializing constructor; changing one order means changing the other.
		base.GetObjectData(info, context);
		_serialize( GetEllipseComPointer(), info, context);
		GC.KeepAlive(this);
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentEllipseTool"]/CONTENT/public_Clone/*' />
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override System.Object Clone()
	{
		return new CogDistanceSegmentEllipseTool(this);
	}

	/// <summary>
	/// The record is filled from the native instance by CogComanagedToolUtility, which receives
	/// only the instance and the record.
	/// </summary>
	protected override unsafe void InternalCreateCurrentRecord(
		Cognex.VisionPro.ICogRecord newRecord,
		System.Int32 currentRecordEnable
	)
	{
		IntPtr instance=new System.IntPtr(GetEllipseComPointer());
		CogComanagedToolUtility.CreateCurrentRecord(instance,newRecord);
		GC.KeepAlive(this);
	}

	protected override unsafe void InternalCreateLastRunRecord(
		Cognex.VisionPro.ICogRecord newRecord,
		System.Int32 lastRunRecordEnable,
		System.Int32 lastRunRecordDiagEnable
	)
	{
		IntPtr instance=new System.IntPtr(GetEllipseComPointer());
		CogComanagedToolUtility.CreateLastRunRecord(instance,newRecord);
		GC.KeepAlive(this);
	}

	[CogDocNone]
	protected override CogToolResultConstants InternalRun(ref String message)
	{
		return (CogToolResultConstants) (-1);
	}

	/// <summary>
	/// The explicit-dispose route, which runs the same native release, _finalize, that the
	/// finalizer route calls directly.
	/// </summary>
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void _destroy()
	{
		this._finalize();
	}

	/// <summary>
	/// Lets this method's handling cover corrupted-state exceptions raised during native teardown,
	/// so the base Dispose in each finally still runs.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				this._destroy();
			}
			finally
			{
				// Placed in finally so base cleanup happens even when the native release throws;
				// that exception then continues to the caller.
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
	} //DistanceSegmentEllipse Dispose method
} //DistanceSegmentEllipse class
} //Cognex.VisionPro.Dimensioning namespace
