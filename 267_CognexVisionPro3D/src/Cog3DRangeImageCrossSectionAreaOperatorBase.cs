/*
 * Measures and draws the area between a range-image cross-section profile and a reference profile,
 * as a base for concrete area operators. The constructors set defaults, register thirteen named
 * tolerances and guard the Regions collection so that at least one region always remains. After a
 * run fills the four per-column profile arrays and the result, CreateResultGraphics either replays
 * cached graphics or rebuilds them: reference and threshold contours, one polygon per run of
 * qualifying columns, and point markers coloured by the bits in mToleranceFailed. ClearResults and
 * disposal drop the arrays and the cache, so the next call rebuilds from fresh data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
/// <summary>
/// Abstract and serializable; derived types supply the measurement through ExecuteMeasureArea and
/// InputAvailable, and this base turns the stored result into graphics and change notifications.
/// </summary>
[Serializable]
public abstract class Cog3DRangeImageCrossSectionAreaOperatorBase : Cog3DRangeImageCrossSectionOperatorBase
{
	private const long Sf0 = 0x800L;
	/// <summary>
	/// Colours shared by all instances: area shapes are dark green, or dark red when the Area
	/// tolerance bit is set; the reference contour is orange and the threshold contours white.
	/// </summary>
	private static CogColorConstants mAreaColor = CogColorConstants.DarkGreen;
	private static CogColorConstants mAreaFailedToleranceColor = CogColorConstants.DarkRed;
	private static CogColorConstants mReferenceProfileColor = CogColorConstants.Orange;
	private static CogColorConstants mThresholdGraphicsColor = CogColorConstants.White;
	/// <summary>
	/// One bit per tolerance check, combined into mToleranceFailed. Graphics test these bits to
	/// pick a failure colour, for example (mToleranceFailed &amp; 0x4) marks the left point marker
	/// as failed.
	/// </summary>
	private const long mToleranceFailedNone = 0x1L;
	private const long mToleranceFailedArea = 0x2L;
	private const long mToleranceFailedLeftPointX = 0x4L;
	private const long mToleranceFailedLeftPointY = 0x8L;
	private const long mToleranceFailedRightPointX = 0x10L;
	private const long mToleranceFailedRightPointY = 0x20L;
	private const long mToleranceFailedFarthestPointAboveX = 0x40L;
	private const long mToleranceFailedFarthestPointAboveY = 0x80L;
	private const long mToleranceFailedClosestPointAboveX = 0x100L;
	private const long mToleranceFailedClosestPointAboveY = 0x200L;
	private const long mToleranceFailedFarthestPointBelowX = 0x400L;
	private const long mToleranceFailedFarthestPointBelowY = 0x800L;
	private const long mToleranceFailedClosestPointBelowX = 0x1000L;
	private const long mToleranceFailedClosestPointBelowY = 0x2000L;
	private static int DEFAULT_PAINT_DENSITY = 1;
	private static double DEFAULT_HEIGHT_THRESHOLD = 0.1;
	/// <summary>
	/// Names of the thirteen tolerances; the constructor registers them under these names and the
	/// tolerance properties look them up by the same literal strings, so a rename must change both
	/// places.
	/// </summary>
	private const String strToleranceArea = "Area";
	private const String strToleranceLeftPointX = "LeftPointX";
	private const String strToleranceLeftPointY = "LeftPointY";
	private const String strToleranceRightPointX = "RightPointX";
	private const String strToleranceRightPointY = "RightPointY";
	private const String strToleranceFarthestPointAboveReferenceProfileX = "FarthestPointAboveReferenceProfileX";
	private const String strToleranceFarthestPointAboveReferenceProfileY = "FarthestPointAboveReferenceProfileY";
	private const String strToleranceClosestPointAboveReferenceProfileX = "ClosestPointAboveReferenceProfileX";
	private const String strToleranceClosestPointAboveReferenceProfileY = "ClosestPointAboveReferenceProfileY";
	private const String strToleranceFarthestPointBelowReferenceProfileX = "FarthestPointBelowReferenceProfileX";
	private const String strToleranceFarthestPointBelowReferenceProfileY = "FarthestPointBelowReferenceProfileY";
	private const String strToleranceClosestPointBelowReferenceProfileX = "ClosestPointBelowReferenceProfileX";
	private const String strToleranceClosestPointBelowReferenceProfileY = "ClosestPointBelowReferenceProfileY";
	/// <summary>
	/// Change flags passed to OnChanged; each setter raises its own bit, for example
	/// HeightThreshold raises 0x1000 and Area raises 0x8000.
	/// </summary>
	public const long SfAreaResult = 0x800L;
	public const long SfHeightThreshold = 0x1000L;
	public const long SfMaxFillLength = 0x2000L;
	public const long SfMeasurementPosition = 0x4000L;
	public const long SfArea = 0x8000L;
	public const long SfInputOperator = 0x10000L;
	public const long SfDrawAreaBackgroundGraphics = 0x20000L;
	public const long SfDrawLeftPointGraphics = 0x40000L;
	public const long SfDrawRightPointGraphics = 0x80000L;
	public const long SfDrawClosestPointAboveReferenceProfileGraphics = 0x100000L;
	public const long SfDrawFarthestPointAboveReferenceProfileGraphics = 0x200000L;
	public const long SfDrawClosestPointBelowReferenceProfileGraphics = 0x400000L;
	public const long SfDrawFarthestPointBelowReferenceProfileGraphics = 0x800000L;
	public const long SfDrawThresholdGraphics = 0x1000000L;
	/// <summary>
	/// The first bit above SfDrawThresholdGraphics, exposed to derived classes.
	/// </summary>
	protected const long SfNextSf = 0x2000000L;
	/// <summary>
	/// Set only by the naming constructor and the copy constructor; no public setter exists.
	/// </summary>
	private Cog3DRangeImageCrossSectionAreaInputOperatorTypeConstants mInputOperatorType;
	private Cog3DRangeImageCrossSectionAreaConstants mArea;
	private double mWeightThreshold;
	/// <summary>
	/// Minimum absolute difference from the reference that a column needs to be drawn as area; the
	/// setter keeps it at zero or above.
	/// </summary>
	private double mHeightThreshold;
	/// <summary>
	/// Kept non-negative by its setter; zero is the constructor default.
	/// </summary>
	private double mMaxFillLength;
	/// <summary>
	/// Bit set of failed tolerance checks, reset to zero by ClearResults and read only when
	/// building graphics.
	/// </summary>
	private long mToleranceFailed;
	/// <summary>
	/// Display switches; each one only gates graphics, and toggling it raises its own Sf flag.
	/// </summary>
	private bool mDrawAreaBackgroundGraphics;
	private bool mDrawThresholdGraphics;
	private bool mDrawLeftPointGraphics;
	private bool mDrawRightPointGraphics;
	private bool mDrawClosestPointAboveReferenceProfileGraphics;
	private bool mDrawFarthestPointAboveReferenceProfileGraphics;
	private bool mDrawClosestPointBelowReferenceProfileGraphics;
	private bool mDrawFarthestPointBelowReferenceProfileGraphics;
	/// <summary>
	/// Graphics built by the last full rebuild in CreateResultGraphics and replayed on later calls
	/// until clearCachedGraphics sets them all back to null.
	/// </summary>
	private CogPointMarker mCachedLeftPointMarker;
	private CogPointMarker mCachedRightPointMarker;
	private CogPointMarker mCachedFarthestPointAboveMarker;
	private CogPointMarker mCachedClosestPointAboveMarker;
	private CogPointMarker mCachedFarthestPointBelowMarker;
	private CogPointMarker mCachedClosestPointBelowMarker;
	private CogCompositeShape mCachedCompositeAreaOutline;
	private CogCompositeShape mCachedCompositeAreaFill;
	private CogGeneralContour mCachedReferenceProfileGraphics;
	private CogGeneralContour mCachedThresholdGraphicsAbove;
	private CogGeneralContour mCachedThresholdGraphicsBelow;
	/// <summary>
	/// Per-column difference between profile height and reference; its length must equal the
	/// profile data length or no area polygons are built.
	/// </summary>
	private double[] mDifferenceProfileData;
	/// <summary>
	/// Per-column bit flags read while building polygons: bits 4 and 8 must both be set for a
	/// column to count, and bit 2 swaps in the filled height.
	/// </summary>
	private int[] mInputPointTypes;
	/// <summary>
	/// Heights used in place of the raw profile for columns whose type has bit 2 set.
	/// </summary>
	private double[] mFilledProfileData;
	/// <summary>
	/// Reference height per column; drawn as the orange contour with one vertex at each column
	/// centre.
	/// </summary>
	private double[] mReferenceProfileData;
	/// <summary>
	/// Not serialized, so a deserialized instance starts with it false and is usable.
	/// </summary>
	[NonSerialized]
	private bool mIsDisposed;
	/// <summary>
	/// Deserialization constructor: the base restores the state, then the Regions handlers are
	/// hooked up again because event subscriptions are not part of the serialized data.
	/// </summary>
	protected Cog3DRangeImageCrossSectionAreaOperatorBase(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
	{
		// If registering the handlers throws, the finally block disposes the base before the
		// exception leaves the constructor.
		bool succeeded = false;
		try
		{
			registerRegionsEventHandlers();
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
				base.Dispose(true);
			}
		}
	}
	/// <summary>
	/// Copy constructor: regions and cached graphics are duplicated through their copy
	/// constructors, while the four profile arrays are assigned by reference, so both instances
	/// share those arrays until one of them clears or replaces them.
	/// </summary>
	public Cog3DRangeImageCrossSectionAreaOperatorBase(Cog3DRangeImageCrossSectionAreaOperatorBase other) : base(other)
	{
		bool succeeded = false;
		try
		{
			// The base constructor has already run with other by this point, so this check covers
			// only this body.
			if ((object)other == null)
			{
				throw new ArgumentNullException("other");
			}
			// Builds a fresh collection so removing a region from the copy cannot affect the
			// source; each region is copied as a CogRectangleAffine.
			Regions = new CogSerializableCollectionBase<ICogRegion>();
			int i = 0;
			if (0 < other.Regions.Count)
			{
				do
				{
					Regions.Add(new CogRectangleAffine(other.Regions[i] as CogRectangleAffine));
					i++;
				}
				while (i < other.Regions.Count);
			}
			// Handlers go on the new collection only after it has been filled, so adding the
			// copies does not pass through them.
			registerRegionsEventHandlers();
			// Clears any cache first so only graphics that exist on other end up cached here.
			clearCachedGraphics();
			CogPointMarker cachedLeftPointMarker = other.mCachedLeftPointMarker;
			if (cachedLeftPointMarker != null)
			{
				mCachedLeftPointMarker = new CogPointMarker(cachedLeftPointMarker);
			}
			CogPointMarker cachedRightPointMarker = other.mCachedRightPointMarker;
			if (cachedRightPointMarker != null)
			{
				mCachedRightPointMarker = new CogPointMarker(cachedRightPointMarker);
			}
			CogPointMarker cachedFarthestPointAboveMarker = other.mCachedFarthestPointAboveMarker;
			if (cachedFarthestPointAboveMarker != null)
			{
				mCachedFarthestPointAboveMarker = new CogPointMarker(cachedFarthestPointAboveMarker);
			}
			CogPointMarker cachedClosestPointAboveMarker = other.mCachedClosestPointAboveMarker;
			if (cachedClosestPointAboveMarker != null)
			{
				mCachedClosestPointAboveMarker = new CogPointMarker(cachedClosestPointAboveMarker);
			}
			CogPointMarker cachedFarthestPointBelowMarker = other.mCachedFarthestPointBelowMarker;
			if (cachedFarthestPointBelowMarker != null)
			{
				mCachedFarthestPointBelowMarker = new CogPointMarker(cachedFarthestPointBelowMarker);
			}
			CogPointMarker cachedClosestPointBelowMarker = other.mCachedClosestPointBelowMarker;
			if (cachedClosestPointBelowMarker != null)
			{
				mCachedClosestPointBelowMarker = new CogPointMarker(cachedClosestPointBelowMarker);
			}
			CogCompositeShape cachedCompositeAreaOutline = other.mCachedCompositeAreaOutline;
			if (cachedCompositeAreaOutline != null)
			{
				mCachedCompositeAreaOutline = new CogCompositeShape(cachedCompositeAreaOutline);
			}
			CogCompositeShape cachedCompositeAreaFill = other.mCachedCompositeAreaFill;
			if (cachedCompositeAreaFill != null)
			{
				mCachedCompositeAreaFill = new CogCompositeShape(cachedCompositeAreaFill);
			}
			CogGeneralContour cachedReferenceProfileGraphics = other.mCachedReferenceProfileGraphics;
			if (cachedReferenceProfileGraphics != null)
			{
				mCachedReferenceProfileGraphics = new CogGeneralContour(cachedReferenceProfileGraphics);
			}
			CogGeneralContour cachedThresholdGraphicsAbove = other.mCachedThresholdGraphicsAbove;
			if (cachedThresholdGraphicsAbove != null)
			{
				mCachedThresholdGraphicsAbove = new CogGeneralContour(cachedThresholdGraphicsAbove);
			}
			CogGeneralContour cachedThresholdGraphicsBelow = other.mCachedThresholdGraphicsBelow;
			if (cachedThresholdGraphicsBelow != null)
			{
				mCachedThresholdGraphicsBelow = new CogGeneralContour(cachedThresholdGraphicsBelow);
			}
			// Plain settings and the tolerance bits are copied as values.
			mArea = other.mArea;
			mInputOperatorType = other.mInputOperatorType;
			mWeightThreshold = other.mWeightThreshold;
			mHeightThreshold = other.mHeightThreshold;
			mMaxFillLength = other.mMaxFillLength;
			mToleranceFailed = other.mToleranceFailed;
			mDrawAreaBackgroundGraphics = other.mDrawAreaBackgroundGraphics;
			mDrawLeftPointGraphics = other.mDrawLeftPointGraphics;
			mDrawRightPointGraphics = other.mDrawRightPointGraphics;
			mDrawClosestPointAboveReferenceProfileGraphics = other.mDrawClosestPointAboveReferenceProfileGraphics;
			mDrawFarthestPointAboveReferenceProfileGraphics = other.mDrawFarthestPointAboveReferenceProfileGraphics;
			mDrawClosestPointBelowReferenceProfileGraphics = other.mDrawClosestPointBelowReferenceProfileGraphics;
			mDrawFarthestPointBelowReferenceProfileGraphics = other.mDrawFarthestPointBelowReferenceProfileGraphics;
			mDrawThresholdGraphics = other.mDrawThresholdGraphics;
			mDifferenceProfileData = other.mDifferenceProfileData;
			mInputPointTypes = other.mInputPointTypes;
			mFilledProfileData = other.mFilledProfileData;
			mReferenceProfileData = other.mReferenceProfileData;
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
				base.Dispose(true);
			}
		}
	}
	/// <summary>
	/// Naming constructor: sets the defaults (area above plus below, height threshold 0.1, max fill
	/// length 0, all point and background graphics on, threshold graphics off), then builds
	/// tolerances and regions.
	/// </summary>
	public Cog3DRangeImageCrossSectionAreaOperatorBase(String strName, Cog3DRangeImageCrossSectionAreaInputOperatorTypeConstants inputOperatorType) : base(Cog3DRangeImageCrossSectionOutputTypeConstants.AreaResult)
	{
		mInputOperatorType = inputOperatorType;
		mArea = Cog3DRangeImageCrossSectionAreaConstants.AreaAbovePlusAreaBelow;
		mWeightThreshold = 0.0;
		mHeightThreshold = DEFAULT_HEIGHT_THRESHOLD;
		mMaxFillLength = 0.0;
		mToleranceFailed = 0L;
		mDrawAreaBackgroundGraphics = true;
		mDrawThresholdGraphics = false;
		mDrawLeftPointGraphics = true;
		mDrawRightPointGraphics = true;
		mDrawClosestPointAboveReferenceProfileGraphics = true;
		mDrawFarthestPointAboveReferenceProfileGraphics = true;
		mDrawClosestPointBelowReferenceProfileGraphics = true;
		mDrawFarthestPointBelowReferenceProfileGraphics = true;
		mCachedLeftPointMarker = null;
		mCachedRightPointMarker = null;
		mCachedFarthestPointAboveMarker = null;
		mCachedClosestPointAboveMarker = null;
		mCachedFarthestPointBelowMarker = null;
		mCachedClosestPointBelowMarker = null;
		mCachedCompositeAreaOutline = null;
		mCachedCompositeAreaFill = null;
		mCachedReferenceProfileGraphics = null;
		mCachedThresholdGraphicsAbove = null;
		mCachedThresholdGraphicsBelow = null;
		// Set before the try block, so a failure inside it leaves a base-disposed object with this
		// flag still false.
		mIsDisposed = false;
		bool succeeded = false;
		try
		{
			InitializeName(strName);
			// Thirteen tolerances are registered in a fixed order: Area, then X and Y for the
			// left, right, farthest-above, closest-above, farthest-below and closest-below points.
			CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tolerances = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceArea));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceLeftPointX));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceLeftPointY));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceRightPointX));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceRightPointY));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceFarthestPointAboveReferenceProfileX));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceFarthestPointAboveReferenceProfileY));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceClosestPointAboveReferenceProfileX));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceClosestPointAboveReferenceProfileY));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceFarthestPointBelowReferenceProfileX));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceFarthestPointBelowReferenceProfileY));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceClosestPointBelowReferenceProfileX));
			tolerances.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceClosestPointBelowReferenceProfileY));
			InitializeToleranceCollection(tolerances);
			// Regions must exist before registerRegionsEventHandlers runs, since that method
			// subscribes to events on the collection.
			InitializeRegions();
			registerRegionsEventHandlers();
			clearCachedGraphics();
			succeeded = true;
		}
		finally
		{
			if (!succeeded)
			{
				base.Dispose(true);
			}
		}
	}
	/// <summary>
	/// Runs at most once; the flag makes a second Dispose a no-op for this class's own state.
	/// </summary>
	private void releaseResources()
	{
		if (!mIsDisposed)
		{
			// Unhooks the Regions handlers first so later collection changes no longer throw from
			// this instance.
			unregisterRegionsEventHandlers();
			mDifferenceProfileData = null;
			mInputPointTypes = null;
			mFilledProfileData = null;
			mReferenceProfileData = null;
			clearCachedGraphics();
			mIsDisposed = true;
		}
	}
	/// <summary>
	/// Zero is allowed and any negative value throws; setting the current value again raises no
	/// change event.
	/// </summary>
	public double HeightThreshold
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("HeightThreshold");
			}
			return mHeightThreshold;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("HeightThreshold");
			}
			if (value < 0.0)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "HeightThreshold", "0"));
			}
			if (mHeightThreshold != value)
			{
				mHeightThreshold = value;
				// 4096 is SfHeightThreshold.
				base.OnChanged(4096L);
			}
		}
	}
	/// <summary>
	/// Same rules as HeightThreshold: negative values throw and an unchanged value raises no event.
	/// </summary>
	public double MaxFillLength
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("MaxFillLength");
			}
			return mMaxFillLength;
		}
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("MaxFillLength");
			}
			if (value < 0.0)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "MaxFillLength", "0"));
			}
			if (mMaxFillLength != value)
			{
				mMaxFillLength = value;
				// 8192 is SfMaxFillLength.
				base.OnChanged(8192L);
			}
		}
	}
	/// <summary>
	/// The getter throws once disposed; the setter checks disposal before validating.
	/// </summary>
	public Cog3DRangeImageCrossSectionAreaConstants Area
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("Area");
			}
			return mArea;
		}
		set
		{
			if (!mIsDisposed)
			{
				// Lists the four accepted modes explicitly, because an enum variable can hold any
				// cast integer; any other value throws ArgumentException.
				switch (value)
				{
					case Cog3DRangeImageCrossSectionAreaConstants.AreaAboveReferenceProfile:
					case Cog3DRangeImageCrossSectionAreaConstants.AreaBelowReferenceProfile:
					case Cog3DRangeImageCrossSectionAreaConstants.AreaAbovePlusAreaBelow:
					case Cog3DRangeImageCrossSectionAreaConstants.AreaAboveMinusAreaBelow:
						if (mArea != value)
						{
							mArea = value;
							// 0x8000 is SfArea.
							base.OnChanged(0x8000L);
						}
						break;
					default:
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Area"), "Area");
				}
				return;
			}
			throw new ObjectDisposedException("Area");
		}
	}
	/// <summary>
	/// Returns null when no result exists or when the result object is of another type.
	/// </summary>
	public Cog3DRangeImageCrossSectionAreaResult AreaResult
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("AreaResult");
			}
			if (ResultObject == null)
			{
				return null;
			}
			return ResultObject as Cog3DRangeImageCrossSectionAreaResult;
		}
	}
	/// <summary>
	/// Each tolerance property looks up the registered tolerance by its literal name through the
	/// base indexer.
	/// </summary>
	public Cog3DRangeImageCrossSectionTolerance AreaTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("AreaTolerance");
			}
			return this["Area"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance LeftPointXTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("LeftPointXTolerance");
			}
			return this["LeftPointX"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance LeftPointYTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("LeftPointYTolerance");
			}
			return this["LeftPointY"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance RightPointXTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("RightPointXTolerance");
			}
			return this["RightPointX"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance RightPointYTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("RightPointYTolerance");
			}
			return this["RightPointY"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance FarthestPointAboveReferenceProfileXTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FarthestPointAboveReferenceProfileXTolerance");
			}
			return this["FarthestPointAboveReferenceProfileX"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance FarthestPointAboveReferenceProfileYTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FarthestPointAboveReferenceProfileYTolerance");
			}
			return this["FarthestPointAboveReferenceProfileY"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance ClosestPointAboveReferenceProfileXTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ClosestPointAboveReferenceProfileXTolerance");
			}
			return this["ClosestPointAboveReferenceProfileX"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance ClosestPointAboveReferenceProfileYTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ClosestPointAboveReferenceProfileYTolerance");
			}
			return this["ClosestPointAboveReferenceProfileY"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance FarthestPointBelowReferenceProfileXTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FarthestPointBelowReferenceProfileXTolerance");
			}
			return this["FarthestPointBelowReferenceProfileX"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance FarthestPointBelowReferenceProfileYTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("FarthestPointBelowReferenceProfileYTolerance");
			}
			return this["FarthestPointBelowReferenceProfileY"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance ClosestPointBelowReferenceProfileXTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ClosestPointBelowReferenceProfileXTolerance");
			}
			return this["ClosestPointBelowReferenceProfileX"];
		}
	}
	public Cog3DRangeImageCrossSectionTolerance ClosestPointBelowReferenceProfileYTolerance
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ClosestPointBelowReferenceProfileYTolerance");
			}
			return this["ClosestPointBelowReferenceProfileY"];
		}
	}
	/// <summary>
	/// Each Draw property only gates graphics; a changed value raises its own Sf flag and an
	/// unchanged value raises nothing.
	/// </summary>
	public bool DrawAreaBackgroundGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawAreaBackgroundGraphics");
			}
			return mDrawAreaBackgroundGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawAreaBackgroundGraphics");
			}
			if (mDrawAreaBackgroundGraphics != value)
			{
				mDrawAreaBackgroundGraphics = value;
				base.OnChanged(0x20000L);
			}
		}
	}
	public bool DrawLeftPointGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawLeftPointGraphics");
			}
			return mDrawLeftPointGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawLeftPointGraphics");
			}
			if (mDrawLeftPointGraphics != value)
			{
				mDrawLeftPointGraphics = value;
				base.OnChanged(0x40000L);
			}
		}
	}
	public bool DrawRightPointGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawRightPointGraphics");
			}
			return mDrawRightPointGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawRightPointGraphics");
			}
			if (mDrawRightPointGraphics != value)
			{
				mDrawRightPointGraphics = value;
				base.OnChanged(0x80000L);
			}
		}
	}
	public bool DrawClosestPointAboveReferenceProfileGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawClosestPointAboveReferenceProfileGraphics");
			}
			return mDrawClosestPointAboveReferenceProfileGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawClosestPointAboveReferenceProfileGraphics");
			}
			if (mDrawClosestPointAboveReferenceProfileGraphics != value)
			{
				mDrawClosestPointAboveReferenceProfileGraphics = value;
				base.OnChanged(0x100000L);
			}
		}
	}
	public bool DrawFarthestPointAboveReferenceProfileGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawFarthestPointAboveReferenceProfileGraphics");
			}
			return mDrawFarthestPointAboveReferenceProfileGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawFarthestPointAboveReferenceProfileGraphics");
			}
			if (mDrawFarthestPointAboveReferenceProfileGraphics != value)
			{
				mDrawFarthestPointAboveReferenceProfileGraphics = value;
				base.OnChanged(0x200000L);
			}
		}
	}
	public bool DrawClosestPointBelowReferenceProfileGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawClosestPointBelowReferenceProfileGraphics");
			}
			return mDrawClosestPointBelowReferenceProfileGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawClosestPointBelowReferenceProfileGraphics");
			}
			if (mDrawClosestPointBelowReferenceProfileGraphics != value)
			{
				mDrawClosestPointBelowReferenceProfileGraphics = value;
				base.OnChanged(0x400000L);
			}
		}
	}
	public bool DrawFarthestPointBelowReferenceProfileGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawFarthestPointBelowReferenceProfileGraphics");
			}
			return mDrawFarthestPointBelowReferenceProfileGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawFarthestPointBelowReferenceProfileGraphics");
			}
			if (mDrawFarthestPointBelowReferenceProfileGraphics != value)
			{
				mDrawFarthestPointBelowReferenceProfileGraphics = value;
				base.OnChanged(0x800000L);
			}
		}
	}
	/// <summary>
	/// Off by default; when on, the rebuild adds two dashed contours offset by plus and minus
	/// HeightThreshold from the reference.
	/// </summary>
	public bool DrawThresholdGraphics
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("DrawThresholdGraphics");
			}
			return mDrawThresholdGraphics;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			if (!mIsDisposed)
			{
				if (mDrawThresholdGraphics != value)
				{
					mDrawThresholdGraphics = value;
					base.OnChanged(0x1000000L);
				}
				return;
			}
			throw new ObjectDisposedException("DrawThresholdGraphics");
		}
	}
	/// <summary>
	/// Hook for derived classes to add input graphics; this base only checks disposal.
	/// CreateResultGraphics calls it unless Status is InputFeatureMissing.
	/// </summary>
	public virtual void CreateResultInputGraphics(CogGraphicCollection graphicCollection, String profileDefaultSpace, String profileSelectedSpaceName, CogTransform2DLinear xformProfileDefaultFromProfileSSN)
	{
		if (mIsDisposed)
		{
			throw new ObjectDisposedException("CreateResultInputGraphics");
		}
	}
	/// <summary>
	/// Adds region, input and result graphics to the collection. Output graphics come from the
	/// cache when any cached item was added; otherwise they are rebuilt from the stored arrays and
	/// result and stored in the cache for the next call.
	/// </summary>
	public sealed override void CreateResultGraphics(CogGraphicCollection graphicCollection, [MarshalAs(UnmanagedType.U1)] bool lastRun)
	{
		// Without a parent profile and its space tree nothing is drawn at all, because every shape
		// needs the space names and transforms taken from them.
		if (Parent != null && Parent.InternalProfile != null && Parent.InternalProfile.ProfileSpaceTree != null)
		{
			Cog3DRangeImageCrossSectionProfile internalProfile = Parent.InternalProfile;
			String profileDefaultSpace = internalProfile.GetProfileDefaultSpace();
			String profileSelectedSpaceName = internalProfile.ProfileSelectedSpaceName;
			// Linear transform between the profile default space and the selected space, passed to
			// CreateResultInputGraphics.
			CogTransform2DLinear xformProfileDefaultFromProfileSSN = CogTransform2DLinearHelper.ToCache(Parent.InternalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpace, profileSelectedSpaceName));
			// Regions and input graphics are added only when input graphics are enabled and this
			// is not the last-run display.
			if (InputGraphicsEnabled && !lastRun)
			{
				int regionIndex = 0;
				if (0 < Regions.Count)
				{
					do
					{
						graphicCollection.Add(Regions[regionIndex] as CogRectangleAffine);
						regionIndex++;
					}
					while (regionIndex < Regions.Count);
				}
				if (Status != Cog3DRangeImageCrossSectionOperatorResultConstants.InputFeatureMissing)
				{
					CreateResultInputGraphics(graphicCollection, profileDefaultSpace, profileSelectedSpaceName, xformProfileDefaultFromProfileSSN);
				}
			}
			if (OutputGraphicsEnabled)
			{
				// Becomes true as soon as any cached item is added; if true, the rebuild below is
				// skipped.
				bool hasCachedGraphics = false;
				if (mCachedReferenceProfileGraphics != null)
				{
					graphicCollection.Add(mCachedReferenceProfileGraphics);
					hasCachedGraphics = true;
				}
				// Cached threshold and fill graphics are replayed only while their Draw switch is
				// on, so turning a switch off hides them without a rebuild.
				if (mDrawThresholdGraphics)
				{
					if (mCachedThresholdGraphicsAbove != null)
					{
						graphicCollection.Add(mCachedThresholdGraphicsAbove);
						hasCachedGraphics = true;
					}
					if (mCachedThresholdGraphicsBelow != null)
					{
						graphicCollection.Add(mCachedThresholdGraphicsBelow);
						hasCachedGraphics = true;
					}
				}
				if (mCachedCompositeAreaOutline != null)
				{
					graphicCollection.Add(mCachedCompositeAreaOutline);
					hasCachedGraphics = true;
				}
				if (mDrawAreaBackgroundGraphics)
				{
					if (mCachedCompositeAreaFill != null)
					{
						graphicCollection.Add(mCachedCompositeAreaFill);
						hasCachedGraphics = true;
					}
				}
				if (mDrawLeftPointGraphics)
				{
					if (mCachedLeftPointMarker != null)
					{
						graphicCollection.Add(mCachedLeftPointMarker);
						hasCachedGraphics = true;
					}
				}
				if (mDrawRightPointGraphics)
				{
					if (mCachedRightPointMarker != null)
					{
						graphicCollection.Add(mCachedRightPointMarker);
						hasCachedGraphics = true;
					}
				}
				if (mDrawFarthestPointAboveReferenceProfileGraphics)
				{
					if (mCachedFarthestPointAboveMarker != null)
					{
						graphicCollection.Add(mCachedFarthestPointAboveMarker);
						hasCachedGraphics = true;
					}
				}
				if (mDrawClosestPointAboveReferenceProfileGraphics)
				{
					if (mCachedClosestPointAboveMarker != null)
					{
						graphicCollection.Add(mCachedClosestPointAboveMarker);
						hasCachedGraphics = true;
					}
				}
				if (mDrawFarthestPointBelowReferenceProfileGraphics)
				{
					if (mCachedFarthestPointBelowMarker != null)
					{
						graphicCollection.Add(mCachedFarthestPointBelowMarker);
						hasCachedGraphics = true;
					}
				}
				if (mDrawClosestPointBelowReferenceProfileGraphics)
				{
					if (mCachedClosestPointBelowMarker != null)
					{
						// When this marker is cached it is added last and the method returns at
						// once.
						graphicCollection.Add(mCachedClosestPointBelowMarker);
						return;
					}
				}
				// Rebuilds only when nothing was replayed and a result exists.
				if (!hasCachedGraphics && ResultObject != null)
				{
					if (mReferenceProfileData != null)
					{
						CogGeneralContour referenceContour = new CogGeneralContour();
						int referenceIndex = 0;
						if (0 < mReferenceProfileData.Length)
						{
							do
							{
								// Every segment after the first passes start values of -1 with a
								// Line vertex type, so only the first segment supplies an explicit
								// start point.
								double startX = -1.0;
								double startY = -1.0;
								CogGeneralContourVertexConstants startVertexType = CogGeneralContourVertexConstants.Line;
								// The first segment starts at x 0.4999 and ends at the first
								// column centre 0.5, both at the first reference height.
								if (referenceIndex == 0)
								{
									startX = 0.4999;
									startY = mReferenceProfileData[0];
									startVertexType = CogGeneralContourVertexConstants.Start;
								}
								// Each vertex sits at a column centre, x = index + 0.5; for
								// example column 3 is drawn at x 3.5.
								referenceContour.AddLineSegment(null, startVertexType, startX, startY, CogGeneralContourVertexConstants.Start, referenceIndex + 0.5, mReferenceProfileData[referenceIndex]);
								referenceIndex++;
							}
							while (referenceIndex < mReferenceProfileData.Length);
						}
						// The contour is built in profile default space coordinates and mapped
						// into the root space "@"; SelectedSpaceName then names the default space
						// below the root.
						ICogTransform2D transform = internalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpace, "@");
						CogGeneralContour referenceGraphics = (CogGeneralContour)referenceContour.Map(transform, (CogCopyShapeConstants)(-1));
						referenceGraphics.SelectedSpaceName = "@\\" + profileDefaultSpace;
						referenceGraphics.Color = mReferenceProfileColor;
						referenceGraphics.LineWidthInScreenPixels = 3;
						referenceGraphics.TipText = CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkAreaReferenceProfile);
						referenceGraphics.Interactive = true;
						referenceGraphics.GraphicDOFEnable = CogGeneralContourDOFConstants.None;
						mCachedReferenceProfileGraphics = referenceGraphics;
						graphicCollection.Add(referenceGraphics);
						// Threshold contours are built only when DrawThresholdGraphics is on at
						// rebuild time, so turning it on later shows them only after the cache is
						// cleared.
						if (mDrawThresholdGraphics)
						{
							CogTransform2DLinear thresholdOffset = new CogTransform2DLinear();
							// Offsets the mapped reference contour upward by the threshold; with a
							// threshold of 0.1 and a reference at 2.0 the line is drawn at 2.1,
							// and the one below at 1.9.
							thresholdOffset.TranslationY = mHeightThreshold;
							CogGeneralContour thresholdAbove = referenceGraphics.MapLinear(thresholdOffset, (CogCopyShapeConstants)(-1));
							thresholdAbove.SelectedSpaceName = "@\\" + profileDefaultSpace;
							thresholdAbove.Color = mThresholdGraphicsColor;
							thresholdAbove.LineStyle = CogGraphicLineStyleConstants.Dash;
							thresholdAbove.LineWidthInScreenPixels = 1;
							thresholdAbove.TipText = CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkAreaThreshold);
							thresholdAbove.Interactive = true;
							thresholdAbove.GraphicDOFEnable = CogGeneralContourDOFConstants.None;
							mCachedThresholdGraphicsAbove = thresholdAbove;
							graphicCollection.Add(thresholdAbove);
							// The same transform object is reused with the sign flipped to produce
							// the lower contour.
							thresholdOffset.TranslationY = -mHeightThreshold;
							CogGeneralContour thresholdBelow = referenceGraphics.MapLinear(thresholdOffset, (CogCopyShapeConstants)(-1));
							thresholdBelow.SelectedSpaceName = "@\\" + profileDefaultSpace;
							thresholdBelow.Color = mThresholdGraphicsColor;
							thresholdBelow.LineStyle = CogGraphicLineStyleConstants.Dash;
							thresholdBelow.LineWidthInScreenPixels = 1;
							thresholdBelow.TipText = CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkAreaThreshold);
							thresholdBelow.Interactive = true;
							thresholdBelow.GraphicDOFEnable = CogGeneralContourDOFConstants.None;
							mCachedThresholdGraphicsBelow = thresholdBelow;
							graphicCollection.Add(thresholdBelow);
						}
					}
					Cog3DRangeImageCrossSectionAreaResult areaResult = ResultObject as Cog3DRangeImageCrossSectionAreaResult;
					// Current profile heights; polygons are built only when they exist and match
					// the difference array in length.
					double[] profileData = internalProfile.GetProfileData();
					if (profileData != null)
					{
						double[] differenceProfileData = mDifferenceProfileData;
						// All four per-column arrays must be present; if any is missing or the
						// lengths differ, no area shapes are drawn or cached.
						if (differenceProfileData != null && mInputPointTypes != null && mFilledProfileData != null && mReferenceProfileData != null && profileData.Length == differenceProfileData.Length)
						{
							CogCompositeShape areaOutline = new CogCompositeShape();
							areaOutline.SelectedSpaceName = "@\\" + profileDefaultSpace;
							areaOutline.Interactive = true;
							areaOutline.GraphicDOFEnable = CogCompositeShapeDOFConstants.None;
							areaOutline.CompositionMode = CogCompositeShapeCompositionModeConstants.Union;
							// Tooltip shows the measured area rounded to two decimals, for example
							// 12.345 becomes 12.35 (Math.Round uses banker's rounding at exact
							// halves).
							areaOutline.TipText = string.Format("Area = {0}", Math.Round(areaResult.Area, 2));
							areaOutline.Color = mAreaColor;
							// The Area tolerance bit switches the outline to the failure colour.
							if ((mToleranceFailed & mToleranceFailedArea) != 0L)
							{
								areaOutline.Color = mAreaFailedToleranceColor;
							}
							CogCompositeShape areaFill = null;
							// The fill shape exists only when background graphics are on;
							// otherwise null is passed to finishAreaPolygon, which then adds no
							// fill lines.
							if (mDrawAreaBackgroundGraphics)
							{
								areaFill = new CogCompositeShape();
								areaFill.SelectedSpaceName = "@\\" + profileDefaultSpace;
								areaFill.Interactive = true;
								areaFill.GraphicDOFEnable = CogCompositeShapeDOFConstants.None;
								areaFill.CompositionMode = CogCompositeShapeCompositionModeConstants.Union;
								areaFill.TipText = string.Format("Area = {0}", Math.Round(areaResult.Area, 2));
								areaFill.Color = mAreaColor;
								if ((mToleranceFailed & mToleranceFailedArea) != 0L)
								{
									areaFill.Color = mAreaFailedToleranceColor;
								}
							}
							// polygonPoints collects the top edge left to right, two points per
							// column; polygonFinishingPoints collects the matching reference
							// points in the same order, to be reversed when the polygon is closed.
							List<Cog3DVect2> polygonPoints = new List<Cog3DVect2>();
							List<Cog3DVect2> polygonFinishingPoints = new List<Cog3DVect2>();
							int pointIndex = 0;
							if (0 < profileData.Length)
							{
								do
								{
									double height = profileData[pointIndex];
									double difference = mDifferenceProfileData[pointIndex];
									bool includePoint = false;
									int pointType = mInputPointTypes[pointIndex];
									// A column counts only when both bits 4 and 8 are set;
									// otherwise includePoint stays false and the column ends the
									// current polygon.
									if ((pointType & 4) != 0 && (pointType & 8) != 0)
									{
										includePoint = true;
										// Bit 2 replaces the raw height with the filled height for
										// this column.
										if ((pointType & 2) != 0)
										{
											height = mFilledProfileData[pointIndex];
										}
										// The two sign-based modes keep only columns on their
										// side: AboveReferenceProfile keeps differences of zero or
										// more, BelowReferenceProfile keeps negative ones; the
										// other modes keep every qualifying column.
										switch (mArea)
										{
											case Cog3DRangeImageCrossSectionAreaConstants.AreaAboveReferenceProfile:
												includePoint = (difference >= 0.0);
												break;
											case Cog3DRangeImageCrossSectionAreaConstants.AreaBelowReferenceProfile:
												includePoint = (difference < 0.0);
												break;
										}
									}
									// A column whose absolute difference is HeightThreshold or
									// less, or that is excluded, ends the current run. That splits
									// the area into separate polygons at each gap. For example,
									// with a threshold of 1.0, differences 3, 0.5, 4 give two polygons.
									if (Math.Abs(difference) > mHeightThreshold && includePoint)
									{
										// A column spans x from its index to index + 1, so column
										// 4 adds (4, h) and (5, h) along the top.
										double leftX = pointIndex;
										polygonPoints.Add(new Cog3DVect2(leftX, height));
										double rightX = pointIndex + 1;
										polygonPoints.Add(new Cog3DVect2(rightX, height));
										// The reference height is recovered as height minus
										// difference; for example a height of 5 with a difference
										// of 3 gives a reference at 2.
										double referenceHeight = height - difference;
										polygonFinishingPoints.Add(new Cog3DVect2(leftX, referenceHeight));
										polygonFinishingPoints.Add(new Cog3DVect2(rightX, referenceHeight));
									}
									else
									{
										// Closes any open run; with empty lists finishAreaPolygon
										// returns without adding anything.
										finishAreaPolygon(polygonPoints, polygonFinishingPoints, areaOutline, areaFill);
									}
									pointIndex++;
								}
								while (pointIndex < profileData.Length);
							}
							// Closes a run that reaches the last column.
							finishAreaPolygon(polygonPoints, polygonFinishingPoints, areaOutline, areaFill);
							mCachedCompositeAreaOutline = areaOutline;
							graphicCollection.Add(areaOutline);
							if (mDrawAreaBackgroundGraphics)
							{
								mCachedCompositeAreaFill = areaFill;
								graphicCollection.Add(areaFill);
							}
						}
					}
					// Each marker is built only when the result marks its point pair as valid and
					// its Draw switch is on; an X or Y tolerance bit turns it red.
					if (areaResult.LeftAndRightPointsAreValid)
					{
						if (mDrawLeftPointGraphics)
						{
							// Either the X or the Y bit marks the marker as failed.
							bool failed = (mToleranceFailed & (mToleranceFailedLeftPointX | mToleranceFailedLeftPointY)) != 0L;
							CogPointMarker leftPointMarker = createPointMarker(areaResult.LeftPoint, "LeftPoint", failed);
							mCachedLeftPointMarker = leftPointMarker;
							graphicCollection.Add(leftPointMarker);
						}
						if (mDrawRightPointGraphics)
						{
							bool failed = (mToleranceFailed & (mToleranceFailedRightPointX | mToleranceFailedRightPointY)) != 0L;
							CogPointMarker rightPointMarker = createPointMarker(areaResult.RightPoint, "RightPoint", failed);
							mCachedRightPointMarker = rightPointMarker;
							graphicCollection.Add(rightPointMarker);
						}
					}
					if (areaResult.PointsAboveReferenceProfileAreValid)
					{
						if (mDrawFarthestPointAboveReferenceProfileGraphics)
						{
							bool failed = (mToleranceFailed & (mToleranceFailedFarthestPointAboveX | mToleranceFailedFarthestPointAboveY)) != 0L;
							CogPointMarker farthestAboveMarker = createPointMarker(areaResult.FarthestPointAboveReferenceProfile, "FarthestPointAboveReferenceProfile", failed);
							mCachedFarthestPointAboveMarker = farthestAboveMarker;
							graphicCollection.Add(farthestAboveMarker);
						}
						if (mDrawClosestPointAboveReferenceProfileGraphics)
						{
							bool failed = (mToleranceFailed & (mToleranceFailedClosestPointAboveX | mToleranceFailedClosestPointAboveY)) != 0L;
							CogPointMarker closestAboveMarker = createPointMarker(areaResult.ClosestPointAboveReferenceProfile, "ClosestPointAboveReferenceProfile", failed);
							mCachedClosestPointAboveMarker = closestAboveMarker;
							graphicCollection.Add(closestAboveMarker);
						}
					}
					if (areaResult.PointsBelowReferenceProfileAreValid)
					{
						if (mDrawFarthestPointBelowReferenceProfileGraphics)
						{
							bool failed = (mToleranceFailed & (mToleranceFailedFarthestPointBelowX | mToleranceFailedFarthestPointBelowY)) != 0L;
							CogPointMarker farthestBelowMarker = createPointMarker(areaResult.FarthestPointBelowReferenceProfile, "FarthestPointBelowReferenceProfile", failed);
							mCachedFarthestPointBelowMarker = farthestBelowMarker;
							graphicCollection.Add(farthestBelowMarker);
						}
						if (mDrawClosestPointBelowReferenceProfileGraphics)
						{
							bool failed = (mToleranceFailed & (mToleranceFailedClosestPointBelowX | mToleranceFailedClosestPointBelowY)) != 0L;
							CogPointMarker closestBelowMarker = createPointMarker(areaResult.ClosestPointBelowReferenceProfile, "ClosestPointBelowReferenceProfile", failed);
							mCachedClosestPointBelowMarker = closestBelowMarker;
							graphicCollection.Add(closestBelowMarker);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Drops the result, the per-column arrays, the tolerance bits and the cached graphics;
	/// SfAreaResult (2048) is raised only when a result existed before clearing.
	/// </summary>
	public sealed override void ClearResults()
	{
		long changedFlags = 0L;
		// Read before base.ClearResults runs, so it reflects whether a result existed before this
		// call.
		changedFlags = ((ResultObject == null) ? changedFlags : 2048);
		base.ClearResults();
		mDifferenceProfileData = null;
		mInputPointTypes = null;
		mFilledProfileData = null;
		mReferenceProfileData = null;
		// Without this reset, a later rebuild would colour shapes using failures from the previous
		// run.
		mToleranceFailed = 0L;
		clearCachedGraphics();
		if (changedFlags != 0)
		{
			base.OnChanged(changedFlags);
		}
	}
	/// <summary>
	/// Measurement hook for derived classes; the base implementation does nothing and returns 0.
	/// </summary>
	public unsafe virtual int ExecuteMeasureArea(c3img_crossSectionConst* crossSection, cmath_shapeRegionSet* regionSet, c3ip_crossSectionDiffMeasureResult* result)
	{
		return 0;
	}
	/// <summary>
	/// Read-only to derived classes; fixed at construction or copy time.
	/// </summary>
	protected Cog3DRangeImageCrossSectionAreaInputOperatorTypeConstants InputOperatorType
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("InputOperatorType");
			}
			return mInputOperatorType;
		}
	}
	/// <summary>
	/// Set to 0.0 by the naming constructor and copied by the copy constructor; no setter exists.
	/// </summary>
	protected double WeightThreshold
	{
		get
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("WeightThreshold");
			}
			return mWeightThreshold;
		}
	}
	/// <summary>
	/// Base answer is false; derived operators override it to report whether their input is
	/// present.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	protected virtual bool InputAvailable()
	{
		return false;
	}
	/// <summary>
	/// Must be paired with unregisterRegionsEventHandlers on the same collection instance, or the
	/// handlers stay attached.
	/// </summary>
	private void registerRegionsEventHandlers()
	{
		Regions.RemovingItem += OnRegionsRemovingItem;
		Regions.Clearing += OnRegionsClearing;
	}
	private void unregisterRegionsEventHandlers()
	{
		Regions.RemovingItem -= OnRegionsRemovingItem;
		Regions.Clearing -= OnRegionsClearing;
	}
	/// <summary>
	/// Clearing the region collection is always refused by throwing, since it would remove the last
	/// region.
	/// </summary>
	private void OnRegionsClearing(object sender, EventArgs e)
	{
		throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
	}
	/// <summary>
	/// Removing an item is refused only when it is the single remaining region; with two regions,
	/// one can be removed.
	/// </summary>
	private void OnRegionsRemovingItem(object sender, CogCollectionRemoveEventArgs e)
	{
		if (Regions.Count == 1)
		{
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
		}
	}
	/// <summary>
	/// Setting the cache to null forces the next CreateResultGraphics call with a result to rebuild
	/// every output graphic.
	/// </summary>
	private void clearCachedGraphics()
	{
		mCachedLeftPointMarker = null;
		mCachedRightPointMarker = null;
		mCachedFarthestPointAboveMarker = null;
		mCachedClosestPointAboveMarker = null;
		mCachedFarthestPointBelowMarker = null;
		mCachedClosestPointBelowMarker = null;
		mCachedCompositeAreaOutline = null;
		mCachedCompositeAreaFill = null;
		mCachedReferenceProfileGraphics = null;
		mCachedThresholdGraphicsAbove = null;
		mCachedThresholdGraphicsBelow = null;
	}
	/// <summary>
	/// Maps the point with the linear transform the space tree gives between the default space and
	/// the selected space name, and places the marker in the default space. The tooltip shows the
	/// unmapped coordinates rounded to two decimals, for example (3.14159, 2.71828) gives
	/// "LeftPoint XY = (3.14,2.72)".
	/// </summary>
	private CogPointMarker createPointMarker(Cog3DVect2 pointXY, String name, [MarshalAs(UnmanagedType.U1)] bool failedTolerance)
	{
		int @int = 2;
		String text = Parent.InternalProfile.ProfileSelectedSpaceName;
		String profileDefaultSpace = Parent.InternalProfile.GetProfileDefaultSpace();
		// Reads Parent.InternalProfile and its space tree without null checks, so callers must
		// already have confirmed they exist, as CreateResultGraphics does.
		CogTransform2DLinear cacheTransform2DLinear = CogTransform2DLinearHelper.ToCache(Parent.InternalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpace, text));
		double mappedX = 0.0;
		double mappedY = 0.0;
		cacheTransform2DLinear.MapPoint(pointXY.X, pointXY.Y, out mappedX, out mappedY);
		CogPointMarker marker = new CogPointMarker();
		marker.X = mappedX;
		marker.Y = mappedY;
		marker.SelectedSpaceName = "@\\" + profileDefaultSpace;
		marker.Interactive = true;
		marker.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
		marker.LineWidthInScreenPixels = 3;
		marker.TipText = $"{name} XY = ({Math.Round(pointXY.X, @int)},{Math.Round(pointXY.Y, @int)})";
		marker.Color = CogColorConstants.Green;
		// Green by default, red when the caller reports a failed tolerance.
		if (failedTolerance)
		{
			marker.Color = CogColorConstants.Red;
		}
		return marker;
	}
	/// <summary>
	/// Returns the caller's failure bit and sets Status to FailedTolerance when the tolerance is
	/// enabled and the value is invalid or outside [Min, Max]; otherwise returns 1 and leaves
	/// Status unchanged. For example Min 10, Max 20 and value 25 fail, while 20 passes because the
	/// bounds are inclusive.
	/// </summary>
	private long checkToleranceFailure(Cog3DRangeImageCrossSectionTolerance tolerance, double value, [MarshalAs(UnmanagedType.U1)] bool isValueValid, long toleranceFailedResult)
	{
		// 1 equals mToleranceFailedNone.
		long result = 1L;
		if (tolerance.Enabled)
		{
			if (isValueValid)
			{
				if (value < tolerance.Min || value > tolerance.Max)
				{
					Status = Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance;
					result = toleranceFailedResult;
				}
			}
			else
			{
				// An invalid value fails an enabled tolerance whatever its number is.
				Status = Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance;
				result = toleranceFailedResult;
			}
		}
		return result;
	}
	/// <summary>
	/// Turns one run of columns into shapes: optional vertical fill lines inside the run, then one
	/// closed polygon made of the top edge and the reversed reference edge. Both lists are emptied,
	/// so the caller can start the next run with the same lists.
	/// </summary>
	private void finishAreaPolygon(List<Cog3DVect2> lstPolygonPoints, List<Cog3DVect2> lstPolygonFinishingPointsReversed, CogCompositeShape csArea, CogCompositeShape csAreaFill)
	{
		// Does nothing for an empty run or lists of unequal length, and in that case leaves both
		// lists as they are.
		if (lstPolygonPoints.Count <= 0 || lstPolygonFinishingPointsReversed.Count <= 0 || lstPolygonPoints.Count != lstPolygonFinishingPointsReversed.Count)
		{
			return;
		}
		Cog3DRangeImageCrossSectionProfile internalProfile = Parent.InternalProfile;
		String profileDefaultSpace = internalProfile.GetProfileDefaultSpace();
		_ = internalProfile.ProfileSelectedSpaceName;
		// Points are in profile default space coordinates and are mapped into the root space "@"
		// before being added to the composite shapes.
		ICogTransform2D transform = internalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpace, "@");
		// Fill lines need at least two columns (more than two points); a single-column run gets
		// only its outline polygon.
		if (mDrawAreaBackgroundGraphics && 2 < lstPolygonPoints.Count)
		{
			// Starts at index 1, the right top corner of the first column, and steps by 2, joining
			// each column's right top corner to its reference point. With three columns (six
			// points) lines are drawn at indices 1 and 3; the last column's right edge becomes
			// part of the polygon instead.
			int i = 1;
			do
			{
				CogLineSegment fillLine = new CogLineSegment();
				fillLine.StartX = lstPolygonPoints[i].X;
				fillLine.StartY = lstPolygonPoints[i].Y;
				fillLine.EndX = lstPolygonFinishingPointsReversed[i].X;
				fillLine.EndY = lstPolygonFinishingPointsReversed[i].Y;
				fillLine.SelectedSpaceName = "@";
				fillLine = (CogLineSegment)fillLine.Map(transform, (CogCopyShapeConstants)(-1));
				fillLine.SelectedSpaceName = "$";
				csAreaFill.Shapes.Add(fillLine);
				i += 2;
			}
			while (i + 1 < lstPolygonPoints.Count);
		}
		// Reversing the reference points and appending them gives a closed ring: top edge left to
		// right, then reference edge right to left.
		lstPolygonFinishingPointsReversed.Reverse();
		foreach (Cog3DVect2 finishingPoint in lstPolygonFinishingPointsReversed)
		{
			lstPolygonPoints.Add(new Cog3DVect2(finishingPoint.X, finishingPoint.Y));
		}
		lstPolygonFinishingPointsReversed.Clear();
		// Removes each interior point whose neighbours share its Y; the first and last ring points
		// are always kept.
		List<Cog3DVect2> vertices = new List<Cog3DVect2>();
		Cog3DVect2 firstPoint = lstPolygonPoints[0];
		vertices.Add(new Cog3DVect2(firstPoint.X, firstPoint.Y));
		int lastIndex = lstPolygonPoints.Count - 1;
		int j = 1;
		if (1 < lastIndex)
		{
			do
			{
				Cog3DVect2 previousPoint = lstPolygonPoints[j - 1];
				Cog3DVect2 currentPoint = lstPolygonPoints[j];
				Cog3DVect2 nextPoint = lstPolygonPoints[j + 1];
				// Example with two columns at height 5 and reference 1: the ring
				// (0,5),(1,5),(1,5),(2,5),(2,1),(1,1),(1,1),(0,1) reduces to
				// (0,5),(2,5),(2,1),(0,1).
				bool isCollinearPoint = previousPoint.Y == currentPoint.Y && currentPoint.Y == nextPoint.Y;
				if (!isCollinearPoint)
				{
					vertices.Add(new Cog3DVect2(currentPoint.X, currentPoint.Y));
				}
				j++;
			}
			while (j < lastIndex);
		}
		Cog3DVect2 lastPoint = lstPolygonPoints[lastIndex];
		vertices.Add(new Cog3DVect2(lastPoint.X, lastPoint.Y));
		lstPolygonPoints.Clear();
		CogPolygon cogPolygon = new CogPolygon();
		// Vertices are added in default space coordinates; after mapping, the polygon's space is
		// set to "$".
		cogPolygon.SelectedSpaceName = "@";
		foreach (Cog3DVect2 vertex in vertices)
		{
			cogPolygon.AddVertex(vertex.X, vertex.Y, -1);
		}
		vertices.Clear();
		CogPolygon mappedPolygon = (CogPolygon)cogPolygon.Map(transform, (CogCopyShapeConstants)(-1));
		mappedPolygon.SelectedSpaceName = "$";
		csArea.Shapes.Add(mappedPolygon);
	}
	/// <summary>
	/// The attribute lets this method catch corrupted-state exceptions under .NET Framework, which
	/// a normal handler would not see.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		// On an explicit Dispose this class's state is released first, and the finally block makes
		// sure the base is disposed even if releasing throws.
		if (A_0)
		{
			try
			{
				releaseResources();
				return;
			}
			finally
			{
				base.Dispose(true);
			}
		}
		// On the finalizer path only the base is disposed; this class's fields are left alone.
		base.Dispose(false);
	}
}
}
