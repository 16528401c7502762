/*
 * Wraps a native segment-to-line distance tool as a managed CogToolBase subclass, and forwards
 * serialization, record creation and disposal to the native object. All of these reach the native
 * side through GetLineComPointer. That method rejects use after disposal and creates the instance
 * from __factory on first need, so the parameterless constructor's body makes nothing native. The
 * IntPtr constructor and CreatorClass instead wrap an existing native object. Base state is
 * serialized before native state and read back in the same order, and Dispose frees the native
 * side before the base always runs its own cleanup.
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
/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentLineTool"]/CONTENT/ClassDef/*' />
[Serializable, 
CogDefaultToolInputTerminal (0, "InputImage", "InputImage"), 
CogDefaultToolInputTerminal (1, "Segment", "Segment"), 
CogDefaultToolInputTerminal (2, "Line", "Line"), 
CogDefaultToolOutputTerminal (0, "Distance", "Distance"), 
CogDefaultToolOutputTerminal (1, "SegmentX", "SegmentX"), 
CogDefaultToolOutputTerminal (2, "SegmentY", "SegmentY"), 
CogDefaultToolOutputTerminal (3, "LineX", "LineX"), 
CogDefaultToolOutputTerminal (4, "LineY", "LineY"), 
Editor ("Cognex.VisionPro.Dimensioning.CogDistanceSegmentLineEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
CogDocSummary ("Tool that measures the distance from a line segment to a line."), 
CogDocRemarks ("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogDistanceSegmentLineTool\"]/CONTENT' />"), 
]
public partial class CogDistanceSegmentLineTool : CogToolBase, IDaltaVanInternal, IDisposable
{
	/// <summary>
	/// Static factory that hides the base one; GetLineComPointer uses it to create the native
	/// instance lazily.
	/// </summary>
	[CogDocNone]
	new protected static ccComFactory __factory=null;
	/// <summary>
	/// Not serialized, since a native address cannot be carried over; native state goes through
	/// _serialize, and a new pointer is made when the tool is deserialized.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogDistanceSegmentLineTool_Disp *comPointer=null;
	/// <summary>
	/// Hides the base flag; GetLineComPointer checks this copy before returning the native pointer.
	/// </summary>
	[CogDocNone]
	new protected bool __disposed=false;
	[CogDocNone]
	new protected static ICogComanagedCreator Creator=null;

	/// <summary>
	/// Equal to SfLastRunRecordEnable, 32, the lowest change bit declared in this class.
	/// </summary>
	private const long Sf0=32L;
	/// <summary>
	/// Each Sf bit is its own power of two from 32 to 32768, so a change mask can hold several. For
	/// example SfSegment plus SfDistance is 512 + 32768 = 33280, and ANDing it with SfLine (1024)
	/// gives 0.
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
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
	public const long SfLine=1024L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentX may have changed.")]
	public const long SfSegmentX=2048L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by SegmentY may have changed.")]
	public const long SfSegmentY=4096L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineX may have changed.")]
	public const long SfLineX=8192L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LineY may have changed.")]
	public const long SfLineY=16384L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Distance may have changed.")]
	public const long SfDistance=32768L;

	private static long forceInit;

	/// <summary>
	/// Every native call below goes through here. It throws ObjectDisposedException once __disposed
	/// is set, and while comPointer is still null it hands a new instance from __factory to
	/// attachCom, so the first native access creates it.
	/// </summary>
	[CogDocNone]
	internal unsafe virtual ICogDistanceSegmentLineTool_Disp *GetLineComPointer()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogDistanceSegmentLineTool");
		if (comPointer==null)
			attachCom( (ICogDistanceSegmentLineTool_Disp *) __factory.CreateInstance());
		return comPointer;
	}

	/// <summary>
	/// Gives native code a managed wrapper around an instance it already owns, returned as a normal
	/// GCHandle cast to IntPtr that keeps the tool alive until the handle is freed.
	/// </summary>
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			return (IntPtr) GCHandle.Alloc((System.Object) new CogDistanceSegmentLineTool(impl));
		}
	}

	/// <summary>
	/// Restores base state through the base constructor, then loads the native part with
	/// _deserialize into the instance from GetLineComPointer.
	/// </summary>
	private unsafe CogDistanceSegmentLineTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info, context)
	{
		bool success=false;
		try
		{
			_deserialize( GetLineComPointer(), info, context);
			// Keeps this reachable until the native call returns, so finalization cannot free the
			// native instance while _deserialize still holds its pointer.
			GC.KeepAlive(this);
			success=true;
		}
		finally
		{
			// On any exception before success is set, the partly built object is disposed and the
			// exception propagates.
			if (!success) 
				base.Dispose(true); 
		}
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentLineTool"]/CONTENT/Constructor1/*' />
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogDistanceSegmentLineTool()
	{
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentLineTool"]/CONTENT/Constructor2/*' />
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogDistanceSegmentLineTool(System.IntPtr impl)
	{
		// Adopts an existing native instance via SetImpl rather than creating one, and disposes
		// itself if that throws.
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

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentLineTool"]/CONTENT/GetImpl/*' />
	[CogDocNone]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		// Exposes the raw native address, creating the native instance first when none exists.
		System.IntPtr ret =new System.IntPtr(GetLineComPointer());
		return ret;
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentLineTool"]/CONTENT/GetObjectData/*' />
	protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		// The base-then-native order must match the deserializing constructor, which reads the
		// base first and the native part second.
		base.GetObjectData(info, context);
		_serialize( GetLineComPointer(), info, context);
		GC.KeepAlive(this);
	}

	/// <include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogDistanceSegmentLineTool"]/CONTENT/public_Clone/*' />
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override System.Object Clone()
	{
		return new CogDistanceSegmentLineTool(this);
	}

	/// <summary>
	/// CogComanagedToolUtility fills the record from the native instance, and only the instance and
	/// the record are passed to it.
	/// </summary>
	protected override unsafe void InternalCreateCurrentRecord(
		Cognex.VisionPro.ICogRecord newRecord,
		System.Int32 currentRecordEnable
	)
	{
		IntPtr instance=new System.IntPtr(GetLineComPointer());
		CogComanagedToolUtility.CreateCurrentRecord(instance,newRecord);
		GC.KeepAlive(this);
	}

	protected override unsafe void InternalCreateLastRunRecord(
		Cognex.VisionPro.ICogRecord newRecord,
		System.Int32 lastRunRecordEnable,
		System.Int32 lastRunRecordDiagEnable
	)
	{
		IntPtr instance=new System.IntPtr(GetLineComPointer());
		CogComanagedToolUtility.CreateLastRunRecord(instance,newRecord);
		GC.KeepAlive(this);
	}

	[CogDocNone]
	protected override CogToolResultConstants InternalRun(ref String message)
	{
		return (CogToolResultConstants) (-1);
	}

	/// <summary>
	/// Explicit-dispose route; it performs the same native release, _finalize, that the finalizer
	/// route calls directly.
	/// </summary>
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void _destroy()
	{
		this._finalize();
	}

	/// <summary>
	/// Extends this method's handling to corrupted-state exceptions from native teardown, so each
	/// finally still reaches the base Dispose.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		// true means an explicit Dispose and false means the finalizer; both release the native
		// side first and the base second.
		if (disposing)
		{
			try
			{
				this._destroy();
			}
			finally
			{
				// In finally so the base is cleaned up even if the native release throws, after
				// which the exception continues.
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
	} //DistanceSegmentLine Dispose method
} //DistanceSegmentLine class
} //Cognex.VisionPro.Dimensioning namespace
