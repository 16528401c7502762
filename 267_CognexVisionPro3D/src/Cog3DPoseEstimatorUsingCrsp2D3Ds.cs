/*
 * Holds a list of 3D model features and estimates a part pose from 2D–3D correspondences in two
 * ways, both delegating to Execute. Execute returns a message and fills the pose results and the
 * outlier indices through out parameters. The all-correspondences path fills the first parameter
 * slot with a new default Cog3DRobustPoseEstimationParametersSimple and leaves the second null.
 * The inlier path swaps this, passing null first and the caller's parameters second. Each call
 * wraps Execute's outputs in a new Cog3DPoseEstimatorUsingCrsp2D3DsResult. Disposing only drops
 * the feature list reference.
 */
namespace Cognex.VisionPro3D;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;




[Serializable]
public partial class Cog3DPoseEstimatorUsingCrsp2D3Ds : CogSerializableObjectBase, IDisposable
{
	[NonSerialized]
	private bool mIsDisposed;

	/// <summary>
	/// The field is serializable, but the serialization constructor body sets it to null. A
	/// deserialized instance therefore returns null from FeaturesModel3D until it is assigned.
	/// </summary>
	private List<object> mFeaturesModel3D;

	~Cog3DPoseEstimatorUsingCrsp2D3Ds()
	{
		Dispose(false);
	}

	private void DisposeCore()
	{
		FinalizeCore();
	}

	private void FinalizeCore()
	{
		if (!mIsDisposed)
		{
			mFeaturesModel3D = null;
		}
		mIsDisposed = true;
	}

	protected Cog3DPoseEstimatorUsingCrsp2D3Ds(SerializationInfo info, StreamingContext ctxt):base(info, ctxt)
	{
		mIsDisposed = false;
		mFeaturesModel3D = null;
	}

	public Cog3DPoseEstimatorUsingCrsp2D3Ds()
	{
		mIsDisposed = false;
		mFeaturesModel3D = null;
		mFeaturesModel3D = new List<object>();
	}

	/// <summary>
	/// The getter returns the live list, so edits by callers change this estimator's features
	/// directly. The setter rejects null, so the non-null list from the default constructor can
	/// only be replaced by another list.
	/// </summary>
	public List<object> FeaturesModel3D
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FeaturesModel3D");
			}
			return mFeaturesModel3D;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FeaturesModel3D");
			}
			if (value == null)
			{
				throw new ArgumentNullException("FeaturesModel3D");
			}
			mFeaturesModel3D = value;
		}
	}

	public Cog3DPoseEstimatorUsingCrsp2D3DsResult EstimatePoseUsingAllCrsp2D3Ds(List<Cog3DCameraCalibration> raw2DFromPhys3Ds, List<Cog3DCrsp2D3D> crsp2D3DsUnified, int partInstanceIndex)
	{
		List<Cog3DPoseEstimatorUsing2DPointsResult> poseResults = null;
		List<int> indicesOfCrsp2D3DOutliers = null;
		string message = Execute(raw2DFromPhys3Ds, crsp2D3DsUnified, partInstanceIndex, new Cog3DRobustPoseEstimationParametersSimple(), null, out poseResults, out indicesOfCrsp2D3DOutliers);
		return new Cog3DPoseEstimatorUsingCrsp2D3DsResult(poseResults, indicesOfCrsp2D3DOutliers, partInstanceIndex, message);
	}

	/// <summary>
	/// Null parameters are rejected here, before Execute runs.
	/// </summary>
	public Cog3DPoseEstimatorUsingCrsp2D3DsResult EstimatePoseUsingInlierCrsp2D3Ds(List<Cog3DCameraCalibration> raw2DFromPhys3Ds, List<Cog3DCrsp2D3D> crsp2D3DsUnified, int partInstanceIndex, Cog3DRobustPoseEstimationParametersSimple robustPoseEstimationParamsSimple)
	{
		List<Cog3DPoseEstimatorUsing2DPointsResult> poseResults = null;
		List<int> indicesOfCrsp2D3DOutliers = null;
		if (robustPoseEstimationParamsSimple == null)
		{
			throw new ArgumentNullException("robustPoseEstimationParamsSimple");
		}
		string text = Execute(raw2DFromPhys3Ds, crsp2D3DsUnified, partInstanceIndex, null, robustPoseEstimationParamsSimple, out poseResults, out indicesOfCrsp2D3DOutliers);
		// When Execute returns no poses and no message, an explanatory message is supplied, so
		// callers can tell unmet parameter requirements from an empty success. A non-null message
		// from Execute is kept as it is.
		if (poseResults.Count == 0 && text == null)
		{
			text = "No pose results were returned because the requirements specified by the pose estimation parameters could not be met.";
		}
		return new Cog3DPoseEstimatorUsingCrsp2D3DsResult(poseResults, indicesOfCrsp2D3DOutliers, partInstanceIndex, text);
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
	/// The finalizer is suppressed because FinalizeCore has already cleared the state.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}
}
