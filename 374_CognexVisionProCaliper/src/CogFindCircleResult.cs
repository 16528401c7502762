/*
 * Wraps a native object behind a managed class that holds the result for a caliper data point. The
 * native pointer is created lazily from a shared static factory on first use, unless the
 * constructor that takes an IntPtr passes one to SetImpl. Serialization, deserialization and the
 * internal GetImpl accessor all go through GetComPointer. So each of them creates the native
 * object on demand and throws once the wrapper is marked disposed. Disposal runs through
 * Dispose(bool), and CreatorClass lets other code wrap an existing pointer and get back a GCHandle
 * to the new wrapper.
 */
namespace Cognex.VisionPro.Caliper;

using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindCircleResult"]/CONTENT' />
[
Serializable,
CogDocRemarks("<include file='CognexCaliper.merged.xml' path='//interface[@name=\"ICogFindCircleResult\"]/CONTENT' />"),
CogDocSummary("Class that contains result information specific to each data point found by the calipers.")
]
public partial class CogFindCircleResult : CogObjectBase, IDaltaVanInternal, System.IDisposable, System.ICloneable, ISerializable
{
	#pragma warning disable 414
	/// <summary>
	/// Not serialized, because the state travels through SerializationInfo instead. A null value
	/// means no native object exists yet, and GetComPointer then creates one.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe global::ICogFindCircleResult_Disp *__com;
	[CogDocNone]
	protected bool __disposed;
	/// <summary>
	/// One factory is shared by every instance. It must be non-null before GetComPointer runs on an
	/// instance whose pointer is still null.
	/// </summary>
	[CogDocNone]
	protected static ccComFactory __factory;
	#pragma warning restore 414

	/// <summary>
	/// The disposed check comes first, so a disposed wrapper never creates a fresh native object as
	/// a side effect.
	/// </summary>
	[CogDocNone]
	internal unsafe virtual global::ICogFindCircleResult_Disp *GetComPointer()
	{
		if (__disposed) throw new System.ObjectDisposedException("CogFindCircleResult");
		if (__com == null) attachCom((global::ICogFindCircleResult_Disp *) __factory.CreateInstance());
		return __com;
	}

	/// <summary>
	/// Deserialization path: GetComPointer creates the native object before Module1.lc receives it
	/// together with the serialized data.
	/// </summary>
	private unsafe CogFindCircleResult(SerializationInfo info, StreamingContext context)
	{
		Module1.lc((global::IUnknown*)GetComPointer(), info, context);
	// Keeps this wrapper reachable until the native call returns, so a finalizer cannot run while
	// the pointer is still in use.
	GC.KeepAlive(this);
	}
	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFindCircleResult()
		{}

	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFindCircleResult(System.IntPtr impl)
	{
		// The supplied pointer is handed to SetImpl instead of being created through the factory.
		SetImpl(impl);
	}

	[CogDocNone]
	unsafe System.IntPtr IDaltaVanInternal.GetImpl()
	{
		// Calling this on a new instance that has no pointer yet creates the native object first.
		System.IntPtr ip = (System.IntPtr)GetComPointer();
		return ip;
	}



	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void DisposeManaged()
	{
		vx();
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindCircleResult"]//interface[@name="ISerializable"]/method[@name="GetObjectData"]/*' />
	void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindCircleResult"]//interface[@name="ISerializable"]/method[@name="GetObjectData"]/*' />
	protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
		// KeepAlive is needed for the same reason as in the deserialization constructor: the
		// wrapper must outlive the native call.
		Module1.lb((global::IUnknown*)GetComPointer(), info, context);
		GC.KeepAlive(this);
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindCircleResult"]//interface[@name="ICloneable"]/method[@name="Clone"]/*' />
	System.Object System.ICloneable.Clone()
	{
		return this.Clone();
	}

	/// <summary>
	/// The copy is built by the constructor overload that takes an existing CogFindCircleResult.
	/// </summary>
	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual System.Object Clone()
	{
		return new CogFindCircleResult(this);
	}

	[CogDocNone]
	void IDaltaVanInternal.OnEvent(System.IntPtr pviid, int dispID, int numArgs, System.IntPtr pvArgs)
	{
	}


	/// <summary>
	/// disposing is true when called from the public Dispose and false on the finalizer path. Both
	/// branches end in vx.
	/// </summary>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
		if (disposing) DisposeManaged();
		else {
			vx();
		}
	}

	/// <include file='CognexCaliper.merged.xml' path='//class[@name="CogFindCircleResult"]//interface[@name="IDisposable"]/method[@name="Dispose"]/*' />
	public sealed override void Dispose() {
		// Finalization is suppressed only after cleanup has run, so Dispose(false) does not run
		// again later.
		Dispose(true);
		GC.SuppressFinalize(this);
	}



	[CogDocNone]
	protected static ICogComanagedCreator Creator;
	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		/// <summary>
		/// GCHandle.Alloc creates a normal handle, which keeps the new wrapper alive until the
		/// receiver frees the handle.
		/// </summary>
		public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogFindCircleResult(impl));
		}
	}
}
