using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Red tool view.
	/// </summary>
	/// <remarks>
	/// All of the property accessors return a non-null result, even if the view is an error view.
	/// Check the <see cref="CogDLRuntimeViewBase.Failed"/> property to determine whether this view is an error view.
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeViewRed : CogDLRuntimeViewBase, ICloneable
	{
		#region Private data members
		private bool mALEncoded;
		private double mFilteredScore;
		private CogDLRuntimeRedModeConstants mMode;
		private CogDLRuntimeRegionCollection mRegions;
		private double mScore;
		private CogDLRuntimeMapCollection mScoreMaps;
		private CogDLRuntimeClassScores mScores;
		private CogDLRuntimeInterval mThreshold;
		private double mUncertainty;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewRed"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeViewRed(CogDLRuntimeViewRed other) : base(other) 
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			// Value fields are copied as they are, while every reference field is rebuilt, so the
			// clone shares no mutable state with the source.
			mALEncoded = other.mALEncoded;
			mFilteredScore = other.mFilteredScore;
			mMode = other.mMode;
			// The nested copy constructors throw on null, so a source built by the parameterless
			// constructor, whose references are still null, cannot be copied.
			mRegions = new CogDLRuntimeRegionCollection(other.mRegions);
			mScore = other.mScore;
			mScoreMaps = new CogDLRuntimeMapCollection(other.mScoreMaps);
			mScores = new CogDLRuntimeClassScores(other.mScores);
			mThreshold = new CogDLRuntimeInterval(other.mThreshold);
			mUncertainty = other.mUncertainty;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewRed"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeViewRed(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a copy of this <see cref="CogDLRuntimeViewRed"/> instance
		/// </summary>
		public object Clone() { return new CogDLRuntimeViewRed(this); }
		#endregion

        #region Public Properties
        /// <summary>
        /// The ALEncoded.
        /// </summary>
        public bool ALEncoded { get { return mALEncoded; } }

        /// <summary>
        /// The FilteredScore.
        /// </summary>
        public double FilteredScore { get { return mFilteredScore; } }

        /// <summary>
        /// The Mode.
        /// </summary>
        public CogDLRuntimeRedModeConstants Mode { get { return mMode; } }

        /// <summary>
        /// The Regions.
        /// </summary>
        public CogDLRuntimeRegionCollection Regions { get { return mRegions; } }

        /// <summary>
        /// The Score.
        /// </summary>
        public double Score { get { return mScore; } }

        /// <summary>
        /// The ScoreMaps.
        /// </summary>
        public CogDLRuntimeMapCollection ScoreMaps { get { return mScoreMaps; } }

        /// <summary>
        /// The Scores.
        /// </summary>
        public CogDLRuntimeClassScores Scores { get { return mScores; } }

        /// <summary>
        /// The Threshold.
        /// </summary>
        public CogDLRuntimeInterval Threshold { get { return mThreshold; } }

        /// <summary>
        /// The Uncertainty.
        /// </summary>
        public double Uncertainty { get { return mUncertainty; } }
        #endregion

        #region Internal members
		//Constructor for this object and for views internal to the package that are
		//derived from this view
		internal CogDLRuntimeViewRed(IRedView vrv) : base(vrv) 
		{
			// Runtime values are copied in at construction, so this view does not change if the
			// runtime object changes later.
			mALEncoded = vrv.ALEncoded;
			mFilteredScore = vrv.FilteredScore;
			mMode = (CogDLRuntimeRedModeConstants)vrv.Mode;
			// The wrapper collections are created here even when empty, which keeps the accessors
			// from returning null.
			mRegions = new CogDLRuntimeRegionCollection(vrv.Regions);
			mScore = vrv.Score;
			mScoreMaps = new CogDLRuntimeMapCollection(vrv.ScoreMaps);
			mScores = new CogDLRuntimeClassScores(vrv.Scores);
			mThreshold = new CogDLRuntimeInterval(vrv.Threshold);
			mUncertainty = vrv.Uncertainty;
		}

		//Constructor for internal use by views that need to set the read-only
		//properties for this class at a later time (e.g. after validation).
		//Such views MUST ensure that the settings are made in the constructor.
		//Typically these are the views with "Labeled" in their names.
		internal CogDLRuntimeViewRed() 
		{
			// A derived view that uses this constructor must assign every reference field itself,
			// or Regions, ScoreMaps, Scores and Threshold stay null and copying the view throws.
			mALEncoded = false;
			mFilteredScore = 0;
			mMode = CogDLRuntimeRedModeConstants.Supervised;
			mRegions = null;
			mScore = 0;
			mScoreMaps = null;
			mScores = null;
			mThreshold = null;
			mUncertainty = 0;
		}
		#endregion
	}
}
