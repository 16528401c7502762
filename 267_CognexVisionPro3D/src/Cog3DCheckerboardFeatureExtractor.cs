/*
 * Configures a checkerboard feature extractor: grid pitch, label mode, algorithm, and a timeout
 * value with its enable flag. Each validating setter rejects out-of-range values with
 * ArgumentException. The extractor reports itself thread safe, so the base class's grid Execute
 * may run it on several workers at once.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{

	[Serializable]
	public partial class Cog3DCheckerboardFeatureExtractor : Cog3DCalibrationFeatureExtractorBase
	{
		private Cog3DVect2 mPhysGridPitch;

		private Cog3DCheckerboardFeatureExtractorLabelModeConstants mLabelMode;

		private Cog3DCheckerboardFeatureExtractorAlgorithmConstants mAlgorithm;

		private double mDataMatrixTimeout;

		private bool mDataMatrixTimeoutEnabled;

		/// <summary>
		/// For each name where Module1.dqa(info, name) returns false, the field gets the public
		/// constructor's default; the pitch has no such fallback.
		/// </summary>
		protected Cog3DCheckerboardFeatureExtractor(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			if (!Module1.dqa(info, "mLabelMode"))
			{
				this.mLabelMode = Cog3DCheckerboardFeatureExtractorLabelModeConstants.UseFiducial;
			}
			if (!Module1.dqa(info, "mAlgorithm"))
			{
				this.mAlgorithm = Cog3DCheckerboardFeatureExtractorAlgorithmConstants.Exhaustive;
			}
			if (!Module1.dqa(info, "mDataMatrixTimeout"))
			{
				this.mDataMatrixTimeout = 30000.0;
			}
			if (!Module1.dqa(info, "mDataMatrixTimeoutEnabled"))
			{
				this.mDataMatrixTimeoutEnabled = false;
			}
		}

		/// <summary>
		/// The pitch is stored without the setter's check for negative components.
		/// </summary>
		public Cog3DCheckerboardFeatureExtractor(Cog3DVect2 initialGridPitch)
		{
			this.mPhysGridPitch = initialGridPitch;
			this.mLabelMode = Cog3DCheckerboardFeatureExtractorLabelModeConstants.UseFiducial;
			this.mAlgorithm = Cog3DCheckerboardFeatureExtractorAlgorithmConstants.Exhaustive;
			this.mDataMatrixTimeout = 30000.0;
			this.mDataMatrixTimeoutEnabled = false;
		}

		public Cog3DVect2 PhysGridPitch
		{
			get
			{
				return this.mPhysGridPitch;
			}
			set
			{
				// Zero components are accepted; only a negative X or Y is rejected.
				if (!(value.X < 0.0) && !(value.Y < 0.0))
				{
					this.mPhysGridPitch = value;
					return;
				}
				throw new ArgumentException("PhysGridPitch");
			}
		}

		public Cog3DCheckerboardFeatureExtractorLabelModeConstants LabelMode
		{
			get
			{
				return this.mLabelMode;
			}
			set
			{
				// Accepts UseFiducial through DataMatrix inclusive, by numeric enum order.
				if (value < Cog3DCheckerboardFeatureExtractorLabelModeConstants.UseFiducial || Cog3DCheckerboardFeatureExtractorLabelModeConstants.DataMatrix < value)
				{
					throw new ArgumentException("LabelMode");
				}
				this.mLabelMode = value;
			}
		}

		public Cog3DCheckerboardFeatureExtractorAlgorithmConstants Algorithm
		{
			get
			{
				return this.mAlgorithm;
			}
			set
			{
				// Accepts FineEstimateML through Dynamic inclusive, by numeric enum order.
				if (value < Cog3DCheckerboardFeatureExtractorAlgorithmConstants.FineEstimateML || Cog3DCheckerboardFeatureExtractorAlgorithmConstants.Dynamic < value)
				{
					throw new ArgumentException("Algorithm");
				}
				this.mAlgorithm = value;
			}
		}

		public double DataMatrixTimeout
		{
			get
			{
				return this.mDataMatrixTimeout;
			}
			set
			{
				// Must be strictly positive; zero is rejected as well.
				if (value <= 0.0)
				{
					throw new ArgumentException("DataMatrixTimeout");
				}
				this.mDataMatrixTimeout = value;
			}
		}

		public bool DataMatrixTimeoutEnabled
		{
			get
			{
				return this.mDataMatrixTimeoutEnabled;
			}
			set
			{
				this.mDataMatrixTimeoutEnabled = value;
			}
		}

		/// <summary>
		/// True lets the base grid Execute use several workers when multithreading is enabled, so
		/// the single-image Execute is then called concurrently on this instance.
		/// </summary>
		public override bool IsThreadSafe
		{
			get
			{
				return true;
			}
		}
	}
}
