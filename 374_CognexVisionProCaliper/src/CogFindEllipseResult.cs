/*
 * Wraps a native object holding the result for one caliper data point and reaches it only through
 * _com(), which creates it lazily from the shared factory and refuses once disposed. Serialization
 * in both directions goes straight to the native object; no base class state is written. Clone
 * goes through the protected virtual Clone, and native event notifications are ignored. Dispose()
 * releases the native object and suppresses finalization. CreatorClass wraps an existing native
 * pointer and returns a GCHandle to the new wrapper.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
#region Class

/// <summary>
/// Class that contains result information specific to each data point found by the calipers.
/// </summary>
/// <!--
/// <include file='CognexCaliper.merged.xml' path='//interface[@name="ICogFindEllipseResult"]/CONTENT' />
/// -->
[Serializable]
[CogDocRemarks(@"<include file='CognexCaliper.merged.xml' path='//interface[@name=""ICogFindEllipseResult""]/CONTENT' />")]
[CogDocSummary(@"Class that contains result information specific to each data point found by the calipers.")]
public partial class CogFindEllipseResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
{
	/// <summary>
	/// Shared by all instances; used only when a wrapper has no native object yet.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	/// <summary>
	/// Not serialized; after deserialization _com() creates a fresh native object, which then reads
	/// the stored data.
	/// </summary>
	[CogDocNone, NonSerialized]
	protected unsafe ICogFindEllipseResult_Disp* __com = null;
	[CogDocNone]
 	protected bool __disposed = false;
	[CogDocNone]
        protected new static ICogComanagedCreator Creator = new CreatorClass();
	[CogDocNone]
	internal virtual unsafe ICogFindEllipseResult_Disp* _com()
	{
		// A disposed wrapper throws ObjectDisposedException instead of creating a new native
		// object.
		if (__disposed)
			throw new System.ObjectDisposedException("CogFindEllipseResult");
		else if (__com == null)
			attachCom((ICogFindEllipseResult_Disp*)__factory.CreateInstance());
		return __com;
	}
	/// <summary>
	/// Unlike the tool class, there is no base state to restore, so the native object alone
	/// receives info and context.
	/// </summary>
	private unsafe CogFindEllipseResult(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		Module1.IntSink_SetInfoAndContextDelegate((IUnknown*)_com(), info, context);
		// Keeps the wrapper reachable until the native call completes.
		GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFindEllipseResult() {}
	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFindEllipseResult(IntPtr impl)
	{
		// Adopts the given native object, so _com() will not create another.
		SetImpl(impl);
	}
	[CogDocNone]
	unsafe IntPtr IDaltaVanInternal.GetImpl()
	{
		// Forces creation of the native object if none exists yet.
		IntPtr ret = (IntPtr)_com();
		return ret;
	}

	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void COMDispose()
	{
		COMFinalize();
	}

	void ISerializable.GetObjectData(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		// Routes the interface call to the protected virtual method so derived classes can extend
		// serialization.
		GetObjectData(info, context);
	}
	
	protected virtual unsafe void GetObjectData(
		SerializationInfo info  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.SerializationInfo"]/*' />
		, StreamingContext context  //@cdesc:<include file='Cognex.xml' path='doc/members/member[@name="T:System.Runtime.Serialization.StreamingContext"]/*' />
	)
	{
		// All result data is written by the native object itself; this method adds nothing of its
		// own.
		Module1.IntSink_GetObjectDataDelegate((IUnknown*)_com(), info, context);
		GC.KeepAlive(this);
	}
	object ICloneable.Clone()
	{
		return Clone();
	}
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		// Builds the copy from this instance; derived classes are expected to override this
		// method.
		return new CogFindEllipseResult(this);
	}
	/// <exclude />
	[CogDocNone]
	unsafe void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
	{
	}
	/// <exclude />
	[HandleProcessCorruptedStateExceptions]
        protected new virtual void Dispose(
        	[MarshalAs(UnmanagedType.U1)]bool disposing  //@cdesc:true to release both managed and unmanaged resources; false to release only unmanaged resources.
	)
	{
		// Both branches end in COMFinalize, because COMDispose only forwards to it.
		if (disposing)
		{
			COMDispose();
		}
		else
		{
			// The base class has no cleanup of its own, so only the native object is released.
			COMFinalize();
		}
	}
	/// <inheritdoc />
	public sealed override void Dispose()
	{
		Dispose(true);
		// The native object is already released, so the finalizer would have nothing left to do.
		GC.SuppressFinalize(this);
	}
	/// <exclude />
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual IntPtr CreateInstance(IntPtr impl)
		{
			CogFindEllipseResult ret = new CogFindEllipseResult(impl);
			// Returns the wrapper as a GCHandle pointer; the holder of that handle keeps the
			// wrapper alive until it frees the handle.
			return (IntPtr)GCHandle.Alloc(ret);
		}
	}
}
#endregion Class
}
