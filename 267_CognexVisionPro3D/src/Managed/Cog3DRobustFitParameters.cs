// The managed copy of the robust fit parameters, whose engine wrapper copy (Cog3DRobustFitParameters.cs, a native
// pointer) is kept out: the technique of a robust fit (all points, or adaptive RANSAC) and the settings of RANSAC,
// which the plane estimator (Cog3DRangeImagePlaneEstimator.cs) fits with.
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DRobustFitParameters : CogSerializableChangedEventBase
	{
		public const long SfRobustFitTechnique = 1L;
		public const long SfDistanceThreshold = 2L;
		public const long SfAssurance = 4L;
		public const long SfWorstCaseProportionOutliers = 8L;

		private Cog3DRobustFitTechniqueConstants mRobustFitTechnique = Cog3DRobustFitTechniqueConstants.AllPoints;
		private double mDistanceThreshold = 1.0;
		private double mAssurance = 0.99;
		private double mWorstCaseProportionOutliers = 0.5;

		public Cog3DRobustFitParameters() { }

		public Cog3DRobustFitParameters(Cog3DRobustFitParameters other)
		{
			if (other == null) throw new ArgumentNullException("other");
			mRobustFitTechnique = other.mRobustFitTechnique; mDistanceThreshold = other.mDistanceThreshold;
			mAssurance = other.mAssurance; mWorstCaseProportionOutliers = other.mWorstCaseProportionOutliers;
		}

		protected Cog3DRobustFitParameters(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DRobustFitTechniqueConstants RobustFitTechnique
		{
			get { return mRobustFitTechnique; }
			set { if (value == mRobustFitTechnique) return; mRobustFitTechnique = value; OnChanged(SfRobustFitTechnique); }
		}

		/// <summary>The greatest distance from a RANSAC plane at which a point counts as an inlier.</summary>
		public double DistanceThreshold
		{
			get { return mDistanceThreshold; }
			set { if (value < 0) throw new ArgumentOutOfRangeException("value"); if (value == mDistanceThreshold) return; mDistanceThreshold = value; OnChanged(SfDistanceThreshold); }
		}

		/// <summary>The probability (below 1) that RANSAC draws at least one sample of inliers only.</summary>
		public double Assurance
		{
			get { return mAssurance; }
			set { if (value < 0 || value >= 1) throw new ArgumentOutOfRangeException("value"); if (value == mAssurance) return; mAssurance = value; OnChanged(SfAssurance); }
		}

		/// <summary>The greatest share of outliers expected among the points (0 to below 1).</summary>
		public double WorstCaseProportionOutliers
		{
			get { return mWorstCaseProportionOutliers; }
			set { if (value < 0 || value >= 1) throw new ArgumentOutOfRangeException("value"); if (value == mWorstCaseProportionOutliers) return; mWorstCaseProportionOutliers = value; OnChanged(SfWorstCaseProportionOutliers); }
		}
	}
}
