/*
 * Holds the settings for blob analysis (segmentation parameters, connectivity rules, extrema
 * exclusion, morphology steps, run-time measures, an input mask, sorting and compute flags) and
 * reports each change through OnChanged with one bit flag per property. Values come from the
 * default constructor's defaults, from the deep-copying constructor that Clone uses, or from the
 * serialization constructor. After that they change only through property setters, which check
 * ranges and skip values equal to the current one. Dispose drops the references to the owned
 * objects and sets a flag that every property and Clone check first, so later access throws
 * ObjectDisposedException. Private helpers check thresholds and map lengths against 8- or 16-bit
 * depths and copy segmentation settings into a native ccBlob2Params structure through Module1.
 */
using System.Runtime.Serialization;
using System.Runtime.InteropServices;


using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using Cognex.VisionPro.ImageProcessing;
using System;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Blob.Resources;

namespace Cognex.VisionPro.Blob
{
	/// <summary>
	/// 	The CogBlob holds the parameters used to compute measurements of image clusters that are
	/// 	contiguous and separated by a noisy or unknown background.
	/// </summary>
	[Serializable]
	public class CogBlob : CogSerializableChangedEventBase, IDisposable, ICloneable
	{
		/// <summary>
		/// Not written to the stream, so the serialization constructor must reset it to false
		/// itself. Once set, it makes every property accessor and Clone throw
		/// ObjectDisposedException named after that member.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;
		private CogBlobConnectivityModeConstants mConnectivityMode;
		private CogBlobConnectivityCleanupConstants mConnectivityCleanup;
		private int mConnectivityMinPixels;
		private CogBlobExtremaExcludeConstants mExtremaExcludeMode;
		/// <summary>
		/// The three exclude amounts are stored side by side, one for each exclude mode, and all
		/// three are kept whatever ExtremaExcludeMode is set to.
		/// </summary>
		private double mExtremaExcludeArea;
		private double mExtremaExcludeAreaPixels;
		private double mExtremaExcludeAreaPercent;
		private double mExtremaAngle;
		/// <summary>
		/// Owned parameter object. The default constructor creates it, the copy constructor
		/// rebuilds it from the source, and ReleaseResources drops it.
		/// </summary>
		private CogBlobSegmentationParams mSegmentationParams;
		private bool mSaveSegmentedImage;
		private bool mSaveSegmentedImageBeforeMasking;
		private bool mSaveSegmentedImageBeforeMorphology;
		private CogBlobMorphologyCollection mMorphologyOperations;
		private CogBlobMeasureCollection mRunTimeMeasures;
		/// <summary>
		/// Held by reference through the setter, but the copy constructor builds a new
		/// CogImage8Grey from it. It stays null unless a mask is assigned.
		/// </summary>
		private CogImage8Grey mInputImageMask;
		/// <summary>
		/// The two offsets accept any int, including negative values. They are not checked against
		/// the mask size.
		/// </summary>
		private int mInputImageMaskOffsetX;
		private int mInputImageMaskOffsetY;
		private CogRegionModeConstants mRegionMode;
		private bool mSortEnabled;
		private bool mSortAscending;
		private CogBlobMeasureConstants mSortMeasure;
		private bool mComputeInertia;
		private bool mComputeTopology;
		private bool mComputeBlobRLE;

		/// <summary>
		/// Has the same bit value as SfSegmentationParams, so a test against one also matches the
		/// other.
		/// </summary>
		private const long SfInitial = 1L;
		/// <summary>
		/// Each flag from here on is a distinct power of two, and each is passed to OnChanged only
		/// by its matching setter, so a listener can test it with bitwise AND. For example,
		/// SfSortMeasure is 524288, that is 2^19.
		/// </summary>
		public const long SfSegmentationParams = 1L;
		public const long SfConnectivityMode = 2L;
		public const long SfConnectivityCleanup = 4L;
		public const long SfConnectivityMinPixels = 8L;
		public const long SfExtremaExcludeMode = 16L;
		public const long SfExtremaExcludeArea = 32L;
		public const long SfExtremaExcludeAreaPixels = 64L;
		public const long SfExtremaExcludeAreaPercent = 128L;
		public const long SfExtremaAngle = 256L;
		public const long SfMorphologyOperations = 512L;
		public const long SfRunTimeMeasures = 1024L;
		public const long SfSaveSegmentedImage = 2048L;
		public const long SfSaveSegmentedImageBeforeMasking = 4096L;
		public const long SfSaveSegmentedImageBeforeMorphology = 8192L;
		public const long SfInputImageMask = 16384L;
		public const long SfInputImageMaskOffsetX = 32768L;
		public const long SfInputImageMaskOffsetY = 65536L;
		public const long SfRegionMode = 131072L;
		public const long SfSortEnabled = 262144L;
		public const long SfSortMeasure = 524288L;
		public const long SfSortAscending = 1048576L;
		public const long SfComputeInertia = 2097152L;
		public const long SfComputeTopology = 4194304L;
		public const long SfComputeBlobRLE = 8388608L;
		/// <summary>
		/// 16777216 is 2^24, the first bit above SfComputeBlobRLE (2^23). Because it is protected,
		/// a derived class can number its own change flags from here without overlapping these.
		/// </summary>
		protected const long SfNextSf = 16777216L;

		/// <summary>
		///       Creates a CogBlob object.
		/// </summary>
		public CogBlob()
		{
			mIsDisposed = false;
			// The defaults are grey-scale connectivity, Fill cleanup, a 10-pixel minimum blob size
			// and no extrema exclusion with all exclude amounts at zero.
			mConnectivityMode = CogBlobConnectivityModeConstants.GreyScale;
			mConnectivityCleanup = CogBlobConnectivityCleanupConstants.Fill;
			mConnectivityMinPixels = 10;
			mExtremaExcludeMode = CogBlobExtremaExcludeConstants.None;
			mExtremaExcludeArea = 0.0;
			mExtremaExcludeAreaPixels = 0.0;
			mExtremaExcludeAreaPercent = 0.0;
			mExtremaAngle = 0.0;
			mSegmentationParams = null;
			mSaveSegmentedImage = false;
			mSaveSegmentedImageBeforeMasking = false;
			mSaveSegmentedImageBeforeMorphology = false;
			mMorphologyOperations = null;
			mRunTimeMeasures = null;
			mInputImageMask = null;
			mInputImageMaskOffsetX = 0;
			mInputImageMaskOffsetY = 0;
			// Sorting starts enabled, by Area, in descending order, because mSortAscending is
			// false.
			mRegionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
			mSortEnabled = true;
			mSortAscending = false;
			mSortMeasure = CogBlobMeasureConstants.Area;
			// All three compute flags start on.
			mComputeInertia = true;
			mComputeTopology = true;
			mComputeBlobRLE = true;

			// The three owned objects are created only after the fields are assigned, replacing
			// the nulls above. mInputImageMask alone stays null, so a new object has no mask.
			mMorphologyOperations = new CogBlobMorphologyCollection();
			mSegmentationParams = new CogBlobSegmentationParams();
			mRunTimeMeasures = new CogBlobMeasureCollection();
		}

		/// <summary>
		///       Creates a deep-copy duplicate of a blob.
		///       If the value of <codeph>Other</codeph> is null an <see cref="T:System.ArgumentException" /> is thrown.
		/// </summary>
		/// <param name="Other">The blob to be duplicated</param>
		public CogBlob(CogBlob Other)
		{
			// The reference fields start null, so any member that Other holds as null stays null
			// in the copy.
			mIsDisposed = false;
			mSegmentationParams = null;
			mMorphologyOperations = null;
			mRunTimeMeasures = null;
			mInputImageMask = null;
			// A null Other raises ArgumentException rather than ArgumentNullException, with the
			// message formatted for "Other".
			if (Other == null)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\""));
			}
			// The changed state is copied too, so the new object reports the same HasChanged value
			// as its source.
			HasChanged = Other.HasChanged;
			// Other's fields are read directly rather than through its properties, so no disposed
			// check is made on Other here.
			mConnectivityMode = Other.mConnectivityMode;
			mConnectivityCleanup = Other.mConnectivityCleanup;
			mConnectivityMinPixels = Other.mConnectivityMinPixels;
			mExtremaExcludeMode = Other.mExtremaExcludeMode;
			mExtremaExcludeArea = Other.mExtremaExcludeArea;
			mExtremaExcludeAreaPixels = Other.mExtremaExcludeAreaPixels;
			mExtremaExcludeAreaPercent = Other.mExtremaExcludeAreaPercent;
			mExtremaAngle = Other.mExtremaAngle;
			mSaveSegmentedImage = Other.mSaveSegmentedImage;
			mSaveSegmentedImageBeforeMasking = Other.mSaveSegmentedImageBeforeMasking;
			mSaveSegmentedImageBeforeMorphology = Other.mSaveSegmentedImageBeforeMorphology;
			mInputImageMaskOffsetX = Other.mInputImageMaskOffsetX;
			mInputImageMaskOffsetY = Other.mInputImageMaskOffsetY;
			mRegionMode = Other.mRegionMode;
			mSortEnabled = Other.mSortEnabled;
			mSortAscending = Other.mSortAscending;
			mSortMeasure = Other.mSortMeasure;
			mComputeInertia = Other.mComputeInertia;
			mComputeTopology = Other.mComputeTopology;
			mComputeBlobRLE = Other.mComputeBlobRLE;
			// The local shadows the field, which is why the assignment below writes through this.
			CogBlobSegmentationParams mSegmentationParams = Other.mSegmentationParams;
			if (mSegmentationParams != null)
			{
				// A new instance is built from each non-null owned member, so the copy does not
				// share these four references with Other.
				this.mSegmentationParams = new CogBlobSegmentationParams(mSegmentationParams);
			}
			CogBlobMorphologyCollection mMorphologyOperations = Other.mMorphologyOperations;
			if (mMorphologyOperations != null)
			{
				this.mMorphologyOperations = new CogBlobMorphologyCollection(mMorphologyOperations);
			}
			CogBlobMeasureCollection mRunTimeMeasures = Other.mRunTimeMeasures;
			if (mRunTimeMeasures != null)
			{
				this.mRunTimeMeasures = new CogBlobMeasureCollection(mRunTimeMeasures);
			}
			CogImage8Grey mInputImageMask = Other.mInputImageMask;
			if (mInputImageMask != null)
			{
				// The mask is duplicated here, unlike the InputImageMask setter, which stores the
				// caller's instance as it is.
				this.mInputImageMask = new CogImage8Grey(mInputImageMask);
			}
		}

		/// <summary>
		///       The CogBlob constructor using SerializationInfo and
		///       StreamingContext is needed to implement the interface ISerializable.
		/// </summary>
		/// <param name="Info">Serialized object information</param>
		/// <param name="Ctxt">Context information for deserialization</param>
		protected CogBlob(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
			// The disposed flag is marked NonSerialized, so it is not restored by the base
			// constructor and must be cleared here.
			mIsDisposed = false;
			// The base constructor has already restored each field from the entry named after it,
			// so nothing it restored is reset here. The three flags start switched on only when
			// the stream has no entry for them.
			if (!global::Module1.apv(Info, "mComputeInertia"))
			{
				mComputeInertia = true;
			}
			if (!global::Module1.apv(Info, "mComputeTopology"))
			{
				mComputeTopology = true;
			}
			if (!global::Module1.apv(Info, "mComputeBlobRLE"))
			{
				mComputeBlobRLE = true;
			}
			// The other fields are read under these names only when this check passes. When it
			// fails, they keep what the base constructor restored.
			if (global::Module1.apv(Info, "ConnectivityMode"))
			{
				// Each int is cast straight to its enum. Once the check above passes, every name
				// read in this block must be present, because SerializationInfo getters throw
				// SerializationException for a missing name.
				mConnectivityMode = (CogBlobConnectivityModeConstants)Info.GetInt32("ConnectivityMode");
				mConnectivityCleanup = (CogBlobConnectivityCleanupConstants)Info.GetInt32("ConnectivityCleanup");
				mConnectivityMinPixels = Info.GetInt32("ConnectivityMinPixels");
				mExtremaExcludeMode = (CogBlobExtremaExcludeConstants)Info.GetInt32("ExtremaExcludeMode");
				mExtremaExcludeArea = Info.GetDouble("ExtremaExcludeArea");
				mExtremaExcludeAreaPixels = Info.GetDouble("ExtremaExcludeAreaPixels");
				mExtremaExcludeAreaPercent = Info.GetDouble("ExtremaExcludeAreaPercent");
				mExtremaAngle = Info.GetDouble("ExtremaAngle");
				mSaveSegmentedImage = Info.GetBoolean("SaveSegmentedImage");
				mSaveSegmentedImageBeforeMasking = Info.GetBoolean("SaveSegmentedImageBeforeMasking");
				mSaveSegmentedImageBeforeMorphology = Info.GetBoolean("SaveSegmentedImageBeforeMorphology");
				mInputImageMaskOffsetX = Info.GetInt32("InputImageMaskOffsetX");
				mInputImageMaskOffsetY = Info.GetInt32("InputImageMaskOffsetY");
				mRegionMode = (CogRegionModeConstants)Info.GetInt32("RegionMode");
				mSortEnabled = Info.GetBoolean("SortEnabled");
				mSortAscending = Info.GetBoolean("SortAscending");
				mSortMeasure = (CogBlobMeasureConstants)Info.GetInt32("SortMeasure");
				// The reference members are read with GetValue for their declared type and cast.
				// Whatever object or null the stream holds replaces the current field.
				mMorphologyOperations = (CogBlobMorphologyCollection)Info.GetValue("MorphologyOperations", typeof(CogBlobMorphologyCollection));
				mSegmentationParams = (CogBlobSegmentationParams)Info.GetValue("SegmentationParams", typeof(CogBlobSegmentationParams));
				mRunTimeMeasures = (CogBlobMeasureCollection)Info.GetValue("RunTimeMeasures", typeof(CogBlobMeasureCollection));
				mInputImageMask = (CogImage8Grey)Info.GetValue("InputImageMask", typeof(CogImage8Grey));
			}
		}

		/// <summary>
		///       Releases the managed resources.
		/// </summary>
		private void DisposeManagedResources()
		{
			// Managed cleanup adds nothing beyond ReleaseResources.
			ReleaseResources();
		}

		/// <summary>
		///       Releases all resources used by the object.
		/// </summary>
		/// <param name="disposing">True when called from Dispose, false when called from the finalizer.</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in ReleaseResources. The disposing path only passes through
			// DisposeManagedResources on the way.
			if (disposing)
			{
				DisposeManagedResources();
			}
			else
			{
				ReleaseResources();
			}
		}

		/// <summary>
		///       Releases all resources used by the object.
		/// </summary>
		public sealed override void Dispose()
		{
			// After an explicit Dispose, SuppressFinalize stops the finalizer from running for
			// this object, so cleanup is not repeated from that side.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the owned members by setting them to null; nothing on them is disposed here.
		/// </summary>
		private void ReleaseResources()
		{
			// The guard makes a second call skip the nulling. The flag is set again either way, so
			// repeated Dispose calls are harmless.
			if (!mIsDisposed)
			{
				mSegmentationParams = null;
				mMorphologyOperations = null;
				mRunTimeMeasures = null;
				mInputImageMask = null;
			}
			mIsDisposed = true;
		}

		/// <summary>
		///       The clone operation performs a deep copy of all the properties in the object being cloned to
		///       a new instance of the object.
		/// </summary>
		/// <returns>A reference to the new instance.</returns>
		public virtual object Clone()
		{
			// A disposed object cannot be cloned, since its owned members are already null.
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("Clone");
			}
			// Returns a new CogBlob through the copy constructor, typed as object, so callers cast
			// the result back to CogBlob.
			return new CogBlob(this);
		}

		/// <summary>
		///       How to connect pixels.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogBlobConnectivityModeConstants ConnectivityMode
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ConnectivityMode");
				}
				return mConnectivityMode;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ConnectivityMode");
				}
				// The enum is range-checked against its first and last named constants, both
				// inclusive. Any value outside that range raises ArgumentException with the enum
				// message.
				if (value >= CogBlobConnectivityModeConstants.GreyScale && value <= CogBlobConnectivityModeConstants.Contrast)
				{
					// Assigning the current value returns without OnChanged, so listeners only
					// hear of real changes. The same compare-then-notify pattern runs through
					// every setter below.
					if (value != mConnectivityMode)
					{
						mConnectivityMode = value;
						// Only the ConnectivityMode bit, 2, is raised.
						OnChanged(SfConnectivityMode);
					}
					return;
				}
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "\"ConnectivityMode\""));
			}
		}

		/// <summary>
		///       How to clean up the segmented pixels after segmentation.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogBlobConnectivityCleanupConstants ConnectivityCleanup
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ConnectivityCleanup");
				}
				return mConnectivityCleanup;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ConnectivityCleanup");
				}
				// Accepts None through Keep inclusive. The default is Fill.
				if (value >= CogBlobConnectivityCleanupConstants.None && value <= CogBlobConnectivityCleanupConstants.Keep)
				{
					if (value != mConnectivityCleanup)
					{
						mConnectivityCleanup = value;
						OnChanged(SfConnectivityCleanup);
					}
					return;
				}
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "\"ConnectivityCleanup\""));
			}
		}

		/// <summary>
		///       Minimum number of pixels that a blob must have
		///       to be considered valid.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public int ConnectivityMinPixels
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ConnectivityMinPixels");
				}
				return mConnectivityMinPixels;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ConnectivityMinPixels");
				}
				// Zero is allowed. For example, -1 throws, while 0 is stored and raises
				// SfConnectivityMinPixels (8).
				if (value < 0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2), "\"ConnectivityMinPixels\"", "\"0\""));
				}
				if (value != mConnectivityMinPixels)
				{
					mConnectivityMinPixels = value;
					OnChanged(SfConnectivityMinPixels);
				}
			}
		}

		/// <summary>
		///       How to compute extrema.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogBlobExtremaExcludeConstants ExtremaExcludeMode
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeMode");
				}
				return mExtremaExcludeMode;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeMode");
				}
				// Accepts None through AreaPercent inclusive. The default None leaves the three
				// exclude amounts unused by this class.
				if (value >= CogBlobExtremaExcludeConstants.None && value <= CogBlobExtremaExcludeConstants.AreaPercent)
				{
					if (value != mExtremaExcludeMode)
					{
						mExtremaExcludeMode = value;
						OnChanged(SfExtremaExcludeMode);
					}
					return;
				}
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "\"ExtremaExcludeMode\""));
			}
		}

		/// <summary>
		///       The amount of area at extrema must have when
		///       the ExtremaExludeMode is Area.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public double ExtremaExcludeArea
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeArea");
				}
				return mExtremaExcludeArea;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeArea");
				}
				// Only negative values are rejected. There is no upper bound, and zero (the
				// default) is accepted.
				if (value < 0.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2), "\"ExtremaExcludeArea\"", "\"0\""));
				}
				if (value != mExtremaExcludeArea)
				{
					mExtremaExcludeArea = value;
					OnChanged(SfExtremaExcludeArea);
				}
			}
		}

		/// <summary>
		///       The amount of pixels that the area at extrema must have when
		///       the ExtremaExludeMode is Pixels.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public double ExtremaExcludeAreaPixels
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeAreaPixels");
				}
				return mExtremaExcludeAreaPixels;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeAreaPixels");
				}
				// Uses the same non-negative rule as ExtremaExcludeArea, but keeps its own field
				// and raises its own flag, 64.
				if (value < 0.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2), "\"ExtremaExcludeAreaPixels\"", "\"0\""));
				}
				if (value != mExtremaExcludeAreaPixels)
				{
					mExtremaExcludeAreaPixels = value;
					OnChanged(SfExtremaExcludeAreaPixels);
				}
			}
		}

		/// <summary>
		///       The amount of percentage that the area at extrema must have when
		///       the ExtremaExludeMode is Percent.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public double ExtremaExcludeAreaPercent
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeAreaPercent");
				}
				return mExtremaExcludeAreaPercent;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaExcludeAreaPercent");
				}
				// The accepted range is half-open, [0, 50). For example, 0 and 49.9 are stored,
				// but 50 throws, and the message gives both bounds.
				if (value < 0.0 || value >= 50.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGEandLT_3), "\"ExtremaExcludeAreaPercent\"", "\"0\"", "\"50\""));
				}
				if (value != mExtremaExcludeAreaPercent)
				{
					mExtremaExcludeAreaPercent = value;
					OnChanged(SfExtremaExcludeAreaPercent);
				}
			}
		}

		/// <summary>
		///       The extrema angle.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public double ExtremaAngle
		{
			// This property has only a getter, so its field is assigned only by the constructors,
			// and SfExtremaAngle is not raised by this class.
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ExtremaAngle");
				}
				return mExtremaAngle;
			}
		}

		/// <summary>
		///       Specifies if the segmented source image gets saved.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public bool SaveSegmentedImage
		{
			// MarshalAs U1 makes the bool marshal as a single byte for interop callers.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SaveSegmentedImage");
				}
				return mSaveSegmentedImage;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SaveSegmentedImage");
				}
				// Toggling this flag raises SfSaveSegmentedImage (2048); reassigning the same
				// value raises nothing.
				if (value != mSaveSegmentedImage)
				{
					mSaveSegmentedImage = value;
					OnChanged(SfSaveSegmentedImage);
				}
			}
		}

		/// <summary>
		///       Specifies whether to save the segmented image before it is
		///       masked by the input image mask.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public bool SaveSegmentedImageBeforeMasking
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SaveSegmentedImageBeforeMasking");
				}
				return mSaveSegmentedImageBeforeMasking;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SaveSegmentedImageBeforeMasking");
				}
				// This flag is stored independently of SaveSegmentedImage; neither setter changes
				// the other.
				if (value != mSaveSegmentedImageBeforeMasking)
				{
					mSaveSegmentedImageBeforeMasking = value;
					OnChanged(SfSaveSegmentedImageBeforeMasking);
				}
			}
		}

		/// <summary>
		///       Specifies whether to save the segmented image before it is
		///       morphologically transformed.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public bool SaveSegmentedImageBeforeMorphology
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SaveSegmentedImageBeforeMorphology");
				}
				return mSaveSegmentedImageBeforeMorphology;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SaveSegmentedImageBeforeMorphology");
				}
				if (value != mSaveSegmentedImageBeforeMorphology)
				{
					mSaveSegmentedImageBeforeMorphology = value;
					OnChanged(SfSaveSegmentedImageBeforeMorphology);
				}
			}
		}

		/// <summary>
		///       Specifies the horizontal offset of the input image mask.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public int InputImageMaskOffsetX
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("InputImageMaskOffsetX");
				}
				return mInputImageMaskOffsetX;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("InputImageMaskOffsetX");
				}
				// No range check is made, so any offset, including a negative one, is stored.
				if (value != mInputImageMaskOffsetX)
				{
					mInputImageMaskOffsetX = value;
					OnChanged(SfInputImageMaskOffsetX);
				}
			}
		}

		/// <summary>
		///       Specifies the vertical offset of the input image mask.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public int InputImageMaskOffsetY
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("InputImageMaskOffsetY");
				}
				return mInputImageMaskOffsetY;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("InputImageMaskOffsetY");
				}
				// Mirrors the X offset: any int is accepted and a change raises
				// SfInputImageMaskOffsetY (65536).
				if (value != mInputImageMaskOffsetY)
				{
					mInputImageMaskOffsetY = value;
					OnChanged(SfInputImageMaskOffsetY);
				}
			}
		}

		/// <summary>
		///       What effect ROI has.
		///       Valid values are: <codeph>CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask</codeph>,
		///       <codeph>CogRegionModeConstants.PixelAlignedBoundingBox</codeph>
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogRegionModeConstants RegionMode
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("RegionMode");
				}
				return mRegionMode;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("RegionMode");
				}
				// Only values from PixelAlignedBoundingBoxAdjustMask to PixelAlignedBoundingBox
				// are accepted. The error message names both, and the default is the AdjustMask
				// value.
				if (value >= CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask && value <= CogRegionModeConstants.PixelAlignedBoundingBox)
				{
					if (value != mRegionMode)
					{
						mRegionMode = value;
						OnChanged(SfRegionMode);
					}
					return;
				}
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgBinary_3), "\"RegionMode\"", "\"PixelAlignedBoundingBoxAdjustMask\"", "\"PixelAlignedBoundingBox\""));
			}
		}

		/// <summary>
		///       Specifies whether the results are sorted.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public bool SortEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortEnabled");
				}
				return mSortEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortEnabled");
				}
				// Turning sorting off keeps SortMeasure and SortAscending as they are, so turning
				// it back on restores the earlier order.
				if (value != mSortEnabled)
				{
					mSortEnabled = value;
					OnChanged(SfSortEnabled);
				}
			}
		}

		/// <summary>
		///       Determines whether the results are sorted in descending (false)
		///       or ascending (true) order by the value of the selected measurement
		///       (specified by SortMeasure).
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public bool SortAscending
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortAscending");
				}
				return mSortAscending;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortAscending");
				}
				// False, the default, means descending order, so with the default Area measure the
				// largest blob comes first.
				if (value != mSortAscending)
				{
					mSortAscending = value;
					OnChanged(SfSortAscending);
				}
			}
		}

		/// <summary>
		///       Measurement that results are sorted by.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogBlobMeasureConstants SortMeasure
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortMeasure");
				}
				return mSortMeasure;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortMeasure");
				}
				// Accepts Area through TopologyUnknown inclusive. Any other value throws before
				// the field changes.
				if (value >= CogBlobMeasureConstants.Area && value <= CogBlobMeasureConstants.TopologyUnknown)
				{
					if (value != mSortMeasure)
					{
						mSortMeasure = value;
						OnChanged(SfSortMeasure);
					}
					return;
				}
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "\"SortMeasure\""));
			}
		}

		/// <summary>
		///       The collection of ordered morphology operations.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogBlobMorphologyCollection MorphologyOperations
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MorphologyOperations");
				}
				return mMorphologyOperations;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MorphologyOperations");
				}
				// Change is judged by reference. Assigning a different collection with the same
				// content raises SfMorphologyOperations, while edits made in place to the held
				// collection never pass through this setter. Null is accepted.
				if (!object.ReferenceEquals(value, mMorphologyOperations))
				{
					mMorphologyOperations = value;
					OnChanged(SfMorphologyOperations);
				}
			}
		}

		/// <summary>
		///       Parameters used in the segmentation process.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public CogBlobSegmentationParams SegmentationParams
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SegmentationParams");
				}
				return mSegmentationParams;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SegmentationParams");
				}
				// Unlike the other three reference properties, null is rejected here, so the
				// setter never leaves this member null.
				if (value == null)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgNull_1), "\"SegmentationParams\""));
				}
				if (!object.ReferenceEquals(value, mSegmentationParams))
				{
					mSegmentationParams = value;
					OnChanged(SfSegmentationParams);
				}
			}
		}

		/// <summary>
		///       Specifies the run-time measurements computed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public CogBlobMeasureCollection RunTimeMeasures
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("RunTimeMeasures");
				}
				return mRunTimeMeasures;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("RunTimeMeasures");
				}
				// Null is accepted. Change is judged by reference, as for MorphologyOperations.
				if (!object.ReferenceEquals(value, mRunTimeMeasures))
				{
					mRunTimeMeasures = value;
					OnChanged(SfRunTimeMeasures);
				}
			}
		}

		/// <summary>
		///       Specifies the input image mask to be used by Blob analysis.
		///       Setting or retrieving this property affects the input image mask itself (and
		///       not a duplicate).
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.Configuration)]
		public CogImage8Grey InputImageMask
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("InputImageMask");
				}
				// The held instance itself is returned, so changes a caller makes to it reach this
				// object without any OnChanged.
				return mInputImageMask;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("InputImageMask");
				}
				// The caller's instance is stored without a copy, and a change is raised only when
				// a different reference (or null) is assigned.
				if (!object.ReferenceEquals(value, mInputImageMask))
				{
					mInputImageMask = value;
					OnChanged(SfInputImageMask);
				}
			}
		}

		/// <summary>
		///       Specifies if we must compute precomputed inertia.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public bool ComputeInertia
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ComputeInertia");
				}
				return mComputeInertia;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ComputeInertia");
				}
				// A change raises SfComputeInertia (2097152, that is 2^21).
				if (value != mComputeInertia)
				{
					mComputeInertia = value;
					OnChanged(SfComputeInertia);
				}
			}
		}

		/// <summary>
		///       Specifies if we must compute precomputed topology.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public bool ComputeTopology
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ComputeTopology");
				}
				return mComputeTopology;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ComputeTopology");
				}
				// A change raises SfComputeTopology (4194304, that is 2^22).
				if (value != mComputeTopology)
				{
					mComputeTopology = value;
					OnChanged(SfComputeTopology);
				}
			}
		}

		/// <summary>
		///       Specifies if we must compute blob rle.
		/// </summary>
		[global::Cognex.VisionPro.Implementation.CogFilterThreshold(CogFilterThresholdConstants.ToolRuntimeState)]
		public bool ComputeBlobRLE
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ComputeBlobRLE");
				}
				return mComputeBlobRLE;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ComputeBlobRLE");
				}
				// A change raises SfComputeBlobRLE (8388608, that is 2^23), the highest flag in
				// use before SfNextSf.
				if (value != mComputeBlobRLE)
				{
					mComputeBlobRLE = value;
					OnChanged(SfComputeBlobRLE);
				}
			}
		}

		/// <summary>
		/// Writes the segmentation ScalingValue into the native parameter block through
		/// Module1.SetBlobParamsInt. The caller must pass a valid ccBlob2Params pointer, and
		/// mSegmentationParams must be non-null, or the property read throws
		/// NullReferenceException.
		/// </summary>
		unsafe private void CopySegmentationNoneToNORBELOR(global::ccBlob2Params* aNorbelorParams)
		{
			global::Module1.SetBlobParamsInt(aNorbelorParams, mSegmentationParams.ScalingValue);
		}

		unsafe private void CopySegmentationHardFixedThresholdToNORBELOR(global::ccBlob2Params* aNorbelorParams)
		{
			// The byte is 1 only for DarkBlobs, and b != 0 turns it back into a bool: true for
			// DarkBlobs and false for any other polarity.
			byte b = ((mSegmentationParams.Polarity != CogBlobSegmentationPolarityConstants.DarkBlobs) ? ((byte)0) : ((byte)1));
			// The threshold and the polarity flag are handed over together in one call on the same
			// native block.
			global::Module1.SetBlobParamsFlag(aNorbelorParams, mSegmentationParams.HardFixedThreshold, b != 0);
		}

		private void ValidateHardFixedThresholdFor8BitImage()
		{
			CogBlobSegmentationParams mSegmentationParams = this.mSegmentationParams;
			// With no segmentation parameters, nothing is checked. Otherwise a threshold of 255
			// passes and 256 throws, and the message states the range 0 to 255.
			if (mSegmentationParams != null && mSegmentationParams.HardFixedThreshold > 255)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3), "\"HardFixedThreshold\"", "\"0\"", "\"255\""));
			}
		}

		private void ValidateSoftFixedThresholdFor8BitImage()
		{
			CogBlobSegmentationParams mSegmentationParams = this.mSegmentationParams;
			if (mSegmentationParams != null)
			{
				// The high threshold may reach 255 but the low one only 254. For example, Low 254
				// with High 255 passes, while Low 255 throws. The second test reads the field
				// rather than the local, but both refer to the same object.
				if (mSegmentationParams.SoftFixedThresholdHigh > 255)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftFixedThresholdHigh\"", "\"0\"", "\"255\""));
				}
				if (this.mSegmentationParams.SoftFixedThresholdLow > 254)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), global::Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3), "\"SoftFixedThresholdLow\"", "\"0\"", "\"254\""));
				}
			}
		}

		private void ValidateMap([MarshalAs(UnmanagedType.U1)] bool b16)
		{
			CogBlobSegmentationParams mSegmentationParams = this.mSegmentationParams;
			if (mSegmentationParams != null)
			{
				// The map must have one entry per grey level of the image depth: 256 entries for
				// 8-bit and 65536 when b16 is true.
				int num = mSegmentationParams.GetMap().Length;
				if (b16)
				{
					// For 16-bit, the length must be exactly 65536, so a 256-entry map that suits
					// 8-bit images fails here.
					if (num != 65536)
					{
						throw new ArgumentException(CogLocalizer.GetString(typeof(CogBlobResourceKeys), CogBlobResourceKeys.RkBlobSegmentationMapNonconformal));
					}
				}
				else if (num != 256)
				{
					throw new ArgumentException(CogLocalizer.GetString(typeof(CogBlobResourceKeys), CogBlobResourceKeys.RkBlobSegmentationMapNonconformal));
				}
			}
		}

		private void ValidatePostMap([MarshalAs(UnmanagedType.U1)] bool b16)
		{
			CogBlobSegmentationParams mSegmentationParams = this.mSegmentationParams;
			if (mSegmentationParams != null)
			{
				// Applies the same length rule as ValidateMap to the post map, but reports it with
				// its own message key.
				int num = mSegmentationParams.GetPostMap().Length;
				if (b16)
				{
					if (num != 65536)
					{
						throw new ArgumentException(CogLocalizer.GetString(typeof(CogBlobResourceKeys), CogBlobResourceKeys.RkBlobSegmentationSubtractionImagePostMapNonconformal));
					}
				}
				else if (num != 256)
				{
					throw new ArgumentException(CogLocalizer.GetString(typeof(CogBlobResourceKeys), CogBlobResourceKeys.RkBlobSegmentationSubtractionImagePostMapNonconformal));
				}
			}
		}
	}
}
