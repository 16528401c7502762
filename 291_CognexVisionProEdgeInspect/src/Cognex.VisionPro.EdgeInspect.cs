/*
 * Holds the run parameters and result wrappers for a bead inspection tool, each backed by native
 * memory reached through raw pointers. CogBeadInspectRunParams stores range-checked thresholds and
 * reports each change to OnChanged with its own bit flag. It also keeps three native bool vectors
 * (mask, left fill, right fill) that are created, copied, destroyed and serialized together. The
 * result classes wrap a native result pointer that is released through the Dispose(bool) pattern,
 * and their accessors first check for disposal. Copy constructors build fresh objects from a
 * source rather than sharing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.EdgeInspect;

[Serializable]
public partial class CogBeadInspectRunParams : CogSerializableChangedEventBase, IDisposable
{
	/// <summary>
	/// Key of a boolean that GetObjectData writes only when the mask vector exists; the
	/// deserializing constructor reads it to decide whether the three vectors follow in the stream.
	/// </summary>
	private const string serializedVectorsFlag = "serializedMaskAndFillVectors";

	private const string serializedMaskVectorName = "BeadInspectMasksVectorCVT";

	private const string serializedLeftFillVectorName = "BeadInspectLeftFillEdgesVectorCVT";

	private const string serializedRightFillVectorName = "BeadInspectRightFillEdgesVectorCVT";

	private const long Sf0 = 1L;

	/// <summary>
	/// Each Sf constant is a distinct power of two passed to OnChanged, so flags can be OR'd:
	/// SfMaskList + SfRightFillList + SfLeftFillList = 8192 + 16384 + 32768 = 57344, the value
	/// CopyMaskAndFillLists raises.
	/// </summary>
	public const long SfContrastThreshold = 1L;

	public const long SfAbsoluteDistanceThreshold = 2L;

	public const long SfConsecutiveFailingCalipersMin = 4L;

	public const long SfCoverageMin = 8L;

	public const long SfCoverageMinEnabled = 16L;

	public const long SfCoverageMax = 32L;

	public const long SfCoverageMaxEnabled = 64L;

	public const long SfWidthMin = 128L;

	public const long SfWidthMinEnabled = 256L;

	public const long SfWidthMax = 512L;

	public const long SfWidthMaxEnabled = 1024L;

	public const long SfStepThreshold = 2048L;

	public const long SfStepThresholdEnabled = 4096L;

	public const long SfMaskList = 8192L;

	public const long SfRightFillList = 16384L;

	public const long SfLeftFillList = 32768L;

	/// <summary>
	/// First bit above SfLeftFillList, left free for flags beyond those declared here.
	/// </summary>
	protected const long SfNextSf = 65536L;

	/// <summary>
	/// Set only by ReleaseOnFinalize; checked by ThrowIfDisposed and by the copy constructor on its
	/// source.
	/// </summary>
	[NonSerialized]
	private bool mIsDisposed;

	private int mContrastThreshold;

	private float mAbsoluteDistanceThreshold;

	private int mConsecutiveFailingCalipersMin;

	private float mCoverageMin;

	private float mCoverageMax;

	private bool mCoverageMinEnabled;

	private bool mCoverageMaxEnabled;

	private float mWidthMin;

	private float mWidthMax;

	private bool mWidthMinEnabled;

	private bool mWidthMaxEnabled;

	private float mStepThreshold;

	private bool mStepThresholdEnabled;

	/// <summary>
	/// The list wrappers are not serialized; GetObjectData writes the underlying vectors itself,
	/// and InternalCreateAndCopyMaskAndFillLists uses a null mMaskList to mean the source has no
	/// lists.
	/// </summary>
	[NonSerialized]
	private CogInternalBoolList mMaskList;

	[NonSerialized]
	private CogInternalBoolList mRightFillList;

	[NonSerialized]
	private CogInternalBoolList mLeftFillList;

	/// <summary>
	/// Null pointers mean no lists exist; GetObjectData and CopyMaskAndFillLists test only
	/// mMaskVector to decide for all three vectors.
	/// </summary>
	[NonSerialized]
	private unsafe cstd_vectorb* mMaskVector;

	[NonSerialized]
	private unsafe cstd_vectorb* mRightFillVector;

	[NonSerialized]
	private unsafe cstd_vectorb* mLeftFillVector;

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public int ContrastThreshold
	{
		get
		{
			return mContrastThreshold;
		}
		set
		{
			// Accepts 1 to 255 inclusive; unlike the other setters, this one raises Changed even
			// when the value is the same.
			if (value >= 1 && value <= 255)
			{
				mContrastThreshold = value;
				OnChanged(1L);
				return;
			}
			throw new ArgumentOutOfRangeException("ContrastThreshold", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "value", 1, 255));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public double AbsoluteDistanceThreshold
	{
		get
		{
			return mAbsoluteDistanceThreshold;
		}
		set
		{
			// The value is narrowed to float before the checks, so both the range test and the
			// equality test work at stored precision; the accepted range is (0, 2], so 0 is
			// rejected and 2 is accepted.
			float num = (float)value;
			if (!(num <= 0f) && !(num > 2f))
			{
				if ((double)num != (double)mAbsoluteDistanceThreshold)
				{
					mAbsoluteDistanceThreshold = num;
					OnChanged(2L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("AbsoluteDistanceThreshold", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGTandLE_3, "value", 0.0, 2.0));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public int ConsecutiveFailingCalipersMin
	{
		get
		{
			return mConsecutiveFailingCalipersMin;
		}
		set
		{
			// Inclusive range 1 to 10; setting the current value raises no event.
			if (value >= 1 && value <= 10)
			{
				if (mConsecutiveFailingCalipersMin != value)
				{
					mConsecutiveFailingCalipersMin = value;
					OnChanged(4L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("ConsecutiveFailingCalipersMin", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3, "value", 1, 10));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public double CoverageMin
	{
		get
		{
			return mCoverageMin;
		}
		set
		{
			float num = (float)value;
			// Open interval (0, 1): both 0 and 1 throw, matching the RangeEx message.
			if (!(num <= 0f) && !(num >= 1f))
			{
				if ((double)mCoverageMin != (double)num)
				{
					mCoverageMin = num;
					OnChanged(8L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("CoverageMin", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRangeEx_3, "value", 0.0, 1.0));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public bool CoverageMinEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mCoverageMinEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mCoverageMinEnabled != value)
			{
				mCoverageMinEnabled = value;
				OnChanged(16L);
			}
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public double CoverageMax
	{
		get
		{
			return mCoverageMax;
		}
		set
		{
			float num = (float)value;
			// Open interval (1, 10): 1.0 throws while the default 1.5 passes.
			if (!(num <= 1f) && !(num >= 10f))
			{
				if ((double)mCoverageMax != (double)num)
				{
					mCoverageMax = num;
					OnChanged(32L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("CoverageMax", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRangeEx_3, "value", 1.0, 10.0));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public bool CoverageMaxEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mCoverageMaxEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mCoverageMaxEnabled != value)
			{
				mCoverageMaxEnabled = value;
				OnChanged(64L);
			}
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public double WidthMin
	{
		get
		{
			return mWidthMin;
		}
		set
		{
			float num = (float)value;
			// Same open interval (0, 1) as CoverageMin.
			if (!(num <= 0f) && !(num >= 1f))
			{
				if ((double)mWidthMin != (double)num)
				{
					mWidthMin = num;
					OnChanged(128L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("WidthMin", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRangeEx_3, "value", 0.0, 1.0));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public bool WidthMinEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mWidthMinEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mWidthMinEnabled != value)
			{
				mWidthMinEnabled = value;
				OnChanged(256L);
			}
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public double WidthMax
	{
		get
		{
			return mWidthMax;
		}
		set
		{
			float num = (float)value;
			// Same open interval (1, 10) as CoverageMax.
			if (!(num <= 1f) && !(num >= 10f))
			{
				if ((double)mWidthMax != (double)num)
				{
					mWidthMax = num;
					OnChanged(512L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("WidthMax", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRangeEx_3, "value", 1.0, 10.0));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public bool WidthMaxEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mWidthMaxEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mWidthMaxEnabled != value)
			{
				mWidthMaxEnabled = value;
				OnChanged(1024L);
			}
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public double StepThreshold
	{
		get
		{
			return mStepThreshold;
		}
		set
		{
			float num = (float)value;
			// Half-open (0, 1]: 1 is accepted, 0 is not.
			if (!(num <= 0f) && !(num > 1f))
			{
				if ((double)mStepThreshold != (double)num)
				{
					mStepThreshold = num;
					OnChanged(2048L);
				}
				return;
			}
			throw new ArgumentOutOfRangeException("StepThreshold", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGTandLE_3, "value", 0.0, 1.0));
		}
	}

	[CogFilterThreshold((CogFilterThresholdConstants)100)]
	public bool StepThresholdEnabled
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mStepThresholdEnabled;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mStepThresholdEnabled != value)
			{
				mStepThresholdEnabled = value;
				OnChanged(4096L);
			}
		}
	}

	/// <summary>
	/// These return null until one of the create methods has run, and again after the lists are
	/// destroyed.
	/// </summary>
	public ICogBoolList MaskList => mMaskList;

	public ICogBoolList RightFillList => mRightFillList;

	public ICogBoolList LeftFillList => mLeftFillList;

	/// <summary>
	/// The pointers are nulled before anything else so that the failure cleanup below sees a
	/// consistent state; if the flag is absent, GetBoolean throws SerializationException, which is
	/// swallowed, and the lists stay null.
	/// </summary>
	protected unsafe CogBeadInspectRunParams(SerializationInfo info, StreamingContext ctxt)
		: base(info, ctxt)
	{
		mIsDisposed = false;
		mMaskList = null;
		mRightFillList = null;
		mLeftFillList = null;
		mMaskVector = null;
		mRightFillVector = null;
		mLeftFillVector = null;
		bool flag = false;
		try
		{
			flag = info.GetBoolean("serializedMaskAndFillVectors");
		}
		catch (SerializationException)
		{
		}
		if (flag)
		{
			// Empty lists are created first so that the three vectors exist before they are handed
			// to Module1.aon with the same key names GetObjectData used.
			CreateListsFromLength(0);
			try
			{
				long serializationKey = Module1.VectorSerializationKey;
				Module1.aon("BeadInspectMasksVectorCVT", mMaskVector, serializationKey, info, ctxt);
				Module1.aon("BeadInspectLeftFillEdgesVectorCVT", mLeftFillVector, serializationKey, info, ctxt);
				Module1.aon("BeadInspectRightFillEdgesVectorCVT", mRightFillVector, serializationKey, info, ctxt);
			}
			catch (Exception ex2)
			{
				// If reading fails, the partly filled vectors are destroyed without raising an
				// event before the exception propagates.
				DestroyMaskAndFillLists(raiseChangedEvent: false);
				throw ex2;
			}
		}
		// Keeps this object reachable until the native work above is done, so finalization cannot
		// free the vectors in the middle of the call.
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Copies the scalar fields directly rather than through the setters, so no range checks run
	/// and no Changed events fire; the change flags returned by the list copy are discarded.
	/// </summary>
	public unsafe CogBeadInspectRunParams(CogBeadInspectRunParams other)
	{
		mIsDisposed = false;
		mMaskList = null;
		mRightFillList = null;
		mLeftFillList = null;
		mMaskVector = null;
		mRightFillVector = null;
		mLeftFillVector = null;
		if (other == null)
		{
			throw new ArgumentNullException("other");
		}
		if (other.mIsDisposed)
		{
			throw new ObjectDisposedException("other");
		}
		mContrastThreshold = other.mContrastThreshold;
		mAbsoluteDistanceThreshold = other.mAbsoluteDistanceThreshold;
		mConsecutiveFailingCalipersMin = other.mConsecutiveFailingCalipersMin;
		mCoverageMin = other.mCoverageMin;
		mCoverageMax = other.mCoverageMax;
		mCoverageMaxEnabled = other.mCoverageMaxEnabled;
		mCoverageMinEnabled = other.mCoverageMinEnabled;
		mWidthMin = other.mWidthMin;
		mWidthMax = other.mWidthMax;
		mWidthMinEnabled = other.mWidthMinEnabled;
		mWidthMaxEnabled = other.mWidthMaxEnabled;
		mStepThreshold = other.mStepThreshold;
		mStepThresholdEnabled = other.mStepThresholdEnabled;
		InternalCreateAndCopyMaskAndFillLists(other);
	}

	/// <summary>
	/// Defaults: contrast 10, distance 0.5, three failing calipers, coverage and width limits of
	/// 0.5 and 1.5 with only the minimum checks enabled, and step 0.3 enabled. The lists start
	/// absent.
	/// </summary>
	public unsafe CogBeadInspectRunParams()
	{
		mIsDisposed = false;
		mContrastThreshold = 10;
		mAbsoluteDistanceThreshold = 0.5f;
		mConsecutiveFailingCalipersMin = 3;
		mCoverageMin = 0.5f;
		mCoverageMax = 1.5f;
		mCoverageMinEnabled = true;
		mCoverageMaxEnabled = false;
		mWidthMin = 0.5f;
		mWidthMax = 1.5f;
		mWidthMinEnabled = true;
		mWidthMaxEnabled = false;
		mStepThreshold = 0.3f;
		mStepThresholdEnabled = true;
		mMaskList = null;
		mRightFillList = null;
		mLeftFillList = null;
		mMaskVector = null;
		mRightFillVector = null;
		mLeftFillVector = null;
	}

	/// <summary>
	/// Frees the lists silently, then lets ReleaseOnFinalize set the disposed flag.
	/// </summary>
	private void ReleaseOnDispose()
	{
		DestroyMaskAndFillLists(raiseChangedEvent: false);
		ReleaseOnFinalize();
	}

	/// <summary>
	/// Because of the flag check, the body runs at most once, so repeated Dispose calls or a later
	/// finalizer do nothing.
	/// </summary>
	private void ReleaseOnFinalize()
	{
		if (!mIsDisposed)
		{
			DestroyMaskAndFillLists(raiseChangedEvent: true);
			mIsDisposed = true;
		}
	}

	/// <summary>
	/// The base data is always written; the flag and the three vectors are added only when
	/// mMaskVector is non-null, which is the case the reading constructor's swallowed exception
	/// covers.
	/// </summary>
	protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
	{
		ThrowIfDisposed("GetObjectData");
		base.GetObjectData(info, ctxt);
		if (mMaskVector != null)
		{
			info.AddValue("serializedMaskAndFillVectors", true);
			long serializationKey = Module1.VectorSerializationKey;
			Module1.aoo("BeadInspectMasksVectorCVT", mMaskVector, serializationKey, info, ctxt);
			Module1.aoo("BeadInspectLeftFillEdgesVectorCVT", mLeftFillVector, serializationKey, info, ctxt);
			Module1.aoo("BeadInspectRightFillEdgesVectorCVT", mRightFillVector, serializationKey, info, ctxt);
		}
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Sizes this object's lists to the source's mask count without copying their contents; if the
	/// source has no lists, this object's lists are destroyed instead, and an event fires only when
	/// the returned flags are nonzero.
	/// </summary>
	public void CreateMaskAndFillLists(CogBeadInspectRunParams other)
	{
		if (other == null)
		{
			throw new ArgumentNullException("other");
		}
		long num;
		CogInternalBoolList cogInternalBoolList = other.mMaskList;
		num = ((cogInternalBoolList != null) ? CreateListsFromLength(cogInternalBoolList.Count) : DestroyMaskAndFillLists(raiseChangedEvent: false));
		if (num != 0L)
		{
			OnChanged(num);
		}
	}

	/// <summary>
	/// Sizes the lists by trainResult.NumTrainedCalipers, one entry per trained caliper.
	/// </summary>
	public void CreateMaskAndFillLists(CogBeadInspectTrainResult trainResult)
	{
		if (trainResult == null)
		{
			throw new ArgumentNullException("trainResult");
		}
		long num = CreateListsFromLength(trainResult.NumTrainedCalipers);
		if (num != 0L)
		{
			OnChanged(num);
		}
	}

	/// <summary>
	/// Same as CreateMaskAndFillLists(other), but the vector contents are copied as well.
	/// </summary>
	public void CreateAndCopyMaskAndFillLists(CogBeadInspectRunParams other)
	{
		if (other == null)
		{
			throw new ArgumentNullException("other");
		}
		long num = InternalCreateAndCopyMaskAndFillLists(other);
		if (num != 0L)
		{
			OnChanged(num);
		}
	}

	/// <summary>
	/// Copies contents into vectors that already exist; if this object has no mask vector, nothing
	/// is copied and no event is raised.
	/// </summary>
	public unsafe void CopyMaskAndFillLists(CogBeadInspectRunParams other)
	{
		if (other == null)
		{
			throw new ArgumentNullException("other");
		}
		if (mMaskVector != null)
		{
			try
			{
				CopyCVTVectorContents(other.mMaskVector, mMaskVector);
				CopyCVTVectorContents(other.mLeftFillVector, mLeftFillVector);
				CopyCVTVectorContents(other.mRightFillVector, mRightFillVector);
			}
			catch (Exception ex)
			{
				// On failure all three of this object's lists are destroyed, so they are never
				// left partly copied.
				DestroyMaskAndFillLists(raiseChangedEvent: false);
				throw ex;
			}
			GC.KeepAlive(this);
			GC.KeepAlive(other);
			// 57344 marks all three list flags as changed.
			OnChanged(57344L);
		}
	}

	/// <summary>
	/// The public overload raises the flags that the private overload only returns.
	/// </summary>
	public void DestroyMaskAndFillLists()
	{
		long num = DestroyMaskAndFillLists(raiseChangedEvent: false);
		if (num != 0L)
		{
			OnChanged(num);
		}
	}

	/// <summary>
	/// Give native code the raw vector pointer, which is null while no lists exist; these throw
	/// after disposal.
	/// </summary>
	internal unsafe cstd_vectorb* GetMaskVectorCVT()
	{
		ThrowIfDisposed("GetMaskVectorCVT");
		return mMaskVector;
	}

	internal unsafe cstd_vectorb* GetRightFillVectorCVT()
	{
		ThrowIfDisposed("GetRightFillVectorCVT");
		return mRightFillVector;
	}

	internal unsafe cstd_vectorb* GetLeftFillVectorCVT()
	{
		ThrowIfDisposed("GetLeftFillVectorCVT");
		return mLeftFillVector;
	}

	private void ThrowIfDisposed(string methodName)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("CogBeadInspectRunParams", methodName);
		}
	}

	/// <summary>
	/// Returns the change flags from either the destroy step or the create step so that callers can
	/// decide whether to raise Changed; the copy constructor relies on this to stay silent.
	/// </summary>
	private unsafe long InternalCreateAndCopyMaskAndFillLists(CogBeadInspectRunParams other)
	{
		CogInternalBoolList cogInternalBoolList = other.mMaskList;
		long result;
		if (cogInternalBoolList == null)
		{
			result = DestroyMaskAndFillLists(raiseChangedEvent: false);
		}
		else
		{
			result = CreateListsFromLength(cogInternalBoolList.Count);
			try
			{
				// Each vector is sized by CreateListsFromLength before its contents are assigned
				// from the source.
				Module1.aof(Module1.cstd_vectorb_assign(mMaskVector, other.mMaskVector));
				Module1.aof(Module1.cstd_vectorb_assign(mLeftFillVector, other.mLeftFillVector));
				Module1.aof(Module1.cstd_vectorb_assign(mRightFillVector, other.mRightFillVector));
			}
			catch (Exception ex)
			{
				// Any failure in the three assignments destroys all of this object's lists before
				// rethrowing.
				DestroyMaskAndFillLists(raiseChangedEvent: false);
				throw ex;
			}
		}
		GC.KeepAlive(this);
		GC.KeepAlive(other);
		return result;
	}

	/// <summary>
	/// Both branches end with the lists freed and the disposed flag set; only the managed Dispose
	/// path destroys the lists without an event.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseOnDispose();
			return;
		}
		ReleaseOnFinalize();
	}

	/// <summary>
	/// After an explicit release the finalizer is suppressed, since the native memory is already
	/// freed.
	/// </summary>
	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}
}

[Serializable]
public partial class CogBeadInspectFindResult : CogSerializableChangedEventBase, IDisposable
{
	private const long Sf0 = 1L;

	/// <summary>
	/// First bit above the four flags declared below.
	/// </summary>
	protected const long SfNextSf = 16L;

	public const long SfGetCoarsePath = 1L;

	public const long SfDarkBead = 2L;

	public const long SfContrastThreshold = 4L;

	public const long SfBeadWidth = 8L;

	/// <summary>
	/// Checked by ThrowIfDisposed before the native pointer is handed out.
	/// </summary>
	private bool mIsDisposed;

	[NonSerialized]
	private unsafe ciet_beadFindResult* mBeadFindResultCVT;

	private string mSelectedSpaceName;

	private void ReleaseOnDispose()
	{
		DestroyCVT();
	}

	/// <summary>
	/// Both branches end in DestroyCVT; the disposing branch goes through ReleaseOnDispose.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseOnDispose();
			return;
		}
		DestroyCVT();
	}

	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// 15 is 1 | 2 | 4 | 8, which reports all four result properties as changed at once.
	/// </summary>
	internal void RaiseChangedEvent()
	{
		OnChanged(15L);
	}

	private void ThrowIfDisposed(string methodName)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("CogBeadInspectFindResult", methodName);
		}
	}

	/// <summary>
	/// Returns the raw native result for internal callers and throws once the object is disposed.
	/// </summary>
	internal unsafe ciet_beadFindResult* GetCVT()
	{
		ThrowIfDisposed("GetCVT");
		return mBeadFindResultCVT;
	}
}

/// <summary>
/// Read-only list of find results; the inner list is replaced only by the copy constructor shown
/// here.
/// </summary>
[Serializable]
[DefaultMember("Item")]
public class CogBeadInspectFindResults : CogReadOnlyCollection<CogBeadInspectFindResult>
{
	private bool mIsDisposed;

	protected CogBeadInspectFindResults(SerializationInfo info, StreamingContext ctxt)
		: base(info, ctxt)
	{
		mIsDisposed = false;
	}

	/// <summary>
	/// Rejects a null or disposed source, then builds each element with the element copy
	/// constructor instead of sharing the source's objects, and wraps the new list as read-only.
	/// </summary>
	public CogBeadInspectFindResults(CogBeadInspectFindResults other)
	{
		mIsDisposed = false;
		if (other == null)
		{
			throw new ArgumentNullException("other");
		}
		if (other.mIsDisposed)
		{
			throw new ObjectDisposedException("CogBeadInspectFindResults", "other");
		}
		List<CogBeadInspectFindResult> list = new List<CogBeadInspectFindResult>();
		foreach (CogBeadInspectFindResult item in other.mInnerList)
		{
			list.Add(new CogBeadInspectFindResult(item));
		}
		mInnerList = new ReadOnlyCollection<CogBeadInspectFindResult>(list);
	}
}

[Serializable]
public partial class CogBeadInspectResult : CogSerializableObjectBase, IDisposable
{
	[NonSerialized]
	private bool mIsDisposed;

	[NonSerialized]
	private unsafe ciet_beadInspectionResult* mResultCVT;

	/// <summary>
	/// Exposed unchanged through Defects and Contour.
	/// </summary>
	private CogBeadInspectDefects mDefects;

	private CogGeneralContour mContour;

	private void ReleaseOnDispose()
	{
		DestroyCVT();
	}

	public CogBeadInspectDefects Defects => mDefects;

	public CogGeneralContour Contour => mContour;

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseOnDispose();
			return;
		}
		DestroyCVT();
	}

	public sealed override void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Unlike the find result's accessor, this also throws CogToolNoResultException when no native
	/// result exists, with "Internal Error" standing in for the method name in the message.
	/// </summary>
	internal unsafe ciet_beadInspectionResult* GetCVT()
	{
		ThrowIfDisposedOrNull("Internal Error");
		return mResultCVT;
	}

	private void ThrowIfDisposed(string methodName)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("CogBeadInspectResult", methodName);
		}
	}

	/// <summary>
	/// The disposal check runs first, so a disposed object reports ObjectDisposedException even if
	/// its pointer is also null.
	/// </summary>
	private unsafe void ThrowIfDisposedOrNull(string methodName)
	{
		ThrowIfDisposed(methodName);
		if (mResultCVT == null)
		{
			throw new CogToolNoResultException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.EdgeInspect.Implementation.Resources.CogBeadInspectResourceKeys), Cognex.VisionPro.EdgeInspect.Implementation.Resources.CogBeadInspectResourceKeys.RkNoToolResultSaved_1), methodName));
		}
	}

	/// <summary>
	/// Valid indexes run from 0 to count - 1, and each bound gets its own message: with count 5,
	/// index -1 reports less than zero and index 5 reports greater than or equal to count.
	/// </summary>
	private void ThrowIfIndexOutOfRange(int index, int count)
	{
		if (index < 0)
		{
			throw new IndexOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys.RkIndexLessThanZero));
		}
		if (index >= count)
		{
			throw new IndexOutOfRangeException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCorePlusResourceKeys.RkIndexGreaterThanOrEqualToCount));
		}
	}
}
