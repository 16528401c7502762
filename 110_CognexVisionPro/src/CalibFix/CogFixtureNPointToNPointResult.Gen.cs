/*
 * Wraps a native COM object that holds an N-point-to-N-point fixturing result, creating it lazily
 * through a static factory the first time a pointer is needed. Deserialization, serialization and
 * the internal impl accessor all go through GetComPointer, so each of them creates the native
 * object if it is absent and throws once the wrapper is disposed. Dispose releases the native
 * object and suppresses finalization. CreatorClass builds a wrapper around an existing pointer and
 * hands it back as a GCHandle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
#nullable disable
namespace Cognex.VisionPro.CalibFix;
[CogDocRemarks("<include file='CognexCalibFix.merged.xml' path='//interface[@name=\"ICogFixtureNPointToNPointResult\"]/CONTENT' />")]
[Serializable]
[CogDocSummary("This object holds the result from an N Point to N Point fixturing operation.  It contains the output image, the transforms which define fixtured space, and the computed RMS error.")]
public partial class CogFixtureNPointToNPointResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
{
	/// <summary>
	/// Native interface pointer, null until it is created or attached; it is NonSerialized because
	/// the native state is written through SaveObjectData instead.
	/// </summary>
	[NonSerialized]
	[CogDocNone]
	protected unsafe ICogFixtureNPointToNPointResult_Disp* comPointer;

	[CogDocNone]
	protected bool __disposed;

	[CogDocNone]
	protected static ccComFactory __factory;

	[CogDocNone]
	protected static ICogComanagedCreator Creator;

	[CogDocNone]
	internal unsafe virtual ICogFixtureNPointToNPointResult_Disp* GetComPointer()
	{
		// Checking disposal first makes a disposed wrapper throw instead of silently creating a
		// fresh native object.
		if (__disposed)
		{
			throw new ObjectDisposedException("CogFixtureNPointToNPointResult");
		}
		// Lazy creation: the first access without a pointer asks the static factory for a new
		// instance and attaches it.
		if (comPointer == null)
		{
			attachCom((ICogFixtureNPointToNPointResult_Disp*)__factory.CreateInstance());
		}
		return comPointer;
	}

	private unsafe CogFixtureNPointToNPointResult(SerializationInfo info, StreamingContext context)
	{
		// Fetching the pointer here creates the native object before the saved data is loaded into
		// it; KeepAlive stops the wrapper being collected while the native call runs.
		Module1.LoadObjectData((IUnknown*)GetComPointer(), info, context);
		GC.KeepAlive(this);
	}

	[CogDocSummary("Constructs a new instance of this class.")]
	public CogFixtureNPointToNPointResult()
	{
	}

	[CogDocSummary("Constructs a new instance of this class using com pointer.")]
	public CogFixtureNPointToNPointResult(nint impl)
	{
		SetImpl(impl);
	}

	[CogDocNone]
	unsafe nint Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
	{
		// Returns the raw pointer as an integer, creating the native object first if none exists
		// yet.
		nint result = new nint(GetComPointer());
		return result;
	}

	[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
	private void DisposeCore()
	{
		ReleaseComObject();
	}

	unsafe void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
	{
		GetObjectData(info, context);
	}

	protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		Module1.SaveObjectData((IUnknown*)GetComPointer(), info, context);
		GC.KeepAlive(this);
	}

	object ICloneable.Clone()
	{
		return Clone();
	}

	[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
	protected virtual object Clone()
	{
		// The deep copy relies on a constructor that takes an existing instance.
		return new CogFixtureNPointToNPointResult(this);
	}

	[CogDocNone]
	void IDaltaVanInternal.OnEvent(nint pviid, int dispID, int numArgs, nint pvArgs)
	{
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches release the COM object; only the disposing path goes through DisposeCore.
		if (disposing)
		{
			DisposeCore();
			return;
		}
		ReleaseComObject();
	}

	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	[CogDocNone]
	protected class CreatorClass : ICogComanagedCreator
	{
		public virtual nint CreateInstance(nint impl)
		{
			// The caller receives a GCHandle to the new wrapper, which keeps the wrapper alive
			// until that handle is freed.
			return (nint)GCHandle.Alloc(new CogFixtureNPointToNPointResult(impl));
		}
	}
}
