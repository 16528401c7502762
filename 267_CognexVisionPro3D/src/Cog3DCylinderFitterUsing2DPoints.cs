/*
 * Wraps a 32-byte native cc3DCylinderFit2DParams block that the object owns from construction
 * until Dispose or finalization. Both constructors allocate the block and initialize it through
 * Module1.evf with three zero values and the use-specified-radius-and-height fit mode. The
 * serialization constructor then passes the block to dwj with the SerializationInfo, and
 * GetObjectData passes it to dwk. The FitMode setter reaches the pointer through GetNORBELOR,
 * which rejects a disposed object or a null pointer, and FinalizeCore frees the block at most
 * once.
 */
namespace Cognex.VisionPro3D;
using System;
using Cognex.VisionPro.Implementation;




[Serializable]
public class Cog3DCylinderFitterUsing2DPoints : CogSerializableObjectBase, IDisposable
{
	/// <summary>
	/// Returns the owned native pointer, so a caller of this method never receives a null block. It
	/// throws ObjectDisposedException after dispose, and Cog3DInternalErrorException when
	/// allocation had yielded null.
	/// </summary>
	internal unsafe global::cc3DCylinderFit2DParams* GetNORBELOR()
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("GetNORBELOR");
		}
		global::cc3DCylinderFit2DParams* result = mNorbelorPtr;
		if (new IntPtr(result) == IntPtr.Zero)
		{
			throw new Cog3DInternalErrorException(@"Internal error");
		}
		return result;
	}

	[NonSerialized]
	private bool mIsDisposed;

	[NonSerialized]
	private unsafe global::cc3DCylinderFit2DParams* mNorbelorPtr;

	protected unsafe Cog3DCylinderFitterUsing2DPoints(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt):base(info, ctxt)
	{
		mIsDisposed = false;
		mNorbelorPtr = (global::cc3DCylinderFit2DParams*)0L;
		global::cc3DCylinderFit2DParams* tmp;
		global::cc3DCylinderFit2DParams* new0 = (global::cc3DCylinderFit2DParams*)global::Module1.@new(32UL);
		// sehMarkStack becomes true only after evf returns or the null case is handled. If evf
		// throws, the finally block deletes the 32-byte block, which no field owns yet, instead of
		// leaking it.
		bool sehMarkStack = false;
		try
		{
			if (new IntPtr(new0) != IntPtr.Zero)
			{
				tmp = global::Module1.evf(new0, 0.0, 0.0, 0.0, global::cc3DCylinderFit2DDefs.FitMode.cc3DCylinderFit2DDefs_FitMode_eLeastSquaresUseSpecifiedRadiusAndHeight);
				sehMarkStack = true;
			}
			else
			{
				// A failed allocation is kept as a null pointer, and the object still constructs;
				// the first call to GetNORBELOR then throws.
				tmp = (global::cc3DCylinderFit2DParams*)0L;
				sehMarkStack = true;
			}
		}
		finally
		{
			if (!sehMarkStack)
			{
				global::Module1.delete(new0, 32UL);
			}
		}
		mNorbelorPtr = tmp;
		// This runs after mNorbelorPtr is assigned so a throwing reader still leaves the pointer owned
		// and freed on dispose.
		global::Module1.dwj(@"cc3DCylinderFit2DParams", tmp, info, ctxt);
		// Keeps this object, and so its native block, from being finalized while dwj is still
		// working on it.
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Builds the same default native block as the serialization constructor, but reads no stored
	/// state.
	/// </summary>
	public unsafe Cog3DCylinderFitterUsing2DPoints()
	{
		mIsDisposed = false;
		mNorbelorPtr = (global::cc3DCylinderFit2DParams*)0L;
		global::cc3DCylinderFit2DParams* new0 = (global::cc3DCylinderFit2DParams*)global::Module1.@new(32UL);
		bool sehMarkStack = false;
		global::cc3DCylinderFit2DParams* tmp;
		try
		{
			if (new IntPtr(new0) != IntPtr.Zero)
			{
				tmp = global::Module1.evf(new0, 0.0, 0.0, 0.0, global::cc3DCylinderFit2DDefs.FitMode.cc3DCylinderFit2DDefs_FitMode_eLeastSquaresUseSpecifiedRadiusAndHeight);
				sehMarkStack = true;
			}
			else
			{
				tmp = (global::cc3DCylinderFit2DParams*)0L;
				sehMarkStack = true;
			}
		}
		finally
		{
			if (!sehMarkStack)
			{
				global::Module1.delete(new0, 32UL);
			}
		}
		mNorbelorPtr = tmp;
	}

	~Cog3DCylinderFitterUsing2DPoints()
	{
		Dispose(false);
	}

	private void DisposeCore()
	{
		FinalizeCore();
	}

	private unsafe void FinalizeCore()
	{
		// The guard turns a second Dispose, or the finalizer after Dispose, into a no-op, so the
		// block is deleted only once. Nulling the pointer makes later use fail in GetNORBELOR
		// rather than touch freed memory.
		if (!mIsDisposed)
		{
			global::cc3DCylinderFit2DParams* ptr = mNorbelorPtr;
			if (new IntPtr(ptr) != IntPtr.Zero)
			{
				global::Module1.delete(ptr, 32UL);
			}
			mNorbelorPtr = (global::cc3DCylinderFit2DParams*)0L;
		}
		mIsDisposed = true;
	}

	/// <summary>
	/// This property is write-only. Each of the two public constants maps to its native enum value
	/// before evi is called. Any other value, such as an out-of-range integer cast to the enum,
	/// throws ArgumentException before native code is touched.
	/// </summary>
	public unsafe virtual Cog3DCylinderFitterUsing2DPointsFitModeConstants FitMode
	{
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FitMode");
			}
			global::cc3DCylinderFit2DDefs.FitMode fitMode;
			switch (value)
			{
				case Cog3DCylinderFitterUsing2DPointsFitModeConstants.LeastSquaresComputeRadiusAndHeight:
				{
					fitMode = global::cc3DCylinderFit2DDefs.FitMode.cc3DCylinderFit2DDefs_FitMode_eLeastSquaresComputeRadiusAndHeight;
					break;
				}
				case Cog3DCylinderFitterUsing2DPointsFitModeConstants.LeastSquaresUseSpecifiedRadiusAndHeight:
				{
					fitMode = global::cc3DCylinderFit2DDefs.FitMode.cc3DCylinderFit2DDefs_FitMode_eLeastSquaresUseSpecifiedRadiusAndHeight;
					break;
				}
				default:
				{
					throw new ArgumentException(@"Invalid fit mode.");
				}
			}
			global::Module1.evi(GetNORBELOR(), fitMode);
			// Prevents finalization while the native call still uses the pointer taken from
			// GetNORBELOR.
			GC.KeepAlive(this);
		}
	}

	protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("GetObjectData");
		}
		base.GetObjectData(info, ctxt);
		// Base state is written before the native block, so the serialization constructor can read
		// them in the same order.
		global::Module1.dwk(@"cc3DCylinderFit2DParams", mNorbelorPtr, info, ctxt);
		GC.KeepAlive(this);
	}

	[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
	{
		if (!disposing)
		{
			FinalizeCore();
		}
		else
		{
			DisposeCore();
		}
	}

	/// <summary>
	/// Finalization is suppressed because the block has already been freed here.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}
}
