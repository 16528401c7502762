/*
 * Wraps a native caliper tool object in a managed tool class, and every member reaches that object
 * through _com(), which creates it from the shared factory on first use and throws once the
 * wrapper is disposed. Serialization writes the base class data first and then the native object's
 * data, and the deserializing constructor reads them back in the same order. Record creation
 * passes the native pointer and the new record to a shared utility. Constructors that throw
 * partway dispose the base before the exception leaves, and Dispose releases the native object
 * before the base.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
#region Class

/// <summary>
/// Edge-based caliper tool.
/// </summary>
/// <!--
/// <include file='CognexCaliper.merged.xml' path='//interface[@name="ICogCaliperTool"]/CONTENT' />
/// -->
[Serializable]
[CogDocRemarks(@"<include file='CognexCaliper.merged.xml' path='//interface[@name=""ICogCaliperTool""]/CONTENT' />")]
[CogDocSummary(@"Edge-based caliper tool.")]
[CogDefaultToolInputTerminal(0, "InputImage", @"InputImage")]
[CogDefaultToolOutputTerminal(1, @"Results.Item[0].Edge0.Position", @"Results.Item[0].Edge0.Position")]
[CogDefaultToolOutputTerminal(2, @"Results.Item[0].Edge0.PositionX", @"Results.Item[0].Edge0.PositionX")]
[CogDefaultToolOutputTerminal(3, @"Results.Item[0].Edge0.PositionY", @"Results.Item[0].Edge0.PositionY")]
[CogDefaultToolOutputTerminal(4, @"Results.Item[0].Score", @"Results.Item[0].Score")]
[CogDefaultToolOutputTerminal(0, @"Results.Count", @"Results.Count")]
[Editor("Cognex.VisionPro.Caliper.CogCaliperEditV2, Cognex.VisionPro.Caliper.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
public partial class CogCaliperTool : Cognex.VisionPro.Implementation.CogToolBase, IDaltaVanInternal, IDisposable
{
	/// <summary>
	/// One factory shared by all instances; _com() calls it to create the native object the first
	/// time one is needed.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	/// <summary>
	/// NonSerialized, so a deserialized tool starts with a null pointer and gets its native object
	/// through _com() inside the serialization constructor.
	/// </summary>
	[CogDocNone, NonSerialized]
	protected unsafe ICogCaliperTool_Disp* __com = null;
	[CogDocNone]
 	protected bool __disposed = false;
	[CogDocNone]
        protected new static ICogComanagedCreator Creator = new CreatorClass();
	
	/// <summary>
	/// Holds the same bit as SfLastRunRecordEnable, 0x20, the lowest of this class's state flags.
	/// </summary>
	private const long	Sf0					= 0x000020L;

	/// <summary>
	/// Each flag is a single distinct bit, doubling from 0x20 to 0x800, so flags can be ORed
	/// together and tested with AND; for example, a change touching Region and Results would carry
	/// 0x400 | 0x800 = 0xC00.
	/// </summary>
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
	public new const long	SfLastRunRecordEnable			= 0x000020L;
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
	public new const long	SfLastRunRecordDiagEnable		= 0x000040L;
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
	public new const long	SfCurrentRecordEnable			= 0x000080L;
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
	public new const long	SfRunParams				= 0x000100L;
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
	public new const long	SfInputImage				= 0x000200L;
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
	public new const long	SfRegion				= 0x000400L;
	[CogDocSummary(@"This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
	public new const long	SfResults				= 0x000800L;
	private static long forceInit;
	[CogDocNone]
	internal virtual unsafe ICogCaliperTool_Disp* _com()
	{
		// The disposed check comes first, so a disposed tool never creates a fresh native object
		// here.
		if (__disposed)
			throw new System.ObjectDisposedException("CogCaliperTool");
		else if (__com == null)
			attachCom((ICogCaliperTool_Disp*)__factory.CreateInstance());
		return __com;
	}
	/// <summary>
	/// The base restores its own state from info first; only then is the native object created and
	/// handed the same info and context.
	/// </summary>
	private unsafe CogCaliperTool(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	) : base(info, context)
	{
		// Stays false if any step throws, and the finally block then disposes the base so a
		// half-built tool does not keep what the base acquired.
		bool fLibInit = false;
		try {
		Module1.IntSink_SetInfoAndContextDelegate((IUnknown*)_com(), info, context);
		// Keeps the wrapper reachable until the native call has returned, so finalization cannot
		// release the native object in the middle of the call.
		GC.KeepAlive(this);
		fLibInit = true;
		} finally { if (!fLibInit) base.Dispose(true); }
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogCaliperTool() {}
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogCaliperTool(IntPtr impl)
	{
		bool fLibInit = false;
		try {
		// Adopts an existing native object instead of creating one; a failure is cleaned up the
		// same way as in the serialization constructor.
		SetImpl(impl);
		fLibInit = true;
		} finally { if (!fLibInit) base.Dispose(true); }
	}
	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		// Calling _com() forces the native object into existence, so the returned pointer is never
		// null for a live tool.
		IntPtr ret = (IntPtr)_com();
		return ret;
	}
	/// <exclude />
	protected override unsafe void GetObjectData(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		// The base data must be written first, because the deserializing constructor runs
		// base(info, context) before the native object reads its part.
		base.GetObjectData(info, context);
		Module1.IntSink_GetObjectDataDelegate((IUnknown*)_com(), info, context);
		GC.KeepAlive(this);
	}
	
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
	protected override object Clone()
	{
		return new CogCaliperTool(this);
	}
	/// <exclude />
	protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
	{
		// The current record is filled from the native object; the currentRecordEnable argument is
		// not passed on by this override.
		CogComanagedToolUtility.CreateCurrentRecord(
			(IntPtr)_com(), newRecord);
		GC.KeepAlive(this);
		return;
	}
	
	/// <exclude />
	protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
	{
		// Both enable arguments are ignored here; the utility receives only the native pointer and
		// the record.
		CogComanagedToolUtility.CreateLastRunRecord(
			(IntPtr)_com(), newRecord);
		GC.KeepAlive(this);
		return;
	}
	/// <exclude />
	[CogDocNone]
	protected override CogToolResultConstants InternalRun(ref string message)
	{
		return (Cognex.VisionPro.CogToolResultConstants)(-1);
	}
	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void COMDispose()
	{
		// Only forwards to COMFinalize, so explicit disposal and finalization release the native
		// object in the same way.
		COMFinalize();
	}
	/// <exclude />
	[HandleProcessCorruptedStateExceptions]
        protected override void Dispose(
        	[MarshalAs(UnmanagedType.U1)]bool disposing  //@cdesc:true to release both managed and unmanaged resources; false to release only unmanaged resources.
	)
	{
		// The native object is released first, and the finally block makes sure the base is still
		// disposed if that release throws; on the finalizer path the base receives false.
		if (disposing)
		{
		try {
			COMDispose();
		} finally { base.Dispose(true); }
		}
		else
			try { COMFinalize(); } finally { base.Dispose(false); }
	}
	/// <exclude />
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			CogCaliperTool ret = new CogCaliperTool(impl);
			// The GCHandle keeps the new wrapper alive while the caller holds the returned
			// pointer, until that handle is freed.
			return (IntPtr)GCHandle.Alloc(ret);
		}
	}
}
#endregion Class
}
