/*
 * Wraps a 24-byte native cc3DRobustPoseEstimationParamsSimple block that is initialized by
 * Module1.evo and owned by this object until FinalizeCore deletes it once. Both constructors
 * allocate the block. The serialization constructor passes it to dwl with the SerializationInfo,
 * and GetObjectData passes it to dwm. ToString and RealEqual read two residual thresholds and two
 * minimum feature counts through their properties, so they depend on the object not being
 * disposed.
 */
namespace Cognex.VisionPro3D;
using System;
using Cognex.VisionPro.Implementation;




[Serializable]
public partial class Cog3DRobustPoseEstimationParametersSimple : CogSerializableObjectBase, IDisposable
{
	/// <summary>
	/// Returns the owned pointer, throwing ObjectDisposedException after dispose or
	/// Cog3DInternalErrorException for a null block, so a caller of this method never receives
	/// null.
	/// </summary>
	internal unsafe global::cc3DRobustPoseEstimationParamsSimple* GetNORBELOR()
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("GetNORBELOR");
		}
		global::cc3DRobustPoseEstimationParamsSimple* result = mNorbelorPtr;
		if (new IntPtr(result) == IntPtr.Zero)
		{
			throw new Cog3DInternalErrorException(@"Internal error");
		}
		return result;
	}

	[NonSerialized]
	private bool mIsDisposed;

	[NonSerialized]
	private unsafe global::cc3DRobustPoseEstimationParamsSimple* mNorbelorPtr;

	protected unsafe Cog3DRobustPoseEstimationParametersSimple(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt):base(info, ctxt)
	{
		mIsDisposed = false;
		mNorbelorPtr = (global::cc3DRobustPoseEstimationParamsSimple*)0L;
		global::cc3DRobustPoseEstimationParamsSimple* tmp;
		global::cc3DRobustPoseEstimationParamsSimple* new0 = (global::cc3DRobustPoseEstimationParamsSimple*)global::Module1.@new(24UL);
		// This flag is set only after evo returns or the null case is handled. If evo throws, the
		// finally block frees the 24-byte block, which no field owns yet.
		bool sehMarkStack = false;
		try
		{
			if (new IntPtr(new0) != IntPtr.Zero)
			{
				tmp = global::Module1.evo(new0);
				sehMarkStack = true;
			}
			else
			{
				tmp = (global::cc3DRobustPoseEstimationParamsSimple*)0L;
				sehMarkStack = true;
			}
		}
		finally
		{
			if (!sehMarkStack)
			{
				global::Module1.delete(new0, 24UL);
			}
		}
		// The pointer is assigned before dwl runs, so the block stays owned and FinalizeCore frees
		// it even if dwl throws.
		mNorbelorPtr = tmp;
		global::Module1.dwl(@"cc3DRobustPoseEstimationParamsSimple", tmp, info, ctxt);
		// Keeps this object from being finalized while dwl still uses its block.
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Builds the default native block, the same one the serialization constructor starts from,
	/// without reading stored state.
	/// </summary>
	public unsafe Cog3DRobustPoseEstimationParametersSimple()
	{
		mIsDisposed = false;
		mNorbelorPtr = (global::cc3DRobustPoseEstimationParamsSimple*)0L;
		global::cc3DRobustPoseEstimationParamsSimple* new0 = (global::cc3DRobustPoseEstimationParamsSimple*)global::Module1.@new(24UL);
		bool sehMarkStack = false;
		global::cc3DRobustPoseEstimationParamsSimple* tmp;
		try
		{
			if (new IntPtr(new0) != IntPtr.Zero)
			{
				tmp = global::Module1.evo(new0);
				sehMarkStack = true;
			}
			else
			{
				tmp = (global::cc3DRobustPoseEstimationParamsSimple*)0L;
				sehMarkStack = true;
			}
		}
		finally
		{
			if (!sehMarkStack)
			{
				global::Module1.delete(new0, 24UL);
			}
		}
		mNorbelorPtr = tmp;
	}

	~Cog3DRobustPoseEstimationParametersSimple()
	{
		Dispose(false);
	}

	private void DisposeCore()
	{
		FinalizeCore();
	}

	private unsafe void FinalizeCore()
	{
		// The disposed flag makes repeated calls no-ops, so the 24-byte block is deleted only
		// once. The nulled pointer then makes GetNORBELOR throw instead of reaching freed memory.
		if (!mIsDisposed)
		{
			global::cc3DRobustPoseEstimationParamsSimple* ptr = mNorbelorPtr;
			if (new IntPtr(ptr) != IntPtr.Zero)
			{
				global::Module1.delete(ptr, 24UL);
			}
			mNorbelorPtr = (global::cc3DRobustPoseEstimationParamsSimple*)0L;
		}
		mIsDisposed = true;
	}

	public override string ToString()
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("ToString");
		}
		// Each value is read into a local first. The string lists the max threshold, the RMS
		// threshold, the minimum features, and the minimum features from two cameras, in that
		// order, with no trailing newline.
		int minFeaturesFromTwoCameras = MinNumOfFeaturesModel3DFromAtLeast2Cameras;
		int minFeatures = MinNumOfFeaturesModel3D;
		double rmsThreshold = ResidualsPhys3DRmsThreshold;
		double maxThreshold = ResidualsPhys3DMaxThreshold;
		return "ResidualsPhys3DMaxThreshold  : " + maxThreshold.ToString() + Environment.NewLine + "ResidualsPhys3DRmsThreshold  : " + rmsThreshold.ToString() + Environment.NewLine + "MinNumOfFeaturesModel3D:" + minFeatures.ToString() + Environment.NewLine + "MinNumOfFeaturesModel3DFromAtLeast2Cameras:" + minFeaturesFromTwoCameras.ToString();
	}

	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	public static bool RealEqual(Cog3DRobustPoseEstimationParametersSimple a, Cog3DRobustPoseEstimationParametersSimple b, double epsilon)
	{
		// Two nulls are equal, and exactly one null is unequal. Thresholds match when within
		// epsilon, inclusive, and counts must match exactly. For example, with epsilon 0.01, max
		// thresholds of 1.000 and 1.005 match, but minimum feature counts of 4 and 5 make the
		// result false.
		return (a == null && b == null) || (a != null && b != null && Math.Abs(a.ResidualsPhys3DMaxThreshold - b.ResidualsPhys3DMaxThreshold) <= epsilon && Math.Abs(a.ResidualsPhys3DRmsThreshold - b.ResidualsPhys3DRmsThreshold) <= epsilon && a.MinNumOfFeaturesModel3DFromAtLeast2Cameras == b.MinNumOfFeaturesModel3DFromAtLeast2Cameras && a.MinNumOfFeaturesModel3D == b.MinNumOfFeaturesModel3D);
	}

	protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("GetObjectData");
		}
		// Base state is written before the native block, the same order in which the serialization
		// constructor reads them back.
		base.GetObjectData(info, ctxt);
		global::Module1.dwm(@"cc3DRobustPoseEstimationParamsSimple", mNorbelorPtr, info, ctxt);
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
	/// The finalizer is suppressed because the native block has already been freed.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}
}
