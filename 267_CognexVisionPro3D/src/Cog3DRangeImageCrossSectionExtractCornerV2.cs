/*
 * Finds one corner point on a range-image cross-section profile and holds the settings that steer
 * the search: which corner types count, how candidates are sorted and which index is taken,
 * line-fit geometry and the allowed corner-angle range. Each setter refuses use after disposal and
 * rejects out-of-range input, then stores the value and reports one Sf bit to OnChanged so
 * listeners can tell which setting changed. Handlers on Regions refuse to remove the last region
 * or clear the collection. CreateResultGraphics turns ResultObject into a cached, colored point
 * marker, and ClearResults drops that cache with the results. Private converters translate the
 * public enumerations into c3ip_ values.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The copy constructor, the default constructor and the serialization constructor all attach
	/// the same two region guards, so every instance refuses to lose its last region.
	/// </summary>
	[Editor("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionExtractCornerV2EditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Serializable]
	public class Cog3DRangeImageCrossSectionExtractCornerV2 : Cog3DRangeImageCrossSectionOperatorBase
	{
		/// <summary>
		/// NonSerialized, so a deserialized instance starts with this flag false; once it is true,
		/// every property accessor throws ObjectDisposedException.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		private Cog3DRangeImageCrossSectionCornerSortTypeConstants mSortType;

		private double mSortDirectionAngle;

		private int mFilterHalfSizeInPixels;

		private int mNumCorners;

		private int mCornerIndex;

		/// <summary>
		/// Cached result marker built by CreateResultGraphics; while it is non-null, later calls
		/// reuse it instead of rebuilding from ResultObject, and ClearResults sets it back to null.
		/// </summary>
		private CogPointMarker mCashedPoint;

		private Cog3DRangeImageCrossSectionCornerTypeConstants mCornerType;

		private Cog3DRangeImageCrossSectionCornerSelectionConstants mCornerSelection;

		private double mLineFitLength;

		private double mLineFitSpacing;

		private double mMaxGapToFill;

		private double mLineFitValidPointFraction;

		private double mMinCornerAngle;

		private double mMaxCornerAngle;

		private bool mStopLineFitAtGap;

		/// <summary>
		/// Fit lines and fit regions are drawn only when mCashedPoint is set and the matching Show
		/// flag is on.
		/// </summary>
		private CogLineSegment mCashedLineSegmentLeft;

		private CogLineSegment mCashedLineSegmentRight;

		private CogRectangleAffine mCashedRegionLeft;

		private CogRectangleAffine mCashedRegionRight;

		private bool mShowResultLineFitRegions;

		private bool mShowResultLineFitLines;

		private bool mShowSharpnessGraph;

		private bool mShowMaxCornerAngleLine;

		/// <summary>
		/// Each Sf constant is a single bit passed to OnChanged; this class uses bits 11 through 30
		/// (2048 up to 1073741824), and Sf0 equals SfCornerType as the first of them.
		/// </summary>
		private const long Sf0 = 2048L;

		public const long SfCornerType = 2048L;

		public const long SfSortType = 4096L;

		public const long SfSortDirectionAngle = 8192L;

		public const long SfCornerIndex = 16384L;

		public const long SfCornerSelection = 32768L;

		public const long SfLineFitLength = 65536L;

		public const long SfLineFitSpacing = 131072L;

		public const long SfMaxGapToFill = 262144L;

		public const long SfLineFitValidPointFraction = 524288L;

		public const long SfStopLineFitAtGap = 1048576L;

		public const long SfMinCornerAngle = 2097152L;

		public const long SfMaxCornerAngle = 4194304L;

		public const long SfCorner = 8388608L;

		public const long SfCornerInImage = 16777216L;

		public const long SfCornerInImage3D = 33554432L;

		public const long SfNumCorners = 67108864L;

		public const long SfShowResultLineFitRegions = 134217728L;

		public const long SfShowResultLineFitLines = 268435456L;

		public const long SfShowSharpnessGraph = 536870912L;

		public const long SfShowMaxCornerAngleLine = 1073741824L;

		/// <summary>
		/// The first bit above this class's range (2^31), left free for a derived class to start
		/// its own change flags.
		/// </summary>
		protected const long SfNextSf = 2147483648L;

		private static double DEFAULT_MIN_CORNER_ANGLE = 0.5235987755982988;

		private static double DEFAULT_MAX_CORNER_ANGLE = 2.9670597283903604;

		/// <summary>
		/// A default of 1.0 meets the LineFitLength rule that values must be greater than zero.
		/// </summary>
		private static double DEFAULT_LINE_FIT_LENGTH = 1.0;

		/// <summary>
		/// Deserialization path: it only re-attaches the region guards. If that throws, the finally
		/// block disposes the base so no half-built object keeps resources.
		/// </summary>
		protected Cog3DRangeImageCrossSectionExtractCornerV2(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			bool flag = false;
			try
			{
				base.Regions.RemovingItem += OnRemovingItem;
				base.Regions.Clearing += OnRegionsClearing;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Deep copy: settings are copied by value, and each region and cached graphic is rebuilt
		/// through its copy constructor, so the new operator shares no shape objects with other.
		/// The flag and finally pair disposes the base if any step throws, including the null and
		/// disposed checks.
		/// </summary>
		public Cog3DRangeImageCrossSectionExtractCornerV2(Cog3DRangeImageCrossSectionExtractCornerV2 other)
			: base((Cog3DRangeImageCrossSectionOperatorBase)other)
		{
			bool flag = false;
			try
			{
				if ((object)other == null)
				{
					throw new ArgumentNullException("other");
				}
				if (other.mIsDisposed)
				{
					throw new ObjectDisposedException("Cog3DRangeImageCrossSectionExtractCornerV2", "other");
				}
				mNumCorners = other.mNumCorners;
				mSortDirectionAngle = other.mSortDirectionAngle;
				mSortType = other.mSortType;
				mCornerIndex = other.mCornerIndex;
				mCornerType = other.mCornerType;
				mCornerSelection = other.mCornerSelection;
				mLineFitLength = other.mLineFitLength;
				mLineFitSpacing = other.mLineFitSpacing;
				mMaxGapToFill = other.mMaxGapToFill;
				mLineFitValidPointFraction = other.mLineFitValidPointFraction;
				mMinCornerAngle = other.mMinCornerAngle;
				mMaxCornerAngle = other.mMaxCornerAngle;
				mStopLineFitAtGap = other.mStopLineFitAtGap;
				mShowMaxCornerAngleLine = other.mShowMaxCornerAngleLine;
				mShowResultLineFitLines = other.mShowResultLineFitLines;
				mShowResultLineFitRegions = other.mShowResultLineFitRegions;
				mShowSharpnessGraph = other.mShowSharpnessGraph;
				// A fresh collection replaces the one set by the base constructor before the loop
				// fills it, so regions added here do not go into a collection other still uses.
				base.Regions = new CogSerializableCollectionBase<ICogRegion>();
				int num = 0;
				if (other.Regions.Count != 0)
				{
					do
					{
						// Each region is cast to CogRectangleAffine before copying, so the copy
						// assumes every region in other is of that type.
						base.Regions.Add(new CogRectangleAffine(other.Regions[num] as CogRectangleAffine));
						num++;
					}
					while (num < other.Regions.Count);
				}
				CogPointMarker current = other.mCashedPoint;
				if (current != null)
				{
					mCashedPoint = new CogPointMarker(current);
				}
				CogLineSegment current2 = other.mCashedLineSegmentLeft;
				if (current2 != null)
				{
					mCashedLineSegmentLeft = new CogLineSegment(current2);
				}
				CogLineSegment current3 = other.mCashedLineSegmentRight;
				if (current3 != null)
				{
					mCashedLineSegmentRight = new CogLineSegment(current3);
				}
				CogRectangleAffine current4 = other.mCashedRegionLeft;
				if (current4 != null)
				{
					mCashedRegionLeft = new CogRectangleAffine(current4);
				}
				CogRectangleAffine current5 = other.mCashedRegionRight;
				if (current5 != null)
				{
					mCashedRegionRight = new CogRectangleAffine(current5);
				}
				// Guards are attached only after the copy loop has filled the collection.
				base.Regions.RemovingItem += OnRemovingItem;
				base.Regions.Clearing += OnRegionsClearing;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Defaults: point output type, sort left-to-right at angle 0, Peak and Valley corners,
		/// protruded-point selection, sharpness graph shown and the other overlays hidden.
		/// </summary>
		public Cog3DRangeImageCrossSectionExtractCornerV2()
			: base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			mSortType = Cog3DRangeImageCrossSectionCornerSortTypeConstants.LeftToRight;
			mSortDirectionAngle = 0.0;
			mNumCorners = 0;
			mCornerIndex = 0;
			mCashedPoint = null;
			mCornerType = Cog3DRangeImageCrossSectionCornerTypeConstants.Peak | Cog3DRangeImageCrossSectionCornerTypeConstants.Valley;
			mCornerSelection = Cog3DRangeImageCrossSectionCornerSelectionConstants.ProtrudedPoint;
			mLineFitLength = DEFAULT_LINE_FIT_LENGTH;
			mLineFitSpacing = 0.0;
			mMaxGapToFill = 0.5;
			mLineFitValidPointFraction = 0.5;
			mMinCornerAngle = DEFAULT_MIN_CORNER_ANGLE;
			mMaxCornerAngle = DEFAULT_MAX_CORNER_ANGLE;
			mStopLineFitAtGap = false;
			mCashedLineSegmentLeft = null;
			mCashedLineSegmentRight = null;
			mCashedRegionLeft = null;
			mCashedRegionRight = null;
			mShowResultLineFitRegions = false;
			mShowResultLineFitLines = false;
			mShowSharpnessGraph = true;
			mShowMaxCornerAngleLine = false;
			bool flag = false;
			try
			{
				InitializeName("ExtractCorner");
				// The tolerance names "X" and "Y" are the keys that XTolerance and YTolerance
				// later look up through this["X"] and this["Y"].
				CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> cogSerializableCollectionBase = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
				cogSerializableCollectionBase.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
				cogSerializableCollectionBase.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
				InitializeToleranceCollection(cogSerializableCollectionBase);
				InitializeRegions();
				base.Regions.RemovingItem += OnRemovingItem;
				base.Regions.Clearing += OnRegionsClearing;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Runs at most once because of mIsDisposed. It unhooks the region guards when Regions
		/// still exists and drops the cached graphics.
		/// </summary>
		private void ReleaseResources()
		{
			if (!mIsDisposed)
			{
				if (base.Regions != null)
				{
					base.Regions.RemovingItem -= OnRemovingItem;
					base.Regions.Clearing -= OnRegionsClearing;
				}
				mCashedPoint = null;
				mCashedLineSegmentLeft = null;
				mCashedRegionLeft = null;
				mCashedLineSegmentRight = null;
				mIsDisposed = true;
			}
		}

		public Cog3DRangeImageCrossSectionCornerSortTypeConstants SortType
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortType");
				}
				return mSortType;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortType");
				}
				if (value != mSortType)
				{
					// The cast to uint makes negative values wrap to large numbers, so one
					// comparison rejects anything outside 0..3.
					if ((uint)value > 3u)
					{
						string text = "SortType";
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), text), text);
					}
					mSortType = value;
					OnChanged(4096L);
				}
			}
		}

		public double SortDirectionAngle
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortDirectionAngle");
				}
				return mSortDirectionAngle;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SortDirectionAngle");
				}
				double num = mSortDirectionAngle;
				if (value != num)
				{
					// The check tests the incoming value, so a new value outside 0..2PI is
					// rejected.
					if (value < 0.0 || value > 6.2831853071795862)
					{
						string text = "SortDirectionAngle";
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), text, "0", "2PI"), text);
					}
					mSortDirectionAngle = value;
					OnChanged(8192L);
				}
			}
		}

		public Cog3DRangeImageCrossSectionCornerTypeConstants CornerType
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerType");
				}
				return mCornerType;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerType");
				}
				if (value != mCornerType)
				{
					// The mask -32 has every bit set except the low five, so any value using a bit
					// above the fifth is rejected and combinations of the low five flags pass.
					if ((value & unchecked((Cog3DRangeImageCrossSectionCornerTypeConstants)(-32))) != 0)
					{
						string text = "CornerType";
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), text), text);
					}
					mCornerType = value;
					OnChanged(2048L);
				}
			}
		}

		public Cog3DRangeImageCrossSectionCornerSelectionConstants CornerSelection
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerSelection");
				}
				return mCornerSelection;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerSelection");
				}
				if (value != mCornerSelection)
				{
					// As with SortType, the uint cast folds negative values into the rejection,
					// leaving only 0, 1 and 2.
					if ((uint)value > 2u)
					{
						string text = "CornerSelection";
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), text), text);
					}
					mCornerSelection = value;
					OnChanged(32768L);
				}
			}
		}

		public double LineFitLength
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LineFitLength");
				}
				return mLineFitLength;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LineFitLength");
				}
				// Validation runs before the equality check, so a non-positive value always throws
				// even when nothing would change.
				if (value <= 0.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2), "LineFitLength", "0"));
				}
				if (value != mLineFitLength)
				{
					mLineFitLength = value;
					OnChanged(65536L);
				}
			}
		}

		public double LineFitSpacing
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LineFitSpacing");
				}
				return mLineFitSpacing;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LineFitSpacing");
				}
				if (value < 0.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "LineFitSpacing", "0"));
				}
				if (value != mLineFitSpacing)
				{
					mLineFitSpacing = value;
					OnChanged(131072L);
				}
			}
		}

		public double MaxGapToFill
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MaxGapToFill");
				}
				return mMaxGapToFill;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MaxGapToFill");
				}
				if (value < 0.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "MaxGapToFill", "0"));
				}
				if (value != mMaxGapToFill)
				{
					mMaxGapToFill = value;
					OnChanged(262144L);
				}
			}
		}

		public double LineFitValidPointFraction
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LineFitValidPointFraction");
				}
				return mLineFitValidPointFraction;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("LineFitValidPointFraction");
				}
				// Both ends are inclusive, so 0.0 and 1.0 are accepted.
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "LineFitValidPointFraction", "0", "1"));
				}
				if (value != mLineFitValidPointFraction)
				{
					mLineFitValidPointFraction = value;
					OnChanged(524288L);
				}
			}
		}

		public double MinCornerAngle
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MinCornerAngle");
				}
				return mMinCornerAngle;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MinCornerAngle");
				}
				// Accepts the half-open range (0, PI]; zero itself is rejected.
				if (value <= 0.0 || value > Math.PI)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGTandLE_3), "MinCornerAngle", "0", "PI"));
				}
				if (value == mMinCornerAngle)
				{
					return;
				}
				// Keeps the rule that min stays below max. A new min that is not below the current
				// max pushes max up instead of failing.
				if (value < mMaxCornerAngle)
				{
					mMinCornerAngle = value;
					OnChanged(2097152L);
					return;
				}
				// When min is PI, max cannot rise above PI, so min is lowered by 0.01 and max
				// becomes PI.
				if (value == Math.PI)
				{
					mMinCornerAngle = value - 0.01;
					mMaxCornerAngle = value;
				}
				else
				{
					// Example: max 2.9 and new min 3.0 give min 3.0 and max Math.Min(3.01, PI) =
					// 3.01. When value + 0.01 would pass PI, max is clamped to PI.
					mMinCornerAngle = value;
					mMaxCornerAngle = Math.Min(value + 0.01, Math.PI);
				}
				// 6291456 is SfMinCornerAngle | SfMaxCornerAngle (2097152 + 4194304), because both
				// angles changed.
				OnChanged(6291456L);
			}
		}

		public double MaxCornerAngle
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MaxCornerAngle");
				}
				return mMaxCornerAngle;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("MaxCornerAngle");
				}
				if (value <= 0.0 || value > Math.PI)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGTandLE_3), "MaxCornerAngle", "0", "PI"));
				}
				if (value == mMaxCornerAngle)
				{
					return;
				}
				// Mirror of MinCornerAngle: a new max at or below the current min pulls min down
				// so the pair stays ordered.
				if (value > mMinCornerAngle)
				{
					mMaxCornerAngle = value;
					OnChanged(4194304L);
					return;
				}
				// Example: min 0.5 and new max 0.4 give max 0.4 and min 0.39.
				double num = value - 0.01;
				// Near zero the min cannot go lower, so max is raised instead. Example: value
				// 0.005 gives min 0.005 and max 0.015.
				if (num <= 0.0)
				{
					mMaxCornerAngle = value + 0.01;
					mMinCornerAngle = value;
				}
				else
				{
					mMaxCornerAngle = value;
					mMinCornerAngle = num;
				}
				OnChanged(6291456L);
			}
		}

		public bool StopLineFitAtGap
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("StopLineFitAtGap");
				}
				return mStopLineFitAtGap;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("StopLineFitAtGap");
				}
				if (value != mStopLineFitAtGap)
				{
					mStopLineFitAtGap = value;
					OnChanged(1048576L);
				}
			}
		}

		public bool ShowResultLineFitRegions
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowResultLineFitRegions");
				}
				return mShowResultLineFitRegions;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowResultLineFitRegions");
				}
				if (value != mShowResultLineFitRegions)
				{
					mShowResultLineFitRegions = value;
					OnChanged(134217728L);
				}
			}
		}

		public bool ShowResultLineFitLines
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowResultLineFitLines");
				}
				return mShowResultLineFitLines;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowResultLineFitLines");
				}
				if (value != mShowResultLineFitLines)
				{
					mShowResultLineFitLines = value;
					OnChanged(268435456L);
				}
			}
		}

		public bool ShowSharpnessGraph
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowSharpnessGraph");
				}
				return mShowSharpnessGraph;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowSharpnessGraph");
				}
				if (value != mShowSharpnessGraph)
				{
					mShowSharpnessGraph = value;
					OnChanged(536870912L);
				}
			}
		}

		public bool ShowMaxCornerAngleLine
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowMaxCornerAngleLine");
				}
				return mShowMaxCornerAngleLine;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ShowMaxCornerAngleLine");
				}
				if (value != mShowMaxCornerAngleLine)
				{
					mShowMaxCornerAngleLine = value;
					OnChanged(1073741824L);
				}
			}
		}

		public int CornerIndex
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerIndex");
				}
				return mCornerIndex;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerIndex");
				}
				if (value != mCornerIndex)
				{
					// Only the lower bound is enforced; the setter does not compare the index
					// against NumCorners.
					if (value < 0)
					{
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "CornerIndex", "0"));
					}
					mCornerIndex = value;
					OnChanged(16384L);
				}
			}
		}

		public CogPointMarker Corner
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Corner");
				}
				// Returns null both when there is no result and when the result is not a
				// CogPointMarker.
				return (ResultObject != null) ? (ResultObject as CogPointMarker) : null;
			}
		}

		public CogPointMarker CornerInImage
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerInImage");
				}
				return (FeatureInImage != null) ? (FeatureInImage as CogPointMarker) : null;
			}
		}

		public Cog3DVect3 CornerInImage3D
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("CornerInImage3D");
				}
				// Unlike CornerInImage, a missing 3D feature throws instead of returning null, so
				// callers must check for a computed result first.
				if (FeatureInImage3D == null)
				{
					throw new ArgumentException("Not Computed");
				}
				return (Cog3DVect3)FeatureInImage3D;
			}
		}

		public Cog3DRangeImageCrossSectionTolerance XTolerance
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("XTolerance");
				}
				return this["X"];
			}
		}

		public Cog3DRangeImageCrossSectionTolerance YTolerance
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("YTolerance");
				}
				return this["Y"];
			}
		}

		/// <summary>
		/// Input regions are drawn only when input graphics are on and this is not the last-run
		/// pass. The output marker is either the cached one or a new one built from ResultObject
		/// and then cached.
		/// </summary>
		public override void CreateResultGraphics(CogGraphicCollection graphicCollection, [MarshalAs(UnmanagedType.U1)] bool lastRun)
		{
			if (InputGraphicsEnabled && !lastRun)
			{
				int num = 0;
				if (base.Regions.Count != 0)
				{
					do
					{
						graphicCollection.Add(base.Regions[num] as CogRectangleAffine);
						num++;
					}
					while (num < base.Regions.Count);
				}
			}
			if (!OutputGraphicsEnabled)
			{
				return;
			}
			CogPointMarker cachedPoint = mCashedPoint;
			if (cachedPoint != null)
			{
				graphicCollection.Add(cachedPoint);
				CogLineSegment cachedLineSegmentLeft = mCashedLineSegmentLeft;
				// Color and width are set again on every call, so a cached segment always shows
				// green at 3 screen pixels whatever a user changed earlier.
				if (cachedLineSegmentLeft != null && mShowResultLineFitLines)
				{
					cachedLineSegmentLeft.Color = CogColorConstants.Green;
					mCashedLineSegmentLeft.LineWidthInScreenPixels = 3;
					graphicCollection.Add(mCashedLineSegmentLeft);
				}
				CogLineSegment cachedLineSegmentRight = mCashedLineSegmentRight;
				if (cachedLineSegmentRight != null && mShowResultLineFitLines)
				{
					cachedLineSegmentRight.Color = CogColorConstants.Green;
					mCashedLineSegmentRight.LineWidthInScreenPixels = 3;
					graphicCollection.Add(mCashedLineSegmentRight);
				}
				CogRectangleAffine cachedRegionLeft = mCashedRegionLeft;
				if (cachedRegionLeft != null && mShowResultLineFitRegions)
				{
					cachedRegionLeft.Color = CogColorConstants.DarkGreen;
					mCashedRegionLeft.LineWidthInScreenPixels = 3;
					graphicCollection.Add(mCashedRegionLeft);
				}
				CogRectangleAffine cachedRegionRight = mCashedRegionRight;
				if (cachedRegionRight != null && mShowResultLineFitRegions)
				{
					cachedRegionRight.Color = CogColorConstants.DarkGreen;
					mCashedRegionRight.LineWidthInScreenPixels = 3;
					graphicCollection.Add(mCashedRegionRight);
				}
			}
			else
			{
				// Building a marker needs a result and a profile with a space tree; without any of
				// these, no output graphic is added and nothing is cached.
				if (ResultObject == null || base.Parent == null || base.Parent.InternalProfile == null || base.Parent.InternalProfile.ProfileSpaceTree == null)
				{
					return;
				}
				CogPointMarker current = new CogPointMarker(ResultObject as CogPointMarker);
				if (current != null)
				{
					string selectedSpaceName = current.SelectedSpaceName;
					string profileDefaultSpace = base.Parent.InternalProfile.GetProfileDefaultSpace();
					// The transform from the space tree, between the profile's default space and
					// the point's selected space, is converted by
					// Cog3DRangeImageCrossSectionSupport.dse into the linear 2D transform
					// MapLinear needs.
					CogTransform2DLinear transform = Cog3DRangeImageCrossSectionSupport.dse(base.Parent.InternalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpace, selectedSpaceName));
					CogPointMarker cachedPoint2 = new CogPointMarker(ResultObject as CogPointMarker);
					cachedPoint2 = (CogPointMarker)cachedPoint2.MapLinear(transform, CogCopyShapeConstants.All);
					// After mapping, the marker is tagged with the default space name so its
					// coordinates are read in the space they were mapped into.
					cachedPoint2.SelectedSpaceName = "@\\" + profileDefaultSpace;
					cachedPoint2.Interactive = true;
					cachedPoint2.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
					// The tip text uses the unmapped copy, rounded to two decimals. Example: X
					// 12.3456 and Y 7.001 show as "(12.35,7)".
					cachedPoint2.TipText = Name + " XY = (" + Convert.ToString(Math.Round(current.X, 2)) + "," + Convert.ToString(Math.Round(current.Y, 2)) + ")";
					cachedPoint2.LineWidthInScreenPixels = 3;
					// Red marks a point that failed its tolerance; any other status draws green.
					if (Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)
					{
						cachedPoint2.Color = CogColorConstants.Red;
					}
					else
					{
						cachedPoint2.Color = CogColorConstants.Green;
					}
					mCashedPoint = cachedPoint2;
					graphicCollection.Add(cachedPoint2);
				}
			}
		}

		/// <summary>
		/// Change bits are gathered before base.ClearResults because that call may clear
		/// ResultObject and the feature properties, and checking them afterwards would miss what
		/// was cleared. Example: with only ResultObject and FeatureInImage set, num becomes 8388608
		/// | 16777216 = 25165824.
		/// </summary>
		public override void ClearResults()
		{
			long num = 0L;
			if (ResultObject != null)
			{
				num = SfCorner;
			}
			if (FeatureInImage != null)
			{
				num |= SfCornerInImage;
			}
			if (FeatureInImage3D != null)
			{
				num |= SfCornerInImage3D;
			}
			base.ClearResults();
			// Setting NumCorners to 0 raises SfNumCorners on its own, and only when the count was
			// non-zero.
			NumCorners = 0;
			mCashedPoint = null;
			mCashedLineSegmentLeft = null;
			mCashedLineSegmentRight = null;
			mCashedRegionLeft = null;
			mCashedRegionRight = null;
			// The combined notification is sent only when at least one result existed, so clearing
			// an empty operator stays silent apart from NumCorners.
			if (num != 0)
			{
				OnChanged(num);
			}
		}

		public int NumCorners
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("NumCorners");
				}
				return mNumCorners;
			}
			// Private setter: only this class changes the count, and it fires SfNumCorners only on
			// a real change.
			private set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("NumCorners");
				}
				if (value != mNumCorners)
				{
					mNumCorners = value;
					OnChanged(67108864L);
				}
			}
		}

		/// <summary>
		/// Always throws, so a Clear on Regions is refused whenever the collection raises Clearing
		/// before it removes items.
		/// </summary>
		private void OnRegionsClearing(object sender, EventArgs e)
		{
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
		}

		private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			// Refuses a removal only when it would empty the collection; with two or more regions,
			// removal goes ahead.
			if (base.Regions.Count == 1)
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
			}
		}

		/// <summary>
		/// Left-to-right, right-to-left and Sharpness have their own mappings; any other value that
		/// passes the SortType check falls back to left-to-right.
		/// </summary>
		private c3ip_cornerSortType cfCVTSortType(Cog3DRangeImageCrossSectionCornerSortTypeConstants sort)
		{
			c3ip_cornerSortType result;
			switch (sort)
			{
			case Cog3DRangeImageCrossSectionCornerSortTypeConstants.LeftToRight:
				result = c3ip_cornerSortType.c3ip_sortLeftToRight;
				break;
			case Cog3DRangeImageCrossSectionCornerSortTypeConstants.RightToLeft:
				result = c3ip_cornerSortType.c3ip_sortRightToLeft;
				break;
			default:
				result = ((sort != Cog3DRangeImageCrossSectionCornerSortTypeConstants.Sharpness) ? c3ip_cornerSortType.c3ip_sortLeftToRight : c3ip_cornerSortType.c3ip_sortSharpestCorner);
				break;
			}
			return result;
		}

		/// <summary>
		/// Starts from the protruded-point default. ClosestPointOnProfile is tested first, then an
		/// enumeration value of zero maps to min-intersection distance, and ProtrudedPoint or any
		/// other value keeps the default.
		/// </summary>
		private c3ip_xSectionCornerPoint cfCVTCornerSelection(Cog3DRangeImageCrossSectionCornerSelectionConstants cornerSelection)
		{
			c3ip_xSectionCornerPoint result = c3ip_xSectionCornerPoint.c3ip_useProtrudedPoint;
			if (cornerSelection == Cog3DRangeImageCrossSectionCornerSelectionConstants.ClosestPointOnProfile)
			{
				result = c3ip_xSectionCornerPoint.c3ip_useClosestPoint;
			}
			else if ((int)cornerSelection != 0)
			{
				result = ((cornerSelection != Cog3DRangeImageCrossSectionCornerSelectionConstants.ProtrudedPoint) ? result : c3ip_xSectionCornerPoint.c3ip_useProtrudedPoint);
			}
			else
			{
				result = c3ip_xSectionCornerPoint.c3ip_useMinIntersectionDist;
			}
			return result;
		}

		/// <summary>
		/// Translates each flag bit on its own, so combinations carry over; for example the default
		/// Peak | Valley becomes c3ip_peak | c3ip_valley, and zero gives no flags.
		/// </summary>
		private c3ip_xSectionCornerType cfCVTCornerType(Cog3DRangeImageCrossSectionCornerTypeConstants cornerType)
		{
			c3ip_xSectionCornerType cornerType2 = default(c3ip_xSectionCornerType);
			if ((cornerType & Cog3DRangeImageCrossSectionCornerTypeConstants.Peak) != 0)
			{
				cornerType2 |= c3ip_xSectionCornerType.c3ip_peak;
			}
			if ((cornerType & Cog3DRangeImageCrossSectionCornerTypeConstants.Valley) != 0)
			{
				cornerType2 |= c3ip_xSectionCornerType.c3ip_valley;
			}
			if ((cornerType & Cog3DRangeImageCrossSectionCornerTypeConstants.Upper) != 0)
			{
				cornerType2 |= c3ip_xSectionCornerType.c3ip_upper;
			}
			if ((cornerType & Cog3DRangeImageCrossSectionCornerTypeConstants.Left) != 0)
			{
				cornerType2 |= c3ip_xSectionCornerType.c3ip_left;
			}
			if ((cornerType & Cog3DRangeImageCrossSectionCornerTypeConstants.Right) != 0)
			{
				cornerType2 |= c3ip_xSectionCornerType.c3ip_right;
			}
			return cornerType2;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// On the disposing path, the finally block makes base.Dispose(true) run even if
			// ReleaseResources throws, and the return inside the try skips the base.Dispose(false)
			// call below.
			if (A_0)
			{
				try
				{
					ReleaseResources();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
