using System;

namespace Cognex.VisionPro.Dimensioning;

/// <summary>
///  Tool that determines the intersection of two circles.<para/>
///<include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogIntersectCircleCircleTool"]/CONTENT' />
/// </summary>
[System.Serializable]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0,"InputImage",("InputImage"))]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(1,"CircleA",("CircleA"))]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(2,"CircleB",("CircleB"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0,"NumPoints",("NumPoints"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(1,"X0",("X0"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(2,"Y0",("Y0"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(3,"X1",("X1"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(4,"Y1",("Y1"))]
[System.ComponentModel.EditorAttribute("Cognex.VisionPro.Dimensioning.CogIntersectCircleCircleEditV2, Cognex.VisionPro" +
	".Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0" +
	"f902af9dee505",("System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture" +
	"=neutral, PublicKeyToken=b77a5c561934e089"))]
[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that determines the intersection of two circles.")]
[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogIntersectCir" +
	"cleCircleTool\"]/CONTENT' />")]
public unsafe partial class CogIntersectCircleCircleTool: Cognex.VisionPro.Implementation.CogToolBase, System.IDisposable, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal
{
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	[System.NonSerialized, Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected ICogIntersectCircleCircleTool_Disp* __com;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected bool __disposed;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by LastRunRecordEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable = 0x00000020;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by LastRunRecordDiagEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable = 0x00000040;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by CurrentRecordEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable = 0x00000080;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by InputImage
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage = 0x00000100;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by CircleA
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CircleA may have changed.")]
	public const long SfCircleA = 0x00000200;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by CircleB
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CircleB may have changed.")]
	public const long SfCircleB = 0x00000400;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by NumPoints
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
	public const long SfNumPoints = 0x00000800;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X0
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X0 may have changed.")]
	public const long SfX0 = 0x00001000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y0
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y0 may have changed.")]
	public const long SfY0 = 0x00002000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X1
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X1 may have changed.")]
	public const long SfX1 = 0x00004000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y1
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y1 may have changed.")]
	public const long SfY1 = 0x00008000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X2
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X2 may have changed.")]
	public const long SfX2 = 0x00010000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y2
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y2 may have changed.")]
	public const long SfY2 = 0x00020000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X3
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X3 may have changed.")]
	public const long SfX3 = 0x00040000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y3
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y3 may have changed.")]
	public const long SfY3 = 0x00080000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Intersects
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Intersects may have changed.")]
	public const long SfIntersects = 0x00100000;
	private const long Sf0 = 0x00000020;
	private static long forceInit;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	internal virtual ICogIntersectCircleCircleTool_Disp* GetComPointer(){
		// Every native access funnels through this check, so any member that calls GetComPointer
		// throws ObjectDisposedException once the tool is disposed, rather than handing out a
		// stale pointer.
		if(__disposed)throw new System.ObjectDisposedException(nameof(CogIntersectCircleCircleTool));
		// The native instance is created lazily. A tool built with the parameterless constructor
		// owns no native object until the first member needs one, and this branch creates it from
		// the shared factory.
		if(__com==null){
			attachCom((ICogIntersectCircleCircleTool_Disp*)(__factory.CreateInstance()));
		}
		// Callers pass this raw pointer to native code, so they must keep this wrapper alive until
		// they are done with it. The GC.KeepAlive calls elsewhere in the class do exactly that.
		return __com;
	}
	// Deserialization constructor. The base restores its own state first, and only then is the
	// native state read into a freshly created native instance.
	CogIntersectCircleCircleTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){
		bool c=false;
		try{
			// GetComPointer creates the native object here, because no pointer is attached yet on
			// a deserialized instance.
			Module1.jl((IUnknown*)GetComPointer(),info,context);
			// Keeps the wrapper reachable until the native read has returned, so it cannot be
			// finalized while the pointer taken from it is still in use.
			GC.KeepAlive(this);
			// Set only after every step has succeeded. The finally block uses it to tell success
			// from an exception.
			c=true;
		}finally{
			// If the constructor throws, the caller never receives a reference it could dispose.
			// The partly built tool is therefore released here, and the exception still
			// propagates.
			if(!c)base.Dispose(true);
		}
	}
	/// <summary>Constructs a new instance of this class.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogIntersectCircleCircleTool(){
	}
	/// <summary>Constructs a new instance of this class using com pointer.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogIntersectCircleCircleTool(System.IntPtr impl){
		// Same guard as the deserialization constructor. The tool is released if attaching the
		// supplied pointer fails.
		bool c=false;
		try{
			// Wraps an existing native instance instead of creating a new one. This is the path
			// CreatorClass uses.
			SetImpl(impl);
			c=true;
		}finally{
			if(!c)base.Dispose(true);
		}
	}
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl(){
		// Exposes the native pointer of this tool. Like every other access, it throws once
		// disposed and creates the native object if none exists yet.
		System.IntPtr r=new System.IntPtr((void*)GetComPointer());
		return(r);
	}
	// The base writes its state first, in the same order the deserialization constructor reads it
	// back. Changing the order on one side only would break round-tripping.
	protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){
		base.GetObjectData(info,context);
		// The native pointer field is marked NonSerialized, so the native state must be written
		// explicitly through this call.
		Module1.jk((IUnknown*)GetComPointer(),info,context);
		// Keeps the wrapper alive until the native write has finished.
		GC.KeepAlive(this);
	}
	/// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method;
	/// other clients who wish to clone this instance should call ICloneable.Clone.
	/// See also CogSerializer.DeepCopyObject.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override System.Object Clone(){
		// The copy is made by a constructor that takes the source tool.
		return new CogIntersectCircleCircleTool(this);
	}
	// Current-record creation is delegated to native code. currentRecordEnable is not passed on
	// here.
	protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord,int currentRecordEnable){
		// The pointer is taken as an IntPtr for the utility call, so the KeepAlive below is needed
		// to keep this wrapper from being collected mid-call.
		IntPtr r=new IntPtr((void*)GetComPointer());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(r,newRecord);
		GC.KeepAlive(this);
	}
	// Last-run records are delegated to native code in the same way. Neither enable argument is
	// forwarded by this override.
	protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord,int lastRunRecordEnable,int lastRunRecordDiagEnable){
		IntPtr r=new IntPtr((void*)GetComPointer());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(r,newRecord);
		GC.KeepAlive(this);
	}
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref System.String message){
		// The result is a cast of -1 to CogToolResultConstants, whatever value that maps to in the
		// enum.
		return((Cognex.VisionPro.CogToolResultConstants)(-1));
	}
	/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	void dispose2(){
		// Private alias, so the disposing branch calls the same release routine as the finalizer
		// branch.
		Dispose2();
	}
	// On .NET Framework 4.x, this attribute lets the finally blocks below run even when releasing
	// the native object raises a corrupted-state exception.
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a0){
		// a0 is true for an explicit Dispose and false from the finalizer. Both branches release
		// the native side first and then the base.
		if(a0){
			try{
				dispose2();
			}finally{
				// The base is disposed even if releasing the native object throws, so managed
				// cleanup is never skipped.
				base.Dispose(true);
			} 
		}else{
			try{
				Dispose2();
			}finally{
				// The finalizer path passes false to the base, so the base does not touch other
				// managed objects that may already have been finalized.
				base.Dispose(false);
			} 
		} 
	}
	// Factory used when native code needs a managed wrapper around an existing native instance.
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected class CreatorClass: Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance(System.IntPtr impl){
			// GCHandle.Alloc with the default type creates a strong handle. The new wrapper stays
			// alive until the receiver frees the handle, and whoever receives this IntPtr owns
			// that duty.
			return((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogIntersectCircleCircleTool(impl)));
		}
	}
}
/// <summary>No help for this object yet.<para/>
///<include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogIntersectLineCircleTool"]/CONTENT' />
/// </summary>
[System.Serializable]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0,"InputImage",("InputImage"))]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(1,"Line",("Line"))]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(2,"InputCircle",("InputCircle"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0,"NumPoints",("NumPoints"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(1,"X0",("X0"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(2,"Y0",("Y0"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(3,"X1",("X1"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(4,"Y1",("Y1"))]
[System.ComponentModel.EditorAttribute("Cognex.VisionPro.Dimensioning.CogIntersectLineCircleEditV2, Cognex.VisionPro" +
	".Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0" +
	"f902af9dee505",("System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture" +
	"=neutral, PublicKeyToken=b77a5c561934e089"))]
[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("No help for this object yet.")]
[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogIntersectLi" +
	"neCircleTool\"]/CONTENT' />")]
public unsafe partial class CogIntersectLineCircleTool: Cognex.VisionPro.Implementation.CogToolBase, System.IDisposable, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal
{
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	[System.NonSerialized, Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected ICogIntersectLineCircleTool_Disp* __com;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected bool __disposed;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by LastRunRecordEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable = 0x00000020;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by LastRunRecordDiagEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable = 0x00000040;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by CurrentRecordEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable = 0x00000080;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by InputImage
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage = 0x00000100;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Line
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
	public const long SfLine = 0x00000200;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by InputCircle
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputCircle may have changed.")]
	public const long SfInputCircle = 0x00000400;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by NumPoints
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
	public const long SfNumPoints = 0x00000800;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X0
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X0 may have changed.")]
	public const long SfX0 = 0x00001000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y0
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y0 may have changed.")]
	public const long SfY0 = 0x00002000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X1
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X1 may have changed.")]
	public const long SfX1 = 0x00004000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y1
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y1 may have changed.")]
	public const long SfY1 = 0x00008000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Intersects
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Intersects may have changed.")]
	public const long SfIntersects = 0x00010000;
	private const long Sf0 = 0x00000020;
	private static long forceInit;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	internal virtual ICogIntersectLineCircleTool_Disp* GetComPointer(){
		// Every native access funnels through this check, so any member that calls GetComPointer
		// throws ObjectDisposedException once the tool is disposed.
		if(__disposed)throw new System.ObjectDisposedException(nameof(CogIntersectLineCircleTool));
		// The native instance is created lazily from the shared factory the first time a member
		// needs it.
		if(__com==null){
			attachCom((ICogIntersectLineCircleTool_Disp*)(__factory.CreateInstance()));
		}
		return __com;
	}
	// Deserialization constructor. Base state is restored first, then the native state is read
	// into a newly created native instance.
	CogIntersectLineCircleTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){
		bool c=false;
		try{
			Module1.jl((IUnknown*)GetComPointer(),info,context);
			// Keeps the wrapper reachable until the native read returns, so finalization cannot
			// release the pointer mid-call.
			GC.KeepAlive(this);
			c=true;
		}finally{
			// A throwing constructor leaves the caller with nothing to dispose, so the partial
			// tool is released here before the exception propagates.
			if(!c)base.Dispose(true);
		}
	}
	/// <summary>Constructs a new instance of this class.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogIntersectLineCircleTool(){
	}
	/// <summary>Constructs a new instance of this class using com pointer.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogIntersectLineCircleTool(System.IntPtr impl){
		bool c=false;
		try{
			// Wraps an existing native instance. If that fails, the finally block releases the
			// tool.
			SetImpl(impl);
			c=true;
		}finally{
			if(!c)base.Dispose(true);
		}
	}
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl(){
		System.IntPtr r=new System.IntPtr((void*)GetComPointer());
		return(r);
	}
	// Base state is written before native state, matching the read order in the deserialization
	// constructor.
	protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){
		base.GetObjectData(info,context);
		// The native pointer field is NonSerialized, so the native state is written explicitly
		// here.
		Module1.jk((IUnknown*)GetComPointer(),info,context);
		GC.KeepAlive(this);
	}
	/// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method;
	/// other clients who wish to clone this instance should call ICloneable.Clone.
	/// See also CogSerializer.DeepCopyObject.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override System.Object Clone(){
		return new CogIntersectLineCircleTool(this);
	}
	// Delegated to native code. currentRecordEnable is not forwarded.
	protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord,int currentRecordEnable){
		IntPtr r=new IntPtr((void*)GetComPointer());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(r,newRecord);
		GC.KeepAlive(this);
	}
	// Delegated to native code. Neither enable argument is forwarded.
	protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord,int lastRunRecordEnable,int lastRunRecordDiagEnable){
		IntPtr r=new IntPtr((void*)GetComPointer());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(r,newRecord);
		// Keeps the wrapper alive until the native record call finishes.
		GC.KeepAlive(this);
	}
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref System.String message){
		return((Cognex.VisionPro.CogToolResultConstants)(-1));
	}
	/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	void dispose2(){
		Dispose2();
	}
	// On .NET Framework 4.x, this lets the finally blocks run even if releasing the native object
	// raises a corrupted-state exception.
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a0){
		// true comes from an explicit Dispose and false from the finalizer. In both cases native
		// release comes first, and the base is always disposed afterwards.
		if(a0){
			try{
				dispose2();
			}finally{
				base.Dispose(true);
			} 
		}else{
			try{
				Dispose2();
			}finally{
				base.Dispose(false);
			} 
		} 
	}
	// Factory for wrapping an existing native instance in a managed tool.
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected class CreatorClass: Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance(System.IntPtr impl){
			// The handle is strong, so the wrapper lives until the receiver frees the handle.
			return((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogIntersectLineCircleTool(impl)));
		}
	}
}
/// <summary>Tool that determines the intersection of a line and an ellipse.<para/>
///<include file='CognexDimensioning.merged.xml' path='//interface[@name="ICogIntersectLineEllipseTool"]/CONTENT' />
/// </summary>
[System.Serializable]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0,"InputImage",("InputImage"))]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(1,"Line",("Line"))]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(2,"Ellipse",("Ellipse"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0,"NumPoints",("NumPoints"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(1,"X0",("X0"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(2,"Y0",("Y0"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(3,"X1",("X1"))]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(4,"Y1",("Y1"))]
[System.ComponentModel.EditorAttribute("Cognex.VisionPro.Dimensioning.CogIntersectLineEllipseEditV2, Cognex.VisionPro" +
	".Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0" +
	"f902af9dee505",("System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture" +
	"=neutral, PublicKeyToken=b77a5c561934e089"))]
[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that determines the intersection of a line and an ellipse.")]
[Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogIntersectLi" +
	"neEllipseTool\"]/CONTENT' />")]
public unsafe partial class CogIntersectLineEllipseTool: Cognex.VisionPro.Implementation.CogToolBase, System.IDisposable, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal
{
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	[System.NonSerialized, Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected ICogIntersectLineEllipseTool_Disp* __com;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected bool __disposed;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by LastRunRecordEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable = 0x00000020;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by LastRunRecordDiagEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable = 0x00000040;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by CurrentRecordEnable
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable = 0x00000080;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by InputImage
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage = 0x00000100;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Line
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Line may have changed.")]
	public const long SfLine = 0x00000200;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Ellipse
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Ellipse may have changed.")]
	public const long SfEllipse = 0x00000400;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by NumPoints
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
	public const long SfNumPoints = 0x00000800;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X0
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X0 may have changed.")]
	public const long SfX0 = 0x00001000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y0
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y0 may have changed.")]
	public const long SfY0 = 0x00002000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by X1
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by X1 may have changed.")]
	public const long SfX1 = 0x00004000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Y1
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Y1 may have changed.")]
	public const long SfY1 = 0x00008000;
	/// <summary>
	///  This bit will be set in the EventArgs of a Changed event
	///  every time the value returned by Intersects
	///  may have changed.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Intersects may have changed.")]
	public const long SfIntersects = 0x00010000;
	private const long Sf0 = 0x00000020;
	private static long forceInit;
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	internal virtual ICogIntersectLineEllipseTool_Disp* GetComPointer(){
		// Throws ObjectDisposedException after disposal, so no member can reach a released native
		// object.
		if(__disposed)throw new System.ObjectDisposedException(nameof(CogIntersectLineEllipseTool));
		// Creates the native instance from the shared factory on first use only.
		if(__com==null){
			attachCom((ICogIntersectLineEllipseTool_Disp*)(__factory.CreateInstance()));
		}
		return __com;
	}
	// Deserialization constructor. The base reads first, then the native state is loaded into a
	// newly created native instance.
	CogIntersectLineEllipseTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context){
		bool c=false;
		try{
			Module1.jl((IUnknown*)GetComPointer(),info,context);
			// Keeps the wrapper reachable until the native read returns.
			GC.KeepAlive(this);
			c=true;
		}finally{
			// Releases the partly built tool when construction throws, since the caller never
			// receives a reference to dispose.
			if(!c)base.Dispose(true);
		}
	}
	/// <summary>Constructs a new instance of this class.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
	public CogIntersectLineEllipseTool(){
	}
	/// <summary>Constructs a new instance of this class using com pointer.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
	public CogIntersectLineEllipseTool(System.IntPtr impl){
		bool c=false;
		try{
			// Wraps an existing native instance. If that fails, the finally block releases the
			// tool.
			SetImpl(impl);
			c=true;
		}finally{
			if(!c)base.Dispose(true);
		}
	}
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	unsafe System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl(){
		System.IntPtr r=new System.IntPtr((void*)GetComPointer());
		return(r);
	}
	// Write order matches the deserialization constructor: base state first, then native state.
	protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context){
		base.GetObjectData(info,context);
		// The native pointer field is NonSerialized, so the native state is written explicitly.
		Module1.jk((IUnknown*)GetComPointer(),info,context);
		GC.KeepAlive(this);
	}
	/// <summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method;
	/// other clients who wish to clone this instance should call ICloneable.Clone.
	/// See also CogSerializer.DeepCopyObject.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override System.Object Clone(){
		return new CogIntersectLineEllipseTool(this);
	}
	// Delegated to native code. currentRecordEnable is not forwarded.
	protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord,int currentRecordEnable){
		IntPtr r=new IntPtr((void*)GetComPointer());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(r,newRecord);
		GC.KeepAlive(this);
	}
	// Delegated to native code. Neither enable argument is forwarded.
	protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord,int lastRunRecordEnable,int lastRunRecordDiagEnable){
		IntPtr r=new IntPtr((void*)GetComPointer());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(r,newRecord);
		// Keeps the wrapper alive until the native record call finishes.
		GC.KeepAlive(this);
	}
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref System.String message){
		return((Cognex.VisionPro.CogToolResultConstants)(-1));
	}
	/// <summary>Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	void dispose2(){
		Dispose2();
	}
	// On .NET Framework 4.x, this lets the finally blocks run even if the native release raises a
	// corrupted-state exception.
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a0){
		// Explicit Dispose passes true and the finalizer passes false. The native object is
		// released first, and base disposal always follows.
		if(a0){
			try{
				dispose2();
			}finally{
				base.Dispose(true);
			} 
		}else{
			try{
				Dispose2();
			}finally{
				base.Dispose(false);
			} 
		} 
	}
	// Factory for wrapping an existing native instance in a managed tool.
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected class CreatorClass: Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance(System.IntPtr impl){
			// The handle is strong. The receiver of this IntPtr must free it, or the wrapper is
			// never collected.
			return((IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogIntersectLineEllipseTool(impl)));
		}
	}
}
