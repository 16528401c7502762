/*
 * Holds the validated settings and results of a 3D shape aligner, plus a wrapper around a native
 * aligner object. Each value type checks its ranges in its constructors and setters and throws
 * ArgumentException on bad input. Each also offers a copy constructor, a ToString dump and a
 * static RealEqual that compares fields within a tolerance. CogOmniViewAligner owns a native
 * handle, and every member that reads native data goes through GetNORBELOR first. GetNORBELOR
 * refuses a disposed object and a missing handle, so GetTrainParams and ToString work only on a
 * live aligner that holds native data.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro3D;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
namespace Cognex.OmniViewSDK
{
	/// <summary>
	/// Limits on the pose search: a translation range for each axis and an allowed tilt from the Z
	/// axis. The constructors and setters all reject an Empty range, so no stored range is Empty
	/// unless it was set through deserialization.
	/// </summary>
	[Serializable]
	public class CogOmniViewPoseDOFRange : CogSerializableObjectBase
	{
		private Cog3DRange mTranslationXRange;

		private Cog3DRange mTranslationYRange;

		private Cog3DRange mTranslationZRange;

		/// <summary>
		/// The tilt is compared against pi, so a non-empty range must lie within 0 to pi radians.
		/// </summary>
		private Cog3DAngleRange mTiltFromZAxisRange;

		/// <summary>
		/// Used by deserialization; it passes info and ctxt to the base constructor and sets no
		/// field itself.
		/// </summary>
		protected CogOmniViewPoseDOFRange(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Checks all four ranges before storing any of them, so an instance is never left
		/// half-filled by a rejected argument.
		/// </summary>
		public CogOmniViewPoseDOFRange(Cog3DRange translationXRange, Cog3DRange translationYRange, Cog3DRange translationZRange, Cog3DAngleRange tiltFromZAxisRange)
		{
			if (translationXRange.RangeType == Cog3DRangeTypeConstants.Empty)
			{
				throw new ArgumentException("xRange");
			}
			if (translationYRange.RangeType == Cog3DRangeTypeConstants.Empty)
			{
				throw new ArgumentException("yRange");
			}
			if (translationZRange.RangeType == Cog3DRangeTypeConstants.Empty)
			{
				throw new ArgumentException("zRange");
			}
			if (tiltFromZAxisRange.RangeType == Cog3DRangeTypeConstants.Empty)
			{
				throw new ArgumentException("tiltFromTranslationZRange");
			}
			// Only a NonEmpty tilt range has its bounds checked; any other non-Empty range type
			// passes unchecked. For example, Start 0.2 and End 3.5 throws because 3.5 is above pi,
			// while 0.0 to 3.0 is accepted.
			if (tiltFromZAxisRange.RangeType == Cog3DRangeTypeConstants.NonEmpty && (tiltFromZAxisRange.Start < 0.0 || tiltFromZAxisRange.End > 3.1415926535897931))
			{
				throw new ArgumentException("tiltFromTranslationZRange");
			}
			mTranslationXRange = translationXRange;
			mTranslationYRange = translationYRange;
			mTranslationZRange = translationZRange;
			mTiltFromZAxisRange = tiltFromZAxisRange;
		}

		/// <summary>
		/// Copies the four stored range values field by field; a null source throws instead of
		/// yielding defaults.
		/// </summary>
		public CogOmniViewPoseDOFRange(CogOmniViewPoseDOFRange other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			mTranslationXRange = other.mTranslationXRange;
			mTranslationYRange = other.mTranslationYRange;
			mTranslationZRange = other.mTranslationZRange;
			mTiltFromZAxisRange = other.mTiltFromZAxisRange;
		}

		/// <summary>
		/// Defaults leave translation open on every axis and allow no tilt, since the tilt range
		/// runs from 0.0 to 0.0.
		/// </summary>
		public CogOmniViewPoseDOFRange()
		{
			mTranslationXRange = Cog3DRange.CreateFullRange();
			mTranslationYRange = Cog3DRange.CreateFullRange();
			mTranslationZRange = Cog3DRange.CreateFullRange();
			mTiltFromZAxisRange = new Cog3DAngleRange(0.0, 0.0);
		}

		public Cog3DRange TranslationXRange
		{
			get
			{
				return mTranslationXRange;
			}
			set
			{
				if (value.RangeType == Cog3DRangeTypeConstants.Empty)
				{
					throw new ArgumentException("xRange");
				}
				mTranslationXRange = value;
			}
		}

		public Cog3DRange TranslationYRange
		{
			get
			{
				return mTranslationYRange;
			}
			set
			{
				if (value.RangeType == Cog3DRangeTypeConstants.Empty)
				{
					throw new ArgumentException("yRange");
				}
				mTranslationYRange = value;
			}
		}

		public Cog3DRange TranslationZRange
		{
			get
			{
				return mTranslationZRange;
			}
			set
			{
				if (value.RangeType == Cog3DRangeTypeConstants.Empty)
				{
					throw new ArgumentException("zRange");
				}
				mTranslationZRange = value;
			}
		}

		public Cog3DAngleRange TiltFromZAxisRange
		{
			get
			{
				return mTiltFromZAxisRange;
			}
			// Same rules as the constructor, so a rejected value leaves the previous tilt range in
			// place.
			set
			{
				if (value.RangeType == Cog3DRangeTypeConstants.Empty)
				{
					throw new ArgumentException("tiltFromZRange");
				}
				if (value.RangeType == Cog3DRangeTypeConstants.NonEmpty && (value.Start < 0.0 || value.End > 3.1415926535897931))
				{
					throw new ArgumentException("tiltFromZRange");
				}
				mTiltFromZAxisRange = value;
			}
		}

		/// <summary>
		/// Emits one labelled line per range, each ended by a newline, in X, Y, Z, tilt order.
		/// </summary>
		public override string ToString()
		{
			string text = "";
			text = text + "XRange: " + mTranslationXRange.ToString() + "\n";
			text = text + "YRange: " + mTranslationYRange.ToString() + "\n";
			text = text + "ZRange: " + mTranslationZRange.ToString() + "\n";
			return text + "TiltFromTranslationZRange: " + mTiltFromZAxisRange.ToString() + "\n";
		}

		/// <summary>
		/// Two nulls compare equal and one null against an object compares unequal. Otherwise every
		/// range must match within epsilon, checked in X, Y, Z, tilt order, and the first mismatch
		/// returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewPoseDOFRange a, CogOmniViewPoseDOFRange b, double epsilon)
		{
			if (a == null)
			{
				return b == null;
			}
			if (b != null)
			{
				if (!Cog3DRange.RealEqual(a.mTranslationXRange, b.mTranslationXRange, epsilon))
				{
					return false;
				}
				if (!Cog3DRange.RealEqual(a.mTranslationYRange, b.mTranslationYRange, epsilon))
				{
					return false;
				}
				if (!Cog3DRange.RealEqual(a.mTranslationZRange, b.mTranslationZRange, epsilon))
				{
					return false;
				}
				if (Cog3DAngleRange.RealEqual(a.mTiltFromZAxisRange, b.mTiltFromZAxisRange, epsilon))
				{
					return true;
				}
				return false;
			}
			return false;
		}
	}
	/// <summary>
	/// Run-time settings for the aligner: a score threshold, a fuzzy contrast band and a coarse
	/// confusion factor.
	/// </summary>
	[Serializable]
	public class CogOmniViewAlignerRunParams : CogSerializableObjectBase
	{
		/// <summary>
		/// Checked to lie in 0 to 1 by the constructor and the setter.
		/// </summary>
		private double mAcceptThreshold;

		/// <summary>
		/// When NonEmpty, this band must lie within 0 to 255.
		/// </summary>
		private Cog3DRange mFeatureContrastFuzzyThreshold;

		/// <summary>
		/// Not taken by the two-argument constructor, which always sets it to 0.5; only the setter
		/// or a copy changes it.
		/// </summary>
		private double mConfusionFactorCoarse;

		protected CogOmniViewAlignerRunParams(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Rejects an acceptThreshold outside 0 to 1 and an Empty contrast range. For example, 1.2
		/// throws, and so does a contrast range of 10 to 300, because 300 is above 255.
		/// </summary>
		public CogOmniViewAlignerRunParams(double acceptThreshold, Cog3DRange featureContrastFuzzyThreshold)
		{
			if (acceptThreshold < 0.0 || acceptThreshold > 1.0)
			{
				throw new ArgumentException("acceptThreshold");
			}
			if (featureContrastFuzzyThreshold.RangeType == Cog3DRangeTypeConstants.Empty)
			{
				throw new ArgumentException("featureContrastFuzzyThreshold");
			}
			if (featureContrastFuzzyThreshold.RangeType == Cog3DRangeTypeConstants.NonEmpty && (featureContrastFuzzyThreshold.Start < 0.0 || featureContrastFuzzyThreshold.End > 255.0))
			{
				throw new ArgumentException("featureContrastFuzzyThreshold");
			}
			mAcceptThreshold = acceptThreshold;
			mFeatureContrastFuzzyThreshold = featureContrastFuzzyThreshold;
			mConfusionFactorCoarse = 0.5;
		}

		public CogOmniViewAlignerRunParams(CogOmniViewAlignerRunParams other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			mAcceptThreshold = other.mAcceptThreshold;
			mFeatureContrastFuzzyThreshold = other.mFeatureContrastFuzzyThreshold;
			mConfusionFactorCoarse = other.mConfusionFactorCoarse;
		}

		/// <summary>
		/// Defaults: threshold 0.5, contrast band 10 to 15, confusion factor 0.5; all of them pass
		/// the setters' own checks.
		/// </summary>
		public CogOmniViewAlignerRunParams()
		{
			mAcceptThreshold = 0.5;
			mFeatureContrastFuzzyThreshold = new Cog3DRange(10.0, 15.0);
			mConfusionFactorCoarse = 0.5;
		}

		/// <summary>
		/// Reads the three values from a native run-params pointer without any of the range checks
		/// the public constructors apply.
		/// </summary>
		internal unsafe CogOmniViewAlignerRunParams(ccOmniViewAlignRunParams* norbelorObj)
		{
			mAcceptThreshold = Module1.GetAcceptThreshold(norbelorObj);
			mFeatureContrastFuzzyThreshold = new Cog3DRange(*Module1.GetFeatureContrastFuzzyThreshold(norbelorObj));
			mConfusionFactorCoarse = Module1.GetConfusionFactorCoarse(norbelorObj);
		}

		public double AcceptThreshold
		{
			get
			{
				return mAcceptThreshold;
			}
			set
			{
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentException("acceptThreshold");
				}
				mAcceptThreshold = value;
			}
		}

		public Cog3DRange FeatureContrastFuzzyThreshold
		{
			get
			{
				return mFeatureContrastFuzzyThreshold;
			}
			set
			{
				if (value.RangeType == Cog3DRangeTypeConstants.Empty)
				{
					throw new ArgumentException("featureContrastFuzzyThreshold");
				}
				if (value.RangeType == Cog3DRangeTypeConstants.NonEmpty && (value.Start < 0.0 || value.End > 255.0))
				{
					throw new ArgumentException("featureContrastFuzzyThreshold");
				}
				mFeatureContrastFuzzyThreshold = value;
			}
		}

		/// <summary>
		/// The same 0 to 1 rule as AcceptThreshold; for example, 1.5 throws and leaves the old
		/// value.
		/// </summary>
		public double ConfusionFactorCoarse
		{
			get
			{
				return mConfusionFactorCoarse;
			}
			set
			{
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentException("confusionFactorCoarse");
				}
				mConfusionFactorCoarse = value;
			}
		}

		/// <summary>
		/// The last line carries no trailing newline, unlike the lines before it.
		/// </summary>
		public override string ToString()
		{
			string text = "CogOmniViewAlignerRunParams:\n";
			text = text + " AcceptThreshold: " + mAcceptThreshold + "\n";
			text = text + " FeatureContrastFuzzyThreshold: " + mFeatureContrastFuzzyThreshold.ToString() + "\n";
			return text + " ConfusionFactorCoarse: " + mConfusionFactorCoarse;
		}

		/// <summary>
		/// Nulls are handled as in the pose-range comparison. Scalars match when their difference
		/// is at most epsilon, so with epsilon 0.01, thresholds 0.50 and 0.505 are equal while 0.50
		/// and 0.52 are not.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewAlignerRunParams a, CogOmniViewAlignerRunParams b, double epsilon)
		{
			if (a == null)
			{
				return b == null;
			}
			if (b != null)
			{
				if (Math.Abs(a.mAcceptThreshold - b.mAcceptThreshold) > epsilon)
				{
					return false;
				}
				if (!Cog3DRange.RealEqual(a.mFeatureContrastFuzzyThreshold, b.mFeatureContrastFuzzyThreshold, epsilon))
				{
					return false;
				}
				if (Math.Abs(a.mConfusionFactorCoarse - b.mConfusionFactorCoarse) > epsilon)
				{
					return false;
				}
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Training settings: grain limits and factors with auto-select switches, a nominal pose, pose
	/// search limits and a list of excluded regions.
	/// </summary>
	[Serializable]
	public class CogOmniViewAlignerTrainParams : CogSerializableObjectBase
	{
		private bool mIsAutoSelectingGrainLimits;

		private bool mIsAutoSelectingGrainFactors;

		private double mGrainLimitCoarse;

		private double mGrainLimitFine;

		private double mGrainFactorCoarse;

		private double mGrainFactorFine;

		/// <summary>
		/// The nominal pose; the setter rejects null, so only deserialization could leave it unset.
		/// </summary>
		private Cog3DTransformRigid mNominalPhys3DFromShape3D;

		private CogOmniViewPoseDOFRange mPoseDOFRange;

		/// <summary>
		/// Each entry added through the setter must be a non-Empty range; the default constructor
		/// starts the list empty.
		/// </summary>
		private List<Cog3DRange> mShapeDontCareRegions;

		protected CogOmniViewAlignerTrainParams(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Builds a new transform, a new pose-range object and a new list, so replacing or editing
		/// these on the copy does not reach the source, and the reverse. A null source throws.
		/// </summary>
		public CogOmniViewAlignerTrainParams(CogOmniViewAlignerTrainParams other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			mIsAutoSelectingGrainLimits = other.mIsAutoSelectingGrainLimits;
			mIsAutoSelectingGrainFactors = other.mIsAutoSelectingGrainFactors;
			mGrainLimitCoarse = other.mGrainLimitCoarse;
			mGrainLimitFine = other.mGrainLimitFine;
			mGrainFactorCoarse = other.mGrainFactorCoarse;
			mGrainFactorFine = other.mGrainFactorFine;
			mNominalPhys3DFromShape3D = new Cog3DTransformRigid(other.mNominalPhys3DFromShape3D);
			mPoseDOFRange = new CogOmniViewPoseDOFRange(other.mPoseDOFRange);
			mShapeDontCareRegions = new List<Cog3DRange>(other.mShapeDontCareRegions);
		}

		/// <summary>
		/// Defaults turn both auto-select switches on, with coarse and fine grain limits of 16 and
		/// 1 and factors of 0.5 and 1, all inside the setters' ranges.
		/// </summary>
		public CogOmniViewAlignerTrainParams()
		{
			mIsAutoSelectingGrainLimits = true;
			mIsAutoSelectingGrainFactors = true;
			mGrainLimitCoarse = 16.0;
			mGrainLimitFine = 1.0;
			mGrainFactorCoarse = 0.5;
			mGrainFactorFine = 1.0;
			mNominalPhys3DFromShape3D = new Cog3DTransformRigid();
			mPoseDOFRange = new CogOmniViewPoseDOFRange();
			mShapeDontCareRegions = new List<Cog3DRange>(0);
		}

		public bool IsAutoSelectingGrainLimits
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIsAutoSelectingGrainLimits;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mIsAutoSelectingGrainLimits = value;
			}
		}

		/// <summary>
		/// Both grain limits accept 1 to 32. Each setter checks only its own value, so a coarse
		/// limit below the fine limit is not rejected.
		/// </summary>
		public double GrainLimitCoarse
		{
			get
			{
				return mGrainLimitCoarse;
			}
			set
			{
				if (value < 1.0 || value > 32.0)
				{
					throw new ArgumentException("grainLimitCoarse");
				}
				mGrainLimitCoarse = value;
			}
		}

		public double GrainLimitFine
		{
			get
			{
				return mGrainLimitFine;
			}
			set
			{
				if (value < 1.0 || value > 32.0)
				{
					throw new ArgumentException("grainLimitFine");
				}
				mGrainLimitFine = value;
			}
		}

		public bool IsAutoSelectingGrainFactors
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIsAutoSelectingGrainFactors;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mIsAutoSelectingGrainFactors = value;
			}
		}

		/// <summary>
		/// Both grain factors accept 0 to 1; for example, 0.75 is stored, while -0.1 throws.
		/// </summary>
		public double GrainFactorCoarse
		{
			get
			{
				return mGrainFactorCoarse;
			}
			set
			{
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentException("grainFactorCoarse");
				}
				mGrainFactorCoarse = value;
			}
		}

		public double GrainFactorFine
		{
			get
			{
				return mGrainFactorFine;
			}
			set
			{
				if (value < 0.0 || value > 1.0)
				{
					throw new ArgumentException("grainFactorFine");
				}
				mGrainFactorFine = value;
			}
		}

		/// <summary>
		/// Null throws here, which keeps ToString and RealEqual from meeting a null transform set
		/// through this property.
		/// </summary>
		public Cog3DTransformRigid NominalPhys3DFromShape3D
		{
			get
			{
				return mNominalPhys3DFromShape3D;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("nominalPhys3DFromShape3D");
				}
				mNominalPhys3DFromShape3D = value;
			}
		}

		public CogOmniViewPoseDOFRange PoseDOFRange
		{
			get
			{
				return mPoseDOFRange;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("poseDOFRange");
				}
				mPoseDOFRange = value;
			}
		}

		/// <summary>
		/// Validates every entry before assigning, so one Empty range anywhere in the list rejects
		/// the whole list and keeps the old one.
		/// </summary>
		public List<Cog3DRange> ShapeDontCareRegions
		{
			get
			{
				return mShapeDontCareRegions;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("shapeDontCareRegions");
				}
				for (int i = 0; i < value.Count; i++)
				{
					Cog3DRange cog3DRange = value[i];
					if (cog3DRange.RangeType == Cog3DRangeTypeConstants.Empty)
					{
						throw new ArgumentException("shapeDontCareRegions");
					}
				}
				mShapeDontCareRegions = value;
			}
		}

		/// <summary>
		/// Regions are joined with ", " using each range's own text, and an empty list prints
		/// nothing after the label.
		/// </summary>
		public override string ToString()
		{
			string text = "CogOmniViewAlignerTrainParams:\n";
			text = text + " IsAutoSelectingGrainLimits: " + mIsAutoSelectingGrainLimits + "\n";
			text = text + " IsAutoSelectingGrainFactors: " + mIsAutoSelectingGrainFactors + "\n";
			text = text + " GrainLimitCoarse: " + mGrainLimitCoarse + "\n";
			text = text + " GrainLimitFine: " + mGrainLimitFine + "\n";
			text = text + " GrainFactorCoarse: " + mGrainFactorCoarse + "\n";
			text = text + " GrainFactorFine: " + mGrainFactorFine + "\n";
			text = text + " NominalPhys3DFromShape3D: " + mNominalPhys3DFromShape3D.ToString() + "\n";
			text = text + " PoseDOFRange: " + mPoseDOFRange.ToString() + "\n";
			return text + " ShapeDontCareRegions: " + string.Join(", ", mShapeDontCareRegions) + "\n";
		}

		/// <summary>
		/// Bool flags must match exactly, while doubles, the transform, the pose range and each
		/// region are compared within epsilon.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewAlignerTrainParams a, CogOmniViewAlignerTrainParams b, double epsilon)
		{
			if (a == null)
			{
				return b == null;
			}
			if (b != null)
			{
				if (a.mIsAutoSelectingGrainLimits != b.mIsAutoSelectingGrainLimits)
				{
					return false;
				}
				if (a.mIsAutoSelectingGrainFactors != b.mIsAutoSelectingGrainFactors)
				{
					return false;
				}
				if (Math.Abs(a.mGrainLimitCoarse - b.mGrainLimitCoarse) > epsilon)
				{
					return false;
				}
				if (Math.Abs(a.mGrainLimitFine - b.mGrainLimitFine) > epsilon)
				{
					return false;
				}
				if (Math.Abs(a.mGrainFactorCoarse - b.mGrainFactorCoarse) > epsilon)
				{
					return false;
				}
				if (Math.Abs(a.mGrainFactorFine - b.mGrainFactorFine) > epsilon)
				{
					return false;
				}
				if (!Cog3DTransformRigid.RealEqual(a.mNominalPhys3DFromShape3D, b.mNominalPhys3DFromShape3D, epsilon))
				{
					return false;
				}
				if (!CogOmniViewPoseDOFRange.RealEqual(a.mPoseDOFRange, b.mPoseDOFRange, epsilon))
				{
					return false;
				}
				// Lists of different length are unequal before any element is looked at.
				if (a.mShapeDontCareRegions.Count != b.mShapeDontCareRegions.Count)
				{
					return false;
				}
				// Regions are paired by index, so the same regions in a different order compare
				// unequal.
				for (int i = 0; i < a.mShapeDontCareRegions.Count; i++)
				{
					Cog3DRange b2 = b.mShapeDontCareRegions[i];
					if (!Cog3DRange.RealEqual(a.mShapeDontCareRegions[i], b2, epsilon))
					{
						return false;
					}
				}
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// Read-only outcome of an alignment: the accept flag, the score and the found pose.
	/// </summary>
	[Serializable]
	public class CogOmniViewAlignerResult : CogSerializableObjectBase
	{
		private bool mIsAccepted;

		private double mScore;

		private Cog3DTransformRigid mPhys3DFromShape3D;

		protected CogOmniViewAlignerResult(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

		/// <summary>
		/// Assigns the source's transform directly instead of constructing a new one, unlike the
		/// train-params copy constructor.
		/// </summary>
		public CogOmniViewAlignerResult(CogOmniViewAlignerResult other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			mIsAccepted = other.mIsAccepted;
			mScore = other.mScore;
			mPhys3DFromShape3D = other.mPhys3DFromShape3D;
		}

		/// <summary>
		/// Internal only: results are created inside this assembly, and the public properties
		/// expose getters only.
		/// </summary>
		internal CogOmniViewAlignerResult([MarshalAs(UnmanagedType.U1)] bool isAccepted, double score, Cog3DTransformRigid phys3DFromShape3D)
		{
			mIsAccepted = isAccepted;
			mScore = score;
			mPhys3DFromShape3D = phys3DFromShape3D;
		}

		public bool IsAccepted
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIsAccepted;
			}
		}

		public double Score
		{
			get
			{
				return mScore;
			}
		}

		public Cog3DTransformRigid Phys3DFromShape3D
		{
			get
			{
				return mPhys3DFromShape3D;
			}
		}

		/// <summary>
		/// The transform line carries no label, so it follows the Score line bare.
		/// </summary>
		public override string ToString()
		{
			string text = "CogOmniViewAlignerResult:\n";
			text = text + "IsAccepted: " + mIsAccepted + "\n";
			text = text + "Score: " + mScore + "\n";
			return text + mPhys3DFromShape3D.ToString() + "\n";
		}

		/// <summary>
		/// Null handling and the epsilon rule for the score match the other RealEqual methods, and
		/// the accept flags must be equal.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool RealEqual(CogOmniViewAlignerResult a, CogOmniViewAlignerResult b, double epsilon)
		{
			if (a == null)
			{
				return b == null;
			}
			if (b != null)
			{
				if (a.mIsAccepted != b.mIsAccepted)
				{
					return false;
				}
				if (Math.Abs(a.mScore - b.mScore) > epsilon)
				{
					return false;
				}
				if (Cog3DTransformRigid.RealEqual(a.mPhys3DFromShape3D, b.mPhys3DFromShape3D, epsilon))
				{
					return true;
				}
				return false;
			}
			return false;
		}
	}
	[Serializable]
	public partial class CogOmniViewAligner : CogSerializableObjectBase, IDisposable
	{
		/// <summary>
		/// Checked before every native access; it is excluded from serialization along with the
		/// handle.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		/// <summary>
		/// Native handle whose inner aligner pointer GetNORBELOR requires to be non-null.
		/// </summary>
		[NonSerialized]
		private unsafe NativeBufferE* mNORBELORAlign;

		/// <summary>
		/// Creates an aligner with no native handle. f1 sets the disposed state directly, so every
		/// call that reaches GetNORBELOR throws.
		/// </summary>
		internal unsafe CogOmniViewAligner([MarshalAs(UnmanagedType.U1)] bool f1)
		{
			mIsDisposed = f1;
			mNORBELORAlign = null;
		}

		/// <summary>
		/// Builds a fresh native handle, then fills it from norbelorAlign only when norbelorAlign holds an
		/// aligner. Each raw allocation is freed in its finally block if the constructor that
		/// follows it throws. An allocation that returns null leaves the next pointer null instead
		/// of throwing.
		/// </summary>
		internal unsafe CogOmniViewAligner(NativeBufferE* norbelorAlign)
		{
			mIsDisposed = false;
			ccOmniViewAlign* val;
			NativeBufferE* val2 = (NativeBufferE*)Module1.@new(24uL);
			bool flag2 = false;
			NativeBufferE* created;
			try
			{
				if (val2 != null)
				{
					val = (ccOmniViewAlign*)Module1.@new(24uL);
					bool flag3 = false;
					ccOmniViewAlign* native;
					try
					{
						if (val != null)
						{
							// flag3 is set only after the construct call returns, so if it throws,
							// the finally block deletes the raw allocation.
							native = Module1.ConstructOmniViewAlign(val);
							flag3 = true;
						}
						else
						{
							native = null;
							flag3 = true;
						}
					}
					finally
					{
						if (!flag3)
						{
							Module1.delete((void*)val);
						}
					}
					// This call is also made when the inner allocation returned null, with native
					// set to null.
					created = Module1.ConstructAlignHandle(val2, native, 1);
					flag2 = true;
				}
				else
				{
					created = null;
					flag2 = true;
				}
			}
			finally
			{
				if (!flag2)
				{
					Module1.delete((void*)val2);
				}
			}
			mNORBELORAlign = created;
			// When the source holds no aligner, the new handle keeps the freshly built native
			// aligner unchanged.
			if (Module1.GetAlignPointer(norbelorAlign) != null)
			{
				Module1.AssignAlignHandle(mNORBELORAlign, norbelorAlign);
			}
		}

		/// <summary>
		/// Three checks run in order: disposed throws ObjectDisposedException, and a null handle or
		/// a handle with no inner aligner throws a plain Exception. For example, an instance built
		/// with f1 false passes the first check but fails the second, because its handle is null.
		/// </summary>
		internal unsafe NativeBufferE* GetNORBELOR()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetNORBELOR");
			}
			NativeBufferE* ptr = mNORBELORAlign;
			if (ptr == null)
			{
				throw new Exception("Internal error");
			}
			if (Module1.GetAlignPointer(ptr) == null)
			{
				throw new Exception("Internal error");
			}
			return mNORBELORAlign;
		}

		/// <summary>
		/// Managed disposal also ends in ReleaseNative, so both Dispose paths release native state
		/// the same way.
		/// </summary>
		private void DisposeManaged()
		{
			ReleaseNative();
		}

		/// <summary>
		/// Converts the native training settings into a new managed object on each call, so changes
		/// to the returned object are not sent back to the native aligner.
		/// </summary>
		public unsafe CogOmniViewAlignerTrainParams GetTrainParams()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetRaw2DFromPhys3Ds");
			}
			NativeBufferE* norbeLor = GetNORBELOR();
			return new CogOmniViewAlignerTrainParams(Module1.GetAlignTrainParams(Module1.GetAlign(norbeLor)));
		}

		/// <summary>
		/// Needs a live aligner, because each getter below goes through the native handle and
		/// throws otherwise.
		/// </summary>
		public override string ToString()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ToString");
			}
			string text = "CogOmniViewAligner:\n";
			Cog3DAlignedBox cog3DAlignedBox;
			// All three values are fetched before any text is built, so a failure in any of them
			// throws before output is assembled.
			CogOmniViewCameraCalibrations raw2DFromPhys3Ds = GetRaw2DFromPhys3Ds();
			CogOmniViewAlignerTrainParams trainParams = GetTrainParams();
			CogOmniViewShape shape = GetShape();
			text = text + " NumOfCameras: " + raw2DFromPhys3Ds.NumOfCameras + "\n";
			// The pixel size is requested with an argument of 0.0, and unlike the other lines this
			// one is not ended with a newline.
			text = text + " Approximated pel size: " + raw2DFromPhys3Ds.ApproximatePixelSize(0.0);
			cog3DAlignedBox = shape.ComputeBoundingBox();
			Cog3DVect3 center = cog3DAlignedBox.Center;
			Cog3DVect3 size = cog3DAlignedBox.Size;
			// Prints the box center first and then its size, each as an X,Y,Z triple.
			text = text + " Shape bounding box: (" + center.X + "," + center.Y + "," + center.Z + ") (" + size.X + "," + size.Y + "," + size.Z + ")\n";
			return text + trainParams.ToString();
		}

		/// <summary>
		/// f1 picks the path: true runs DisposeManaged and false calls ReleaseNative directly, and
		/// both reach ReleaseNative.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool f1)
		{
			if (!f1)
			{
				ReleaseNative();
			}
			else
			{
				DisposeManaged();
			}
		}

		/// <summary>
		/// GC.SuppressFinalize runs only after Dispose(true) returns, so if the release throws, the
		/// finalizer stays registered.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
