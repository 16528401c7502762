/*
 * Configures and reports a corner-extraction step that works on a range-image cross-section
 * profile and yields a point marker as its result. Validated property setters store settings such
 * as polarity, sort order, filter half-size and sharpness threshold, and each raises OnChanged
 * with its own bit flag. The constructors fill in defaults or copies and hook two
 * region-collection handlers that keep at least one region in place. CreateResultGraphics builds
 * the displayed corner marker once and caches it until ClearResults or disposal drops it.
 */
using System;
using Cognex.VisionPro;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using Cognex.VisionPro3D.Resources;
using Cognex.VisionPro.Implementation.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro3D
{
	[Serializable]
	[Editor("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionExtractCornerEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	[Obsolete("Please use Cog3DRangeImageCrossSectionExtractCornerV2 instead.", false)]
	public class Cog3DRangeImageCrossSectionExtractCorner : Cog3DRangeImageCrossSectionOperatorBase
	{
		/// <summary>
		/// Equal to SfPolarity, the lowest change bit this class uses.
		/// </summary>
		private const long Sf0 = 2048L;

		/// <summary>
		/// Each flag is a distinct power of two, doubling from 2048 up to 1048576, so several
		/// changes can be OR-ed into one OnChanged mask.
		/// </summary>
		public const long SfPolarity = 2048L;

		public const long SfSortType = 4096L;

		public const long SfSortDirectionAngle = 8192L;

		public const long SfCornerIndex = 16384L;

		public const long SfFilterHalfSizeInPixels = 32768L;

		public const long SfSharpnessThreshold = 65536L;

		public const long SfCorner = 131072L;

		public const long SfCornerInImage = 262144L;

		public const long SfCornerInImage3D = 524288L;

		public const long SfNumCorners = 1048576L;

		/// <summary>
		/// First bit above this class's flags, left free for derived classes to start their own
		/// flags without overlap.
		/// </summary>
		protected const long SfNextSf = 2097152L;

		/// <summary>
		/// Not serialized, so a deserialized instance always starts as not disposed.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		private Cog3DRangeImageCrossSectionCornerPolarityConstants mPolarity;

		private Cog3DRangeImageCrossSectionCornerSortConstants mSortType;

		private double mSortDirectionAngle;

		private int mFilterHalfSizeInPixels;

		private double mSharpnessThreshold;

		private int mNumCorners;

		private int mCornerIndex;

		private double[] mSharpnessValues;

		/// <summary>
		/// Display marker built by CreateResultGraphics and reused on later calls; null means it
		/// has to be rebuilt from the current result.
		/// </summary>
		private CogPointMarker mCashedPoint;

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the disposing path the local teardown runs first, and the finally makes sure
			// base.Dispose(true) still runs if it throws; the non-disposing path only calls the
			// base and leaves the region handlers alone.
			if (disposing)
			{
				try
				{
					gdx();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

		public Cog3DRangeImageCrossSectionCornerPolarityConstants Polarity
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Polarity");
				}
				return mPolarity;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Polarity");
				}
				// The equality test runs before validation, so assigning the current value again
				// neither throws nor raises a change.
				if (value != mPolarity)
				{
					switch (value)
					{
					default:
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Polarity"), "Polarity");
					// Only these three values are accepted; any other cast enum value throws
					// before anything is stored.
					case Cog3DRangeImageCrossSectionCornerPolarityConstants.Both:
					case Cog3DRangeImageCrossSectionCornerPolarityConstants.Peak:
					case Cog3DRangeImageCrossSectionCornerPolarityConstants.Valley:
						mPolarity = value;
						OnChanged(2048L);
						break;
					}
				}
			}
		}

		public Cog3DRangeImageCrossSectionCornerSortConstants SortType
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
					switch (value)
					{
					default:
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "SortType"), "SortType");
					// Same pattern as Polarity: unlisted enum values are rejected and the stored
					// value stays as it was.
					case Cog3DRangeImageCrossSectionCornerSortConstants.LeftToRight:
					case Cog3DRangeImageCrossSectionCornerSortConstants.RightToLeft:
					case Cog3DRangeImageCrossSectionCornerSortConstants.Sharpness:
						mSortType = value;
						OnChanged(4096L);
						break;
					}
				}
			}
		}

		public double SharpnessThreshold
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SharpnessThreshold");
				}
				return mSharpnessThreshold;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SharpnessThreshold");
				}
				if (value == mSharpnessThreshold)
				{
					return;
				}
				// The accepted range is inclusive at both ends: 0 and 65535 are stored, while -0.1
				// or 65535.5 throw.
				if (value < 0.0 || value > 65535.0)
				{
					throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGTandLE_3), "\"SharpnessThreshold\"", "\"0\"", "\"65535\""));
				}
				mSharpnessThreshold = value;
				OnChanged(65536L);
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
				// The angle is stored as given, with no range check or normalization.
				if (value != mSortDirectionAngle)
				{
					mSortDirectionAngle = value;
					OnChanged(8192L);
				}
			}
		}

		public int FilterHalfSizeInPixels
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("FilterHalfSizeInPixels");
				}
				return mFilterHalfSizeInPixels;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("FilterHalfSizeInPixels");
				}
				if (value != mFilterHalfSizeInPixels)
				{
					// Zero and negative sizes are rejected, so the stored half-size is always at
					// least 1 (the default is 20).
					if (value < 1)
					{
						throw new ArgumentException("FilterHalfSizeInPixels");
					}
					mFilterHalfSizeInPixels = value;
					OnChanged(32768L);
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
					// Negative indices throw; values above the number of corners found are not
					// checked here.
					if (value < 0)
					{
						throw new ArgumentException("CornerIndex");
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
				// Returns null both when there is no result and, through the as-cast, when the
				// result is not a point marker.
				if (base.ResultObject == null)
				{
					return null;
				}
				return base.ResultObject as CogPointMarker;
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
				if (base.FeatureInImage == null)
				{
					return null;
				}
				return base.FeatureInImage as CogPointMarker;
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
				// Unlike Corner and CornerInImage, this throws rather than returning null when no
				// 3D point has been computed.
				if (base.FeatureInImage3D == null)
				{
					throw new ArgumentException("Not Computed");
				}
				return (Cog3DVect3)base.FeatureInImage3D;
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
				// Looks up the tolerance by name; the default constructor creates the "X" and "Y"
				// entries this relies on.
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

		protected Cog3DRangeImageCrossSectionExtractCorner(SerializationInfo Info, StreamingContext Ctxt)
			: base(Info, Ctxt)
		{
			// After the base has restored its state, this reattaches the region guards; if that
			// fails, the base is disposed so a half-built object is not left holding resources.
			bool initialized = false;
			try
			{
				base.Regions.RemovingItem += OnRemovingItem;
				base.Regions.Clearing += OnRegionsClearing;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public Cog3DRangeImageCrossSectionExtractCorner(Cog3DRangeImageCrossSectionExtractCorner other)
			: base(other)
		{
			bool initialized = false;
			try
			{
				// This null check runs only after base(other) has already been called with the
				// same argument.
				if (other == null)
				{
					throw new ArgumentNullException("other");
				}
				mCornerIndex = other.mCornerIndex;
				mPolarity = other.mPolarity;
				mSortDirectionAngle = other.mSortDirectionAngle;
				mSortType = other.mSortType;
				mNumCorners = other.mNumCorners;
				mFilterHalfSizeInPixels = other.mFilterHalfSizeInPixels;
				mSharpnessThreshold = other.mSharpnessThreshold;
				// Regions get a fresh collection so the copy never shares region objects with the
				// source; each region is expected to be a CogRectangleAffine, since it is copied
				// through that type.
				base.Regions = new CogSerializableCollectionBase<ICogRegion>();
				for (int i = 0; i < other.Regions.Count; i++)
				{
					base.Regions.Add(new CogRectangleAffine(other.Regions[i] as CogRectangleAffine));
				}
				// The cached display marker is deep-copied, so the copy can draw without
				// rebuilding it, and changing one instance's marker does not affect the other.
				CogPointMarker cogPointMarker = other.mCashedPoint;
				if (cogPointMarker != null)
				{
					mCashedPoint = new CogPointMarker(cogPointMarker);
				}
				base.Regions.RemovingItem += OnRemovingItem;
				base.Regions.Clearing += OnRegionsClearing;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		public Cog3DRangeImageCrossSectionExtractCorner()
			: base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			mPolarity = Cog3DRangeImageCrossSectionCornerPolarityConstants.Both;
			mSortType = Cog3DRangeImageCrossSectionCornerSortConstants.LeftToRight;
			mSortDirectionAngle = 0.0;
			mFilterHalfSizeInPixels = 20;
			mSharpnessThreshold = 20.0;
			mNumCorners = 0;
			mCornerIndex = 0;
			mCashedPoint = null;
			// The defaults above are assigned before the try, so only naming, tolerance and region
			// setup can trigger the cleanup in finally.
			bool initialized = false;
			try
			{
				InitializeName("ExtractCorner");
				CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> cogSerializableCollectionBase = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
				cogSerializableCollectionBase.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
				cogSerializableCollectionBase.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
				InitializeToleranceCollection(cogSerializableCollectionBase);
				InitializeRegions();
				base.Regions.RemovingItem += OnRemovingItem;
				base.Regions.Clearing += OnRegionsClearing;
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		private void gdx()
		{
			// The flag makes repeated calls harmless: handlers are detached and the cache dropped
			// once only.
			if (!mIsDisposed)
			{
				base.Regions.RemovingItem -= OnRemovingItem;
				base.Regions.Clearing -= OnRegionsClearing;
				mCashedPoint = null;
				mIsDisposed = true;
			}
		}

		public override void CreateResultGraphics(CogGraphicCollection graphicCollection, [MarshalAs(UnmanagedType.U1)] bool lastRun)
		{
			// Regions are drawn as input graphics only when lastRun is false.
			if (base.InputGraphicsEnabled && !lastRun)
			{
				for (int i = 0; i < base.Regions.Count; i++)
				{
					graphicCollection.Add(base.Regions[i] as CogRectangleAffine);
				}
			}
			if (!base.OutputGraphicsEnabled)
			{
				return;
			}
			// A cached marker is reused as is; its colour and tip text stay as they were when it
			// was built until ClearResults or disposal clears the cache.
			CogPointMarker cogPointMarker = mCashedPoint;
			if (cogPointMarker != null)
			{
				graphicCollection.Add(cogPointMarker);
			}
			else
			{
				// Without a result or a profile space tree on the parent, no marker can be placed,
				// so nothing is drawn.
				if (base.ResultObject == null || base.Parent == null || base.Parent.InternalProfile == null || base.Parent.InternalProfile.ProfileSpaceTree == null)
				{
					return;
				}
				CogPointMarker cogPointMarker2 = new CogPointMarker(base.ResultObject as CogPointMarker);
				if (cogPointMarker2 == null)
				{
					return;
				}
				string profileDefaultSpace = base.Parent.InternalProfile.GetProfileDefaultSpace();
				string selectedSpaceName = cogPointMarker2.SelectedSpaceName;
				// Gets the linear transform between the result's selected space and the profile's
				// default space, then maps a geometry-only copy of the result with it, so the
				// marker is drawn in that default space.
				CogTransform2DLinear cogTransform2DLinear = base.Parent.InternalProfile.ProfileSpaceTree.GetTransform(profileDefaultSpace, selectedSpaceName) as CogTransform2DLinear;
				CogPointMarker cogPointMarker3 = new CogPointMarker(base.ResultObject as CogPointMarker);
				cogPointMarker3 = cogPointMarker3.MapLinear(cogTransform2DLinear, CogCopyShapeConstants.GeometryOnly);
				cogPointMarker3.SelectedSpaceName = "@\\" + profileDefaultSpace;
				cogPointMarker3.Interactive = true;
				cogPointMarker3.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
				// The tip shows the coordinates of the unmapped copy, each rounded to two
				// decimals; for example X = 12.3456 and Y = 7.001 give "(12.35,7)".
				cogPointMarker3.TipText = Name + " XY = (" + Convert.ToString(Math.Round(cogPointMarker2.X, 2)) + "," + Convert.ToString(Math.Round(cogPointMarker2.Y, 2)) + ")";
				cogPointMarker3.LineWidthInScreenPixels = 3;
				// Red marks a corner that failed its tolerance check; every other status,
				// including success, draws green.
				if (base.Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)
				{
					cogPointMarker3.Color = CogColorConstants.Red;
				}
				else
				{
					cogPointMarker3.Color = CogColorConstants.Green;
				}
				mCashedPoint = cogPointMarker3;
				graphicCollection.Add(cogPointMarker3);
			}
		}

		public override void ClearResults()
		{
			// The flags are collected before base.ClearResults runs, so they describe the results
			// that existed beforehand; for example a result and an image point but no 3D point
			// give 131072 | 262144 = 393216.
			long changedComputeFromFlags = 0L;
			if (base.ResultObject != null)
			{
				// This value is the same bit as SfCorner.
				changedComputeFromFlags = 131072L;
			}
			if (base.FeatureInImage != null)
			{
				changedComputeFromFlags = changedComputeFromFlags | SfCornerInImage;
			}
			if (base.FeatureInImage3D != null)
			{
				changedComputeFromFlags = changedComputeFromFlags | SfCornerInImage3D;
			}
			base.ClearResults();
			// Goes through the private setter, so an extra NumCorners change is raised only if the
			// count was not already zero.
			NumCorners = 0;
			mCashedPoint = null;
			// When nothing had been computed, no combined change notification is sent.
			if (changedComputeFromFlags != 0L)
			{
				OnChanged(changedComputeFromFlags);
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
			// Private, so the corner count can only be changed by this class.
			private set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("NumCorners");
				}
				if (value != mNumCorners)
				{
					mNumCorners = value;
					OnChanged(1048576L);
				}
			}
		}

		private void OnRegionsClearing(object sender, EventArgs e)
		{
			// Always throws, so clearing Regions is refused outright and at least one region
			// stays.
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
		}

		private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			// Removal is refused only when one region is left; with two regions one can still be
			// removed, leaving exactly one.
			if (base.Regions.Count == 1)
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkCannotDeleteLastRegion));
			}
		}

		private c3ip_crossSectionCornerPolarity cfCVTPolarity(Cog3DRangeImageCrossSectionCornerPolarityConstants polarity)
		{
			switch (polarity)
			{
			// Maps the public polarity enum onto the matching c3ip_crossSectionCornerPolarity
			// value; any value not listed falls through to peak.
			case Cog3DRangeImageCrossSectionCornerPolarityConstants.Both:
				return c3ip_crossSectionCornerPolarity.both;
			case Cog3DRangeImageCrossSectionCornerPolarityConstants.Peak:
			default:
				return c3ip_crossSectionCornerPolarity.peak;
			case Cog3DRangeImageCrossSectionCornerPolarityConstants.Valley:
				return c3ip_crossSectionCornerPolarity.valley;
			}
		}

		private c3ip_cornerSortType cfCVTSortType(Cog3DRangeImageCrossSectionCornerSortConstants sort)
		{
			// LeftToRight is preset, so any sort value not listed in the switch also maps to
			// leftToRight.
			c3ip_cornerSortType result = c3ip_cornerSortType.leftToRight;
			switch (sort)
			{
			case Cog3DRangeImageCrossSectionCornerSortConstants.RightToLeft:
				result = c3ip_cornerSortType.rightToLeft;
				break;
			case Cog3DRangeImageCrossSectionCornerSortConstants.Sharpness:
				result = c3ip_cornerSortType.sortBySharpness;
				break;
			case Cog3DRangeImageCrossSectionCornerSortConstants.LeftToRight:
				result = c3ip_cornerSortType.leftToRight;
				break;
			}
			return result;
		}
	}
}
