/*
 * Holds the settings for an automatic model-selection run: which tool to target, how to run and
 * score, how many results to keep, optional masks and tool run parameters, and an ordered list of
 * query points. Each public setter first checks for disposal, then validates the value, stores it
 * only when it differs, and then raises a Changed event carrying one Sf bit so listeners can tell
 * which setting moved. Query points sit in a private ArrayList of nested point objects and are
 * reached by index through add, remove, get, set and clear calls. Private helpers translate the
 * public enums into the cc-level enums and resolve a region into an image-space enclosing
 * rectangle, sorting space-tree failures into more specific exceptions. After Dispose, the stored
 * objects are dropped and the properties and query-point methods throw ObjectDisposedException.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.CNLSearch;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.PMAlign;

namespace Cognex.VisionPro.AutoSelect
{
	/// <summary>
	/// Serializable settings object whose change notification comes from
	/// CogSerializableChangedEventBase; it owns the query-point list, which disposal releases.
	/// </summary>
	[Serializable]
	public class CogAutoSelect : CogSerializableChangedEventBase, IDisposable
	{
		// Flag bits for Changed events
		private const long Sf0 = 0x1;
		/// <summary>
		/// Each flag is a distinct power of two, so several can be combined in one mask;
		/// SfQueryPointCount goes with add, remove and clear, while SfQueryPointGetX and
		/// SfQueryPointGetY are raised by the coordinate setters.
		/// </summary>
		public const long	SfTarget							= 0x0000000000000001;
		public const long   SfRunMode							= 0x0000000000000002;
		public const long   SfRegionMode						= 0x0000000000000004;
		public const long   SfModelSizeX                        = 0x0000000000000008;
		public const long   SfModelSizeY						= 0x0000000000000010;
		public const long   SfSamplingInterval                  = 0x0000000000000020;
		public const long   SfScoringCombineMethod				= 0x0000000000000040;
		public const long   SfScoringOrthogonalityWeight		= 0x0000000000000080;
		public const long   SfScoringSymmetryWeight             = 0x0000000000000100;
		public const long   SfScoringUniquenessWeight			= 0x0000000000000200;
		public const long   SfMaxNumResults						= 0x0000000000000400;
		public const long   SfXYOverlap							= 0x0000000000000800;
		public const long   SfModelMask							= 0x0000000000001000;
		public const long   SfInputImageMask					= 0x0000000000002000;
		public const long   SfInputImageMaskOffsetX				= 0x0000000000004000;
		public const long   SfInputImageMaskOffsetY				= 0x0000000000008000;
		public const long   SfPMAlignRunParams					= 0x0000000000010000;
		public const long   SfCNLSearchRunParams				= 0x0000000000020000;
		public const long   SfQueryPointCount					= 0x0000000000040000;
		public const long   SfQueryPointGetX					= 0x0000000000080000;
		public const long   SfQueryPointGetY					= 0x0000000000100000;
		/// <summary>
		/// First free bit after the 21 used above (0x1 through 0x100000), so a derived class can
		/// start its own flags here without colliding.
		/// </summary>
		protected const long SfNextSf							= 0x0000000000200000;

#pragma warning disable 169
		/// <summary>
		/// Not serialized, so a deserialized object comes back with false; every public property
		/// and query-point method tests it before doing anything else.
		/// </summary>
		[NonSerialized] private bool mIsDisposed = false;
		private CogAutoSelectTargetConstants							mTarget;
		private CogAutoSelectRunModeConstants							mRunMode;
		private CogRegionModeConstants									mRegionMode;
		private int														mModelSizeX;
		private int														mModelSizeY;
		private int														mSamplingInterval;
		private CogAutoSelectScoringCombineMethodConstants				mScoringCombineMethod;
		private double													mScoringOrthogonalityWeight;
		private double													mScoringSymmetryWeight;
		private double													mScoringUniquenessWeight;
		private int														mMaxNumResults;
		private double													mXYOverlap;
		/// <summary>
		/// Both masks and both run-param objects may be null, which is their default; the copy
		/// constructor keeps a null as null.
		/// </summary>
		private CogImage8Grey											mModelMask;
		private CogImage8Grey											mInputImageMask;
		private int														mInputImageMaskOffsetX;
		private int														mInputImageMaskOffsetY;
		private CogPMAlignRunParams										mPMAlignRunParams;
		private CogCNLSearchRunParams									mCNLSearchRunParams;
		/// <summary>
		/// Holds only CogAutoSelectQueryPoint items and is set to null by disposal, which is why
		/// every accessor checks mIsDisposed before touching it.
		/// </summary>
		private ArrayList												mQueryPoints;
#pragma warning restore 169

		/// <summary>
		/// Deserialization entry point; the body is empty and leaves restoring the fields to the
		/// base constructor.
		/// </summary>
		protected CogAutoSelect(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Builds a copy of Other: value fields are assigned directly, while masks, run params and
		/// query points are rebuilt through their own copy constructors, so the new object holds
		/// new instances rather than Other's references.
		/// </summary>
		public CogAutoSelect(CogAutoSelect Other)
		{
            // A null source throws ArgumentNullException before any field is touched.
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }

			// Every mutable/serializable field in Other must be copied here.
			// Won't compile if Other is the wrong type.
			// Null masks and run params in Other stay null in the copy.

			mIsDisposed = false;
			mTarget = Other.mTarget;
			mRunMode = Other.mRunMode;
			mRegionMode = Other.mRegionMode;
			mModelSizeX = Other.mModelSizeX;
			mModelSizeY = Other.mModelSizeY;
			mSamplingInterval = Other.mSamplingInterval;
			mScoringCombineMethod = Other.mScoringCombineMethod;
			mScoringOrthogonalityWeight = Other.mScoringOrthogonalityWeight;
			mScoringSymmetryWeight = Other.mScoringSymmetryWeight;
			mScoringUniquenessWeight = Other.mScoringUniquenessWeight;
			mMaxNumResults = Other.mMaxNumResults;
			mXYOverlap = Other.mXYOverlap;
			mModelMask = (Other.mModelMask == null) ? null : (CogImage8Grey)new CogImage8Grey(Other.mModelMask);
			mInputImageMask = (Other.mInputImageMask == null) ? null : (CogImage8Grey)new CogImage8Grey(Other.mInputImageMask);
			mInputImageMaskOffsetX = Other.mInputImageMaskOffsetX;
			mInputImageMaskOffsetY = Other.mInputImageMaskOffsetY;
			mPMAlignRunParams = (Other.mPMAlignRunParams == null) ? null : new CogPMAlignRunParams(Other.mPMAlignRunParams);
			mCNLSearchRunParams = (Other.mCNLSearchRunParams == null) ? null : new CogCNLSearchRunParams(Other.mCNLSearchRunParams);
			// The capacity is preset to Other's count and the points are copied in order, so index
			// i here matches index i in Other.
			int dQueryPointN = Other.mQueryPoints.Count;
			mQueryPoints = new ArrayList(dQueryPointN);
			int dQueryPointI;
			for (dQueryPointI = 0; dQueryPointI < dQueryPointN; ++dQueryPointI)
			{
				// The as cast yields null for an item that is not a query point, and the point
				// copy constructor rejects that with ArgumentNullException.
				CogAutoSelectQueryPoint dQueryPoint = new CogAutoSelectQueryPoint(Other.mQueryPoints[dQueryPointI] as CogAutoSelectQueryPoint);
				mQueryPoints.Add(dQueryPoint);
			}
		}

		/// <summary>
		/// Sets the defaults, so a new object starts as a PMAlign search with a pixel-aligned
		/// bounding box region.
		/// </summary>
		public CogAutoSelect()
		{
			// Every serializable (ie non-transient) and mutable (ie non-readonly) storage field
			// must be set here, or in the deserialization constructor if nonnull.

			mIsDisposed = false;

			mTarget = CogAutoSelectTargetConstants.PMAlign;
			mRunMode = CogAutoSelectRunModeConstants.Search;
			mRegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
			// By default the model is 64 by 64 pixels, the sampling interval is 2, one result is
			// kept with an XY overlap of 0.80, and all three scoring weights are equal at 1.0.
			mModelSizeX = 64;
			mModelSizeY = 64;
			mSamplingInterval = 2;
			mScoringCombineMethod = CogAutoSelectScoringCombineMethodConstants.GeometricMean;
			mScoringOrthogonalityWeight = 1.0;
			mScoringSymmetryWeight = 1.0;
			mScoringUniquenessWeight = 1.0;
			mMaxNumResults = 1;
			mXYOverlap = 0.80;
			mModelMask = null;
			mInputImageMask = null;
			mInputImageMaskOffsetX = 0;
			mInputImageMaskOffsetY = 0;
			mPMAlignRunParams = null;
			mCNLSearchRunParams = null;

            mQueryPoints = null;
            // The list starts empty, so QueryPointCount is 0 until QueryPointAdd runs.
            mQueryPoints = new ArrayList(0);
		}

		/// <summary>
		/// Releases the query points and drops the references to the masks and run params; only the
		/// first call does the work.
		/// </summary>
		private void privateDispose()
		{
			if (!mIsDisposed)
			{
				if (mQueryPoints != null)
				{
					// The list is disposed only if it implements IDisposable; either way the
					// reference is set to null just after.
					IDisposable dIDisposable = mQueryPoints as IDisposable;
					if (dIDisposable != null)
					{
						dIDisposable.Dispose();
					}
				}

				mQueryPoints = null;
				mModelMask = null;
				mInputImageMask = null;
				mPMAlignRunParams = null;
				mCNLSearchRunParams = null;
			}

			// Set outside the if, so a repeated call finds the flag already true and does nothing
			// more.
			mIsDisposed = true;
		}

		/// <summary>
		/// Every setter in this class follows the same order: disposal check, range check, then
		/// store and raise OnChanged only if the value differs.
		/// </summary>
		public CogAutoSelectTargetConstants Target
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("Target");

				return mTarget;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("Target");

				// Treats PMAlign as the highest valid value, so an integer cast to this enum that
				// falls outside 0 through PMAlign is rejected; a member added after PMAlign would
				// also be rejected until this bound changes.
				if ((value < 0) || (value > CogAutoSelectTargetConstants.PMAlign))
				{
                    throw new ArgumentException("Target", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "Target"));
				}

				// Assigning the current value again stores nothing and raises no event.
				if (value != mTarget)
				{
					mTarget = value;
					base.OnChanged(SfTarget);
				}
			}
		}
	
		/// <summary>
		/// Valid values run from 0 through Search; other values are rejected as in Target.
		/// </summary>
		public CogAutoSelectRunModeConstants RunMode
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("RunMode");

				return mRunMode;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("RunMode");

				if ((value < 0) || (value > CogAutoSelectRunModeConstants.Search))
				{
                    throw new ArgumentException("RunMode", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "RunMode"));
				}

				if (value != mRunMode)
				{
					mRunMode = value;
					base.OnChanged(SfRunMode);
				}
			}
		}

		/// <summary>
		/// Valid values run from 0 through PixelAlignedBoundingBoxAdjustMask.
		/// </summary>
		public CogRegionModeConstants RegionMode
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("RegionMode");

				return mRegionMode;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("RegionMode");

				if ((value < 0) || (value > CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask))
				{
                    throw new ArgumentException("RegionMode", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "RegionMode"));
				}

				if (value != mRegionMode)
				{
					mRegionMode = value;
					base.OnChanged(SfRegionMode);
				}
			}
		}

		/// <summary>
		/// Must be strictly positive: 0 or -5 throws ArgumentOutOfRangeException, while 1 is
		/// accepted.
		/// </summary>
		public int ModelSizeX
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ModelSizeX");

				return mModelSizeX;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ModelSizeX");

				if (value <= 0)
				{
                    throw new ArgumentOutOfRangeException("ModelSizeX", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2), "ModelSizeX", 0));
				}

				if (value != mModelSizeX)
				{
					mModelSizeX = value;
					base.OnChanged(SfModelSizeX);
				}
			}
		}

		/// <summary>
		/// Same rule as ModelSizeX: only values above 0 are accepted.
		/// </summary>
		public int ModelSizeY
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ModelSizeY");

				return mModelSizeY;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ModelSizeY");

				if (value <= 0)
				{
                    throw new ArgumentOutOfRangeException("ModelSizeY", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2), "ModelSizeY", 0));
				}

				if (value != mModelSizeY)
				{
					mModelSizeY = value;
					base.OnChanged(SfModelSizeY);
				}
			}
		}

		/// <summary>
		/// Must be above 0; the default is 2.
		/// </summary>
		public int SamplingInterval
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("SamplingInterval");

				return mSamplingInterval;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("SamplingInterval");

				if (value <= 0)
				{
                    throw new ArgumentOutOfRangeException("SamplingInterval", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2), "SamplingInterval", 0));
				}

				if (value != mSamplingInterval)
				{
					mSamplingInterval = value;
					base.OnChanged(SfSamplingInterval);
				}
			}
		}

		/// <summary>
		/// Valid values run from 0 through ArithmeticMean; MapScoreCombineMethod later accepts only
		/// GeometricMean and ArithmeticMean and throws for anything else.
		/// </summary>
		public CogAutoSelectScoringCombineMethodConstants ScoringCombineMethod
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringCombineMethod");

				return mScoringCombineMethod;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringCombineMethod");

				if ((value < 0) || (value > CogAutoSelectScoringCombineMethodConstants.ArithmeticMean))
				{
                    throw new ArgumentException("ScoringCombineMethod", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "ScoringCombineMethod"));
				}

				if (value != mScoringCombineMethod)
				{
					mScoringCombineMethod = value;
					base.OnChanged(SfScoringCombineMethod);
				}
			}
		}

		/// <summary>
		/// Zero is allowed and only negative weights are rejected; the other two weights use the
		/// same rule.
		/// </summary>
		public double ScoringOrthogonalityWeight
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringOrthogonalityWeight");

				return mScoringOrthogonalityWeight;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringOrthogonalityWeight");

				if (value < 0.0)
				{
                    throw new ArgumentOutOfRangeException("ScoringOrthogonalityWeight", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "ScoringOrthogonalityWeight", 0.0));
				}

				if (value != mScoringOrthogonalityWeight)
				{
					mScoringOrthogonalityWeight = value;
					base.OnChanged(SfScoringOrthogonalityWeight);
				}
			}
		}

		public double ScoringSymmetryWeight
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringSymmetryWeight");

				return mScoringSymmetryWeight;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringSymmetryWeight");

				if (value < 0.0)
				{
                    throw new ArgumentOutOfRangeException("ScoringSymmetryWeight", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "ScoringSymmetryWeight", 0.0));
				}

				if (value != mScoringSymmetryWeight)
				{
					mScoringSymmetryWeight = value;
					base.OnChanged(SfScoringSymmetryWeight);
				}
			}
		}

		public double ScoringUniquenessWeight
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringUniquenessWeight");

				return mScoringUniquenessWeight;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ScoringUniquenessWeight");

				if (value < 0.0)
				{
                    throw new ArgumentOutOfRangeException("ScoringUniquenessWeight", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "ScoringUniquenessWeight", 0.0));
				}

				if (value != mScoringUniquenessWeight)
				{
					mScoringUniquenessWeight = value;
					base.OnChanged(SfScoringUniquenessWeight);
				}
			}
		}

		/// <summary>
		/// Unlike the model sizes, 0 is accepted here; only negative counts throw.
		/// </summary>
		public int MaxNumResults
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("MaxNumResults");

				return mMaxNumResults;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("MaxNumResults");

				if (value < 0)
				{
                    throw new ArgumentOutOfRangeException("MaxNumResults", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "MaxNumResults", 0));
				}

				if (value != mMaxNumResults)
				{
					mMaxNumResults = value;
					base.OnChanged(SfMaxNumResults);
				}
			}
		}

		/// <summary>
		/// The range is inclusive at both ends: 0.0 and 1.0 are accepted, while 1.01 throws.
		/// </summary>
		public double XYOverlap
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("XYOverlap");

				return mXYOverlap;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("XYOverlap");

				if ((value < 0.0) || (value > 1.0))
				{
                    throw new ArgumentOutOfRangeException("XYOverlap", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "XYOverlap", 0.0, 1.0));
				}

				if (value != mXYOverlap)
				{
					mXYOverlap = value;
					base.OnChanged(SfXYOverlap);
				}
			}
		}

		/// <summary>
		/// Stores the caller's image by reference with no copy, and the check compares references,
		/// so later changes to the image's pixels raise no event; null clears the mask.
		/// </summary>
		public CogImage8Grey ModelMask
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ModelMask");

				return mModelMask;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("ModelMask");

				if (!ReferenceEquals(value, mModelMask))
				{
					mModelMask = value;
					base.OnChanged(SfModelMask);
				}
			}
		}

		/// <summary>
		/// Same reference-based storage and change test as ModelMask.
		/// </summary>
		public CogImage8Grey InputImageMask
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("InputImageMask");

				return mInputImageMask;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("InputImageMask");

				if (!ReferenceEquals(value, mInputImageMask))
				{
					mInputImageMask = value;
					base.OnChanged(SfInputImageMask);
				}
			}
		}

		/// <summary>
		/// Any int is accepted, including negative offsets.
		/// </summary>
		public int InputImageMaskOffsetX
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("InputImageMaskOffsetX");

				return mInputImageMaskOffsetX;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("InputImageMaskOffsetX");

				if (value != mInputImageMaskOffsetX)
				{
					mInputImageMaskOffsetX = value;
					base.OnChanged(SfInputImageMaskOffsetX);
				}
			}
		}
	
		public int InputImageMaskOffsetY
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("InputImageMaskOffsetY");

				return mInputImageMaskOffsetY;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("InputImageMaskOffsetY");

				if (value != mInputImageMaskOffsetY)
				{
					mInputImageMaskOffsetY = value;
					base.OnChanged(SfInputImageMaskOffsetY);
				}
			}
		}

		/// <summary>
		/// Stored by reference as given, null included; the event fires only when a different
		/// object is assigned.
		/// </summary>
		public CogPMAlignRunParams PMAlignRunParams
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("PMAlignRunParams");

				return mPMAlignRunParams;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("PMAlignRunParams");

				if (!ReferenceEquals(value, mPMAlignRunParams))
				{
					mPMAlignRunParams = value;
					base.OnChanged(SfPMAlignRunParams);
				}
			}
		}

		public CogCNLSearchRunParams CNLSearchRunParams
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("CNLSearchRunParams");

				return mCNLSearchRunParams;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("CNLSearchRunParams");

				if (!ReferenceEquals(value, mCNLSearchRunParams))
				{
					mCNLSearchRunParams = value;
					base.OnChanged(SfCNLSearchRunParams);
				}
			}
		}

		public int QueryPointCount
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("QueryPointCount");

				return mQueryPoints.Count;
			}
		}

		/// <summary>
		/// Appends to the end, so the new point's index is the previous count; an event is raised
		/// on every add, even for a duplicate point.
		/// </summary>
		public void QueryPointAdd(double newX, double newY)
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointAdd");

			CogAutoSelectQueryPoint dQueryPoint = new CogAutoSelectQueryPoint(newX, newY);
			mQueryPoints.Add(dQueryPoint);
			base.OnChanged(SfQueryPointCount);
		}

		/// <summary>
		/// Valid indexes run from 0 to Count - 1, and later points shift down by one. For example,
		/// with 3 points an index of 3 throws with a range of 0 to 2; on an empty list every index
		/// throws with a range of 0 to -1.
		/// </summary>
		public void QueryPointRemoveAt(int index)
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointRemoveAt");

			int dMax = mQueryPoints.Count;
			if ((index >= 0) && (index < dMax))
			{
				mQueryPoints.RemoveAt(index);
				base.OnChanged(SfQueryPointCount);
			}
			else
			{
                throw new ArgumentOutOfRangeException("index", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "index", 0, dMax - 1));
			}
		}

		/// <summary>
		/// Uses the same index rule as QueryPointRemoveAt and reads the point without changing
		/// anything.
		/// </summary>
		public double QueryPointGetX(int index)
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointGetX");

			int dMax = mQueryPoints.Count;
			if ((index >= 0) && (index < dMax))
			{
				return ((CogAutoSelectQueryPoint)mQueryPoints[index]).GetX();
			}
			else
			{
                throw new ArgumentOutOfRangeException("index", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "index", 0, dMax - 1));
			}
		}

		public double QueryPointGetY(int index)
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointGetY");

			int dMax = mQueryPoints.Count;
			if ((index >= 0) && (index < dMax))
			{
				return ((CogAutoSelectQueryPoint)mQueryPoints[index]).GetY();
			}
			else
			{
                throw new ArgumentOutOfRangeException("index", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "index", 0, dMax - 1));
			}
		}
	
		/// <summary>
		/// SetX reports whether the stored value actually changed, so writing the current value
		/// raises no event.
		/// </summary>
		public void QueryPointSetX(int index, double newValue)
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointSetX");

			int dMax = mQueryPoints.Count;
			if ((index >= 0) && (index < dMax))
			{
				bool dChanged = ((CogAutoSelectQueryPoint)mQueryPoints[index]).SetX(newValue);
				if (dChanged)
				{
					base.OnChanged(SfQueryPointGetX);
				}
			}
			else
			{
                throw new ArgumentOutOfRangeException("index", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "index", 0, dMax - 1));
			}
		}

		/// <summary>
		/// Mirrors QueryPointSetX for the Y coordinate, raising SfQueryPointGetY only when the
		/// value changes.
		/// </summary>
		public void QueryPointSetY(int index, double newValue)
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointSetY");

			int dMax = mQueryPoints.Count;
			if ((index >= 0) && (index < dMax))
			{
				bool dChanged = ((CogAutoSelectQueryPoint)mQueryPoints[index]).SetY(newValue);
				if (dChanged)
				{
					base.OnChanged(SfQueryPointGetY);
				}
			}
			else
			{
                throw new ArgumentOutOfRangeException("index", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), "index", 0, dMax - 1));
			}
		}

		/// <summary>
		/// Clearing an already empty list raises no event.
		/// </summary>
		public void QueryPointClear()
		{
			if (mIsDisposed)
				throw new ObjectDisposedException("QueryPointClear");

			if (mQueryPoints.Count > 0)
			{
				mQueryPoints.Clear();
				base.OnChanged(SfQueryPointCount);
			}
		}

		/// <summary>
		/// Converts the public combine method to the cc-level one; unlike the other mappers below,
		/// an unknown value throws ArgumentException in every build.
		/// </summary>
		private ccAutoSelectDefs.ScoreCombineMethod MapScoreCombineMethod(CogAutoSelectScoringCombineMethodConstants eVPro)
		{
			switch (eVPro)
			{
				case CogAutoSelectScoringCombineMethodConstants.GeometricMean:
					return ccAutoSelectDefs.ScoreCombineMethod.GeometricMean;
				case CogAutoSelectScoringCombineMethodConstants.ArithmeticMean:
					return ccAutoSelectDefs.ScoreCombineMethod.ArithmeticMean;
				default:
                    throw new ArgumentException("ScoringCombineMethod", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "ScoringCombineMethod"));
			}
		}

		/// <summary>
		/// Maps the four flex refinement values one to one; any other value fails the Debug.Assert
		/// in debug builds, while release builds silently return the enum's default value.
		/// </summary>
		private cc_PMDefs.Refinement MapFlexRefinement(CogPMAlignFlexRefinementConstants vproFlexRefinement)
		{
			switch (vproFlexRefinement)
			{
				case CogPMAlignFlexRefinementConstants.Polish:
					return cc_PMDefs.Refinement.Polish;
				case CogPMAlignFlexRefinementConstants.Affine:
					return cc_PMDefs.Refinement.Affine;
				case CogPMAlignFlexRefinementConstants.Deformable:
					return cc_PMDefs.Refinement.Deformable;
				case CogPMAlignFlexRefinementConstants.Elastic:
					return cc_PMDefs.Refinement.Elastic;
				default:
					Debug.Assert (false, "PopulatePMAlignRunParams: unrecognized flex refinement.");
					return default(cc_PMDefs.Refinement);
			}
		}

		/// <summary>
		/// Maps PatQuick, PatMax and PatMaxHighSensitivity one to one, with the same
		/// assert-then-default fallback.
		/// </summary>
		private cc_PMDefs.Algorithm MapPMAlignAlgorithm(CogPMAlignRunAlgorithmConstants vproRunAlgorithm)
		{
			switch (vproRunAlgorithm)
			{
				case CogPMAlignRunAlgorithmConstants.PatQuick:
					return cc_PMDefs.Algorithm.PatQuick;
				case CogPMAlignRunAlgorithmConstants.PatMax:
					return cc_PMDefs.Algorithm.PatMax;
				case CogPMAlignRunAlgorithmConstants.PatMaxHighSensitivity:
					return cc_PMDefs.Algorithm.PatMaxHighSensitivity;
				default:
					Debug.Assert (false, "PopulatePMAlignRunParams: unexpected run algorithm.");
					return default(cc_PMDefs.Algorithm);
			}
		}

		/// <summary>
		/// Maps the three accuracy levels one to one, with the same assert-then-default fallback.
		/// </summary>
		private ccCnlSearchDefs.Accuracy MapAccuracy(CogCNLSearchAccuracyConstants vproAccuracy)
		{
			switch (vproAccuracy)
			{
				case CogCNLSearchAccuracyConstants.Normal:
					return ccCnlSearchDefs.Accuracy.Normal;
				case CogCNLSearchAccuracyConstants.High:
					return ccCnlSearchDefs.Accuracy.High;
				case CogCNLSearchAccuracyConstants.Highest:
					return ccCnlSearchDefs.Accuracy.Highest;
				default:
					Debug.Assert (false, "PopulateCNLSearchRunParams: unrecognized accuracy.");
					return default(ccCnlSearchDefs.Accuracy);
			}
		}

		/// <summary>
		/// Shape maps to ShapeIgnorePolarity when bIgnorePolarity is true and to Shape otherwise;
		/// the flag has no effect on FeatureLimited or Texture.
		/// </summary>
		private ccCnlSearchDefs.Algorithm MapCNLSearchAlgorithm(CogCNLSearchAlgorithmConstants vproAlgorithm, bool bIgnorePolarity)
		{
			switch (vproAlgorithm)
			{
				case CogCNLSearchAlgorithmConstants.FeatureLimited:
					return ccCnlSearchDefs.Algorithm.FeatureLimited;
				case CogCNLSearchAlgorithmConstants.Shape:
					return (bIgnorePolarity ? ccCnlSearchDefs.Algorithm.ShapeIgnorePolarity : ccCnlSearchDefs.Algorithm.Shape);
				case CogCNLSearchAlgorithmConstants.Texture:
					return ccCnlSearchDefs.Algorithm.Texture;
				default:
					Debug.Assert (false, "PopulateCNLSearchRunParams: unrecognized algorithm.");
					return default(ccCnlSearchDefs.Algorithm);
			}
		}

		/// <summary>
		/// Compares exact runtime types, so only these four space-tree exception classes match and
		/// subclasses of them do not.
		/// </summary>
		private bool IsSpaceTreeException(CogException anException)
		{
			bool r_re = false;
			Type e_Type = anException.GetType();

			if (e_Type == typeof(CogSpaceTreeNameNotInTreeException))
				r_re = true;
			else
          	if (e_Type == typeof(CogSpaceTreeNameNotUniqueException))
				r_re = true;
			else
          	if (e_Type == typeof(CogSpaceTreeInvalidNameSyntaxException))
				r_re = true;
			else
          	if (e_Type == typeof(CogSpaceTreeDuplicateChildNameException))
				r_re = true;

			return r_re;
		}

		/// <summary>
		/// Asks the image for the transform from fromSpace to toSpace; a space-tree failure is
		/// sorted into a clearer exception, while other CogExceptions are rethrown.
		/// </summary>
		private ICogTransform2D GetTransform(ICogImage image, string toSpace, string fromSpace)
		{
			CogException dFailException = null;

			// A null image is rejected before any lookup takes place.
			if (image == null)
			{
				throw new ArgumentNullException("image", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1), "image"));
			}

			ICogTransform2D r_Transform = null;

			try
			{
				r_Transform = image.GetTransform(toSpace, fromSpace);
			}
			catch (CogException e)
			{
				dFailException = e;

				if (IsSpaceTreeException(dFailException))
				{
					try
					{
						// Retries with the fixed "#" from "." pair; this result is never returned
						// and only serves to decide which failure to report.
						r_Transform = image.GetTransform("#", ".");
					}
					catch (CogException e2)
					{
						if (IsSpaceTreeException(e2))
						{							
							// If even the fixed pair fails on a space-tree error, the image's own
							// selected space name is at fault, so that error is wrapped as a bad
							// selected space name.
							throw new CogImageBadSelectedSpaceNameException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogImageBadSelectedSpaceNameException"), e2);
						}
					
						// A non-space-tree failure of the retry rethrows the first failure rather
						// than the second.
						throw dFailException;
					}

					// The retry succeeded, so the image's spaces resolve and the requested names
					// are blamed, which is reported as an invalid region wrapping the first
					// failure.
					throw new CogOperatorInvalidRegionException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogOperatorInvalidRegionException"), dFailException);
				}
		
				// Any CogException that is not a space-tree error propagates unchanged with its
				// stack trace intact.
				throw;
			}
			return r_Transform;
		}

		/// <summary>
		/// Maps roi into the image's "#" space and returns its enclosing rectangle; the mapped
		/// shape is also passed back through mappedShape for the caller to use.
		/// </summary>
		private CogRectangle GetEnclosingRectangle(ICogRegion roi, CogImage8Grey image, ref ICogShape mappedShape)
		{
			if (roi == null)
			{
				throw new ArgumentNullException("roi", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1), "roi"));
			}

			if (image == null)
			{
				throw new ArgumentNullException("image", String.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1), "image"));
			}

			// roi must also implement ICogShape; if it does not, the as cast yields null and this
			// line throws NullReferenceException.
			string roiSpace = (roi as ICogShape).SelectedSpaceName;
			ICogTransform2D trans = GetTransform(image, "#", roiSpace);

			// GeometryOnly copies only the shape's geometry into the new space.
			ICogShape dMappedShape = (roi as ICogShape).Map(trans, CogCopyShapeConstants.GeometryOnly);
			mappedShape = dMappedShape;
			//mask is allocated from image space
			mappedShape.SelectedSpaceName = "#";

			CogRectangle maskEnclosingRect = mappedShape.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
			// The rectangle is tagged with "#" too, so its coordinates and space name agree with
			// the mapped shape.
			maskEnclosingRect.SelectedSpaceName = "#";

			return maskEnclosingRect;
		}

		/// <summary>
		/// Only a true argument releases anything; with false the method does nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				privateDispose();
			}
		}

		/// <summary>
		/// Sealed so derived classes extend cleanup through Dispose(bool) instead; SuppressFinalize
		/// stops any finalizer from running after explicit disposal.
		/// </summary>
		public override sealed void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// One stored (X, Y) pair; the setters report whether the value changed so the outer class
		/// raises an event only on a real change.
		/// </summary>
		[Serializable()]
		private class CogAutoSelectQueryPoint
		{
#pragma warning disable 169
			[NonSerialized] private bool mIsDisposed = false;
#pragma warning restore 169
			private double mX;
			private double mY;

			/// <summary>
			/// Private parameterless constructor; it leaves both coordinates at 0.
			/// </summary>
			private CogAutoSelectQueryPoint()
			{
			}

			/// <summary>
			/// Copies both coordinates from Other; a null Other throws ArgumentNullException.
			/// </summary>
			public CogAutoSelectQueryPoint(CogAutoSelectQueryPoint Other)
			{
				// Won't compile if Other is the wrong type.
				// Will cause exceptions if Other isn't set, or is null.

				if (Other == null)
				{
					throw new ArgumentNullException("Other");
				}
					mIsDisposed = false;

				mX = Other.mX;

				mY = Other.mY;
			}

			public CogAutoSelectQueryPoint(double dX, double dY)
			{
				mIsDisposed = false;
				mX = dX;

				mY = dY;
			}

			public double GetX()
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("GetX");

				return mX;
			}

			/// <summary>
			/// Returns false when newVal equals the stored value and true after storing a different
			/// one; since NaN never equals NaN, writing NaN always returns true.
			/// </summary>
			public bool SetX(double newVal)
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("SetX");

				if (newVal == mX)
				{
					return false;
				}
				else
				{
					mX = newVal;
					return true;
				}
			}

			public double GetY()
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("GetY");

				return mY;
			}

			/// <summary>
			/// Same change test as SetX, applied to Y.
			/// </summary>
			public bool SetY(double newVal)
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("SetY");

				if (newVal == mY)
				{
					return false;
				}
				else
				{
					mY = newVal;
					return true;
				}
			}
		}
	}
}
