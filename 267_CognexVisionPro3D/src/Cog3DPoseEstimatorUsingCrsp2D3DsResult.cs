/*
 * Holds the outcome of one pose estimation: the pose results, the outlier correspondence indices,
 * a part instance index and an optional message. The internal constructor adopts the given lists
 * without copying. The copy constructor and both list getters hand out copies instead: each pose
 * result is rebuilt through its own copy constructor, and index lists are copied element by
 * element, so callers cannot alter the stored lists. A null list stays null through copies and
 * getters. Disposing clears the references, after which every accessor and ToString throws
 * ObjectDisposedException.
 */
namespace Cognex.VisionPro3D;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;




[Serializable]
public class Cog3DPoseEstimatorUsingCrsp2D3DsResult : CogSerializableObjectBase, IDisposable
{
	[NonSerialized]
	private bool mIsDisposed;

	private List<Cog3DPoseEstimatorUsing2DPointsResult> mPoseResults;

	private List<int> mIndicesOfCrsp2D3DOutliers;

	private int mPartInstanceIndex;

	private string mMessage;

	~Cog3DPoseEstimatorUsingCrsp2D3DsResult()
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
			mPoseResults = null;
			mIndicesOfCrsp2D3DOutliers = null;
			mMessage = null;
		}
		mIsDisposed = true;
	}

	/// <summary>
	/// The body sets every field to its empty value once the base constructor has run.
	/// </summary>
	protected Cog3DPoseEstimatorUsingCrsp2D3DsResult(SerializationInfo info, StreamingContext ctxt):base(info, ctxt)
	{
		mIsDisposed = false;
		mPoseResults = null;
		mIndicesOfCrsp2D3DOutliers = null;
		mPartInstanceIndex = 0;
		mMessage = null;
	}

	/// <summary>
	/// A null or disposed source is rejected. The message string is shared because strings are
	/// immutable, while both lists are rebuilt, so the copy owns lists of its own.
	/// </summary>
	public Cog3DPoseEstimatorUsingCrsp2D3DsResult(Cog3DPoseEstimatorUsingCrsp2D3DsResult other)
	{
		mIsDisposed = false;
		mPoseResults = null;
		mIndicesOfCrsp2D3DOutliers = null;
		mMessage = null;
		if (other == null)
		{
			throw new ArgumentNullException("other");
		}
		if (other.mIsDisposed)
		{
			throw new ObjectDisposedException("other");
		}
		mPartInstanceIndex = other.mPartInstanceIndex;
		if (other.mMessage != null)
		{
			mMessage = other.mMessage;
		}
		if (other.mPoseResults != null)
		{
			mPoseResults = new List<Cog3DPoseEstimatorUsing2DPointsResult>();
			for (int i = 0; i < other.mPoseResults.Count; i++)
			{
				mPoseResults.Add(new Cog3DPoseEstimatorUsing2DPointsResult(other.mPoseResults[i]));
			}
		}
		if (other.mIndicesOfCrsp2D3DOutliers != null)
		{
			mIndicesOfCrsp2D3DOutliers = new List<int>();
			for (int i = 0; i < other.mIndicesOfCrsp2D3DOutliers.Count; i++)
			{
				mIndicesOfCrsp2D3DOutliers.Add(other.mIndicesOfCrsp2D3DOutliers[i]);
			}
		}
	}

	/// <summary>
	/// The lists are taken by reference, so this object sees any later changes that the caller
	/// makes to them.
	/// </summary>
	internal Cog3DPoseEstimatorUsingCrsp2D3DsResult(List<Cog3DPoseEstimatorUsing2DPointsResult> poseResults, List<int> indicesOfCrsp2D3DOutliers, int partInstanceIndex, string message)
	{
		mIsDisposed = false;
		mPoseResults = poseResults;
		mIndicesOfCrsp2D3DOutliers = indicesOfCrsp2D3DOutliers;
		mPartInstanceIndex = partInstanceIndex;
		mMessage = message;
	}

	/// <summary>
	/// Each call builds a new list of copied results, or returns null when none was stored. For
	/// example, two stored results yield a new two-element list whose items are new objects, so
	/// changing them leaves this result untouched.
	/// </summary>
	public List<Cog3DPoseEstimatorUsing2DPointsResult> GetPoseResults()
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("GetPoseResults");
		}
		List<Cog3DPoseEstimatorUsing2DPointsResult> result;
		if (mPoseResults == null)
		{
			result = null;
		}
		else
		{
			List<Cog3DPoseEstimatorUsing2DPointsResult> list = new List<Cog3DPoseEstimatorUsing2DPointsResult>();
			for (int i = 0; i < mPoseResults.Count; i++)
			{
				list.Add(new Cog3DPoseEstimatorUsing2DPointsResult(mPoseResults[i]));
			}
			result = list;
		}
		return result;
	}

	/// <summary>
	/// Returns a fresh copy of the outlier indices each call, or null when none were stored.
	/// </summary>
	public List<int> GetIndicesOfOutlierCrsp2D3Ds()
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("GetIndicesOfOutlierCrsp2D3Ds");
		}
		List<int> result;
		if (mIndicesOfCrsp2D3DOutliers == null)
		{
			result = null;
		}
		else
		{
			List<int> list = new List<int>();
			for (int i = 0; i < mIndicesOfCrsp2D3DOutliers.Count; i++)
			{
				list.Add(mIndicesOfCrsp2D3DOutliers[i]);
			}
			result = list;
		}
		return result;
	}

	public int PartInstanceIndex
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("PartInstanceIndex");
			}
			return mPartInstanceIndex;
		}
	}

	public string Message
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("Message");
			}
			return mMessage;
		}
	}

	/// <summary>
	/// The output is a header line, then the part index line, then a message line only when a
	/// message is set, then one block per pose result, then the outlier indices on one line. Each
	/// index is preceded by a space; for example, outliers 3 and 7 give the line " 3 7".
	/// </summary>
	public override string ToString()
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("ToString");
		}
		string text = "Cog3DPoseEstimatorUsingCrsp2D3DsResult:" + Environment.NewLine;
		text = text + " PartInstanceIndex: " + mPartInstanceIndex.ToString() + Environment.NewLine;
		if (mMessage != null)
		{
			text = text + " Message: " + mMessage + Environment.NewLine;
		}
		if (mPoseResults != null)
		{
			for (int i = 0; i < mPoseResults.Count; i++)
			{
				text = text + "Result " + i.ToString() + ":" + Environment.NewLine + mPoseResults[i].ToString() + Environment.NewLine;
			}
		}
		// The outlier header is written even when the list is null, which leaves an empty line
		// after it.
		text = text + Environment.NewLine + "IndicesOfCrsp2D3DOutliers:" + Environment.NewLine;
		if (mIndicesOfCrsp2D3DOutliers != null)
		{
			for (int i = 0; i < mIndicesOfCrsp2D3DOutliers.Count; i++)
			{
				int outlierIndex = mIndicesOfCrsp2D3DOutliers[i];
				text = text + " " + outlierIndex.ToString();
			}
		}
		return text + Environment.NewLine;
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

	public void Dispose()
	{
		Dispose(true);
		global::System.GC.SuppressFinalize(this);
	}
}
