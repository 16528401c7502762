/*
 * Wraps a native COM object behind a managed CogToolBase subclass whose attributes declare a
 * default input image, three X/Y point inputs and the circle, its center and its radius as default
 * outputs. GetComInstance creates the native object lazily from a static factory on first use, or
 * the IntPtr constructor attaches an existing one. Serialization, deserialization and record
 * building pass that native pointer onward and then call GC.KeepAlive. Dispose releases the native
 * object before base cleanup, and the nested creator hands native callers a managed wrapper
 * through a GCHandle.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using CogGuid = System.Guid;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro
{
/// <summary>
/// <p>This tool fits a circle to a set of 2D points.</p>
/// </summary>
/// <remarks><p>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogFitCircleTool"]/CONTENT' />
/// </p></remarks>
[CogDocSummary("A tool for fitting a circle to a set of points.")]
[CogDefaultToolOutputTerminal(0, "Result.GetCircle()", "Result.GetCircle()")]
[CogDefaultToolOutputTerminal(1, "Result.GetCircle().CenterX", "Result.GetCircle().CenterX")]
[CogDefaultToolOutputTerminal(2, "Result.GetCircle().CenterY", "Result.GetCircle().CenterY")]
[CogDefaultToolOutputTerminal(3, "Result.GetCircle().Radius", "Result.GetCircle().Radius")]
[CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
[CogDefaultToolInputTerminal(1, "RunParams.SetX(0)", "RunParams.SetX(0)")]
[CogDefaultToolInputTerminal(2, "RunParams.SetY(0)", "RunParams.SetY(0)")]
[CogDefaultToolInputTerminal(3, "RunParams.SetX(1)", "RunParams.SetX(1)")]
[CogDefaultToolInputTerminal(4, "RunParams.SetY(1)", "RunParams.SetY(1)")]
[CogDefaultToolInputTerminal(5, "RunParams.SetX(2)", "RunParams.SetX(2)")]
[CogDefaultToolInputTerminal(6, "RunParams.SetY(2)", "RunParams.SetY(2)")]
[Editor("Cognex.VisionPro.CogFitCircleEditV2, Cognex.VisionPro.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogFitCircleTool\"]/CONTENT' />")]
[Serializable]
public partial class CogFitCircleTool : CogToolBase, IDaltaVanInternal
{
	[CogDocNone] static protected ccComFactory __factory;

	/// <summary>
	/// Raw pointer to the native object. It is NonSerialized because a pointer has no meaning once
	/// deserialized, so native state travels through Module1.bdp and Module1.bdq instead.
	/// </summary>
	[NonSerialized()] [CogDocNone] new unsafe protected ICogFitCircleTool_Disp* comPointer;

	[CogDocNone] protected bool __disposed;

	[CogDocNone] static protected ICogComanagedCreator Creator;
	#region Construction/Disposal

	/// <summary>
	/// The parameterless constructor does nothing, so an instance built with it gets a native
	/// object from __factory only on the first call here. Throws ObjectDisposedException once
	/// __disposed is set, which guards every member that goes through this method.
	/// </summary>
	[CogDocNone] internal unsafe virtual ICogFitCircleTool_Disp* GetComInstance()
	{
		if (__disposed)
			throw new System.ObjectDisposedException("CogFitCircleTool");
		if (comPointer==null)
			attachCom((ICogFitCircleTool_Disp*)__factory.CreateInstance());
		return comPointer;
	}

	
	/// <summary>
	/// Constructs a new instance of this class.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFitCircleTool ()
	{
	}

		
	/// <summary>
	/// Constructs a new instance of this class using com pointer.
	/// </summary>
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFitCircleTool (System.IntPtr impl)
	{
		// If SetImpl throws, the base is disposed before the exception is rethrown, so the partly
		// built object releases its base state before the caller sees the failure.
		try {
			SetImpl(impl);
		}
		catch {
			base.Dispose(true); throw; 
		}
	}


	/// <summary>
	/// Creates the native object first if none is attached, then exposes it as an IntPtr.
	/// </summary>
	[CogDocNone] unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		System.IntPtr impl = new System.IntPtr((void*)GetComInstance());
		return impl;
	}

	#endregion

	#region Serialization

	// Constructor called by deserialization
	private unsafe CogFitCircleTool (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base (info, context)
	{
		// success stays false if Module1.bdq throws, so the finally block disposes the base before
		// the exception leaves the constructor. Nothing is released on success.
		bool success = false;
		try  {
			Module1.bdq((IUnknown*)GetComInstance(), info, context);
          // Keeps this wrapper reachable until the native call returns, so the garbage collector
          // cannot finalize it and release the pointer mid-call.
          GC.KeepAlive(this);
			success = true;
		}
		finally {
			if (!success) base.Dispose(true);
		}
	}

	/// <summary>
	/// <p>Serializes this object.  Commonly called by serialization formatters.</p>
	/// </summary>
	protected override unsafe void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
	{
		// Go up the MRO
		base.GetObjectData(info, context);
		// State owned by COM object.
		Module1.bdp((IUnknown*)GetComInstance(), info, context);
		// Base state is written before native state, matching the deserialization constructor,
		// which calls base(info, context) before Module1.bdq.
		GC.KeepAlive(this);
	}

	#endregion

	#region Copying/Cloning
	/// <summary>
	/// <p>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this
	/// method; other clients who wish to clone this instance should call ICloneable.Clone.
	/// See also CogSerializer.DeepCopyObject.</p>
	/// </summary>
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override object Clone ()
	{
		return (new CogFitCircleTool(this));
	}
	#endregion

	#region CurrentRecord Management

	/// <summary>
	/// Fills newRecord from the native tool through CogComanagedToolUtility, creating the native
	/// object first if none is attached.
	/// </summary>
	protected override unsafe void InternalCreateCurrentRecord (ICogRecord newRecord, int currentRecordEnable)
	{
		System.IntPtr iComp = new System.IntPtr((void*)GetComInstance());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(iComp,newRecord);
		GC.KeepAlive(this);
	}

	protected override unsafe void InternalCreateLastRunRecord (ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
	{
		System.IntPtr iComp = new System.IntPtr((void*)GetComInstance());
		Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(iComp,newRecord);
		GC.KeepAlive(this);
	}

	#endregion

	#region Run Behavior

	[CogDocNone] protected override CogToolResultConstants InternalRun (ref string message)
	{
	return (CogToolResultConstants)(-1); ;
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
	/// With disposing true the native object goes through DestroyInstance. With false (the
	/// finalizer path) ReleaseNative is called directly. Either way the finally block still runs
	/// base.Dispose with the same flag if the native release throws.
	/// </summary>
	[HandleProcessCorruptedStateExceptions] protected override void Dispose ([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
			try {
				DestroyInstance();
			}
			finally {
				base.Dispose(true);
			}
		else
			try {
				ReleaseNative();
			}
			finally {
				base.Dispose(false);
			}
	}
	#endregion
	#region Nested Creator Class
	
	[CogDocNone] protected class CreatorClass : ICogComanagedCreator
	{
		public virtual System.IntPtr CreateInstance (System.IntPtr impl)
		{
			// Wraps impl in a new tool and returns a GCHandle to it as an IntPtr. The handle keeps
			// the wrapper alive until its holder frees it.
			return ((System.IntPtr)GCHandle.Alloc(new CogFitCircleTool(impl)));
		}

	}
	#endregion
	/// <summary>
	/// Each Sf value is a distinct single bit, so several can be combined in one Changed mask. For
	/// example, SfInputImage | SfRunParams = 0x100 | 0x200 = 0x300 flags both, and (mask &amp;
	/// 0x200) != 0 isolates RunParams.
	/// </summary>
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public const long SfLastRunRecordEnable = 0x20L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public const long SfLastRunRecordDiagEnable = 0x40L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public const long SfCurrentRecordEnable = 0x80L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public const long SfInputImage = 0x100L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
	public const long SfRunParams = 0x200L;
	[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.")]
	public const long SfResult = 0x400L;
	static private long forceInit;
	private const long Sf0 = 0x20L;
}

}
