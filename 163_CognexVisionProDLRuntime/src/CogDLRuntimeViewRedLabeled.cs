using System;
using System.Runtime.Serialization;
using System.Xml;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Labeled Red tool view.
	/// </summary>
	/// <remarks>
	/// All of the property accessors return a non-null result, even if the view is an error view.
	/// Check the <see cref="CogDLRuntimeViewBase.Failed"/> property to determine whether this view is an error view.
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeViewRedLabeled : CogDLRuntimeViewRed, ICogDLRuntimeLabeledView, ICloneable
	{
		#region Private data members
		private bool mLabelChecking;
		private bool mManual;
		private bool mTrain;
		private bool mValidation;
		private CogDLRuntimeClassScores mBackground;
		private CogDLRuntimeLabelCheckResultCollection mLabelCheckResults;
		private CogDLRuntimeRegionCollection mLabeledRegions;
		private double mLabelQuality;
		private XmlElement mMetrics;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewRedLabeled"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeViewRedLabeled(CogDLRuntimeViewRedLabeled other) : base(other) 
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			// The base copy constructor has already copied the red-view fields, so only the
			// labeled fields are handled here.
			mLabelChecking = other.mLabelChecking;
			mManual = other.mManual;
			mTrain = other.mTrain;
			mValidation = other.mValidation;
			mBackground = new CogDLRuntimeClassScores(other.mBackground);
			mLabelCheckResults = new CogDLRuntimeLabelCheckResultCollection(other.mLabelCheckResults);
			mLabeledRegions = new CogDLRuntimeRegionCollection(other.mLabeledRegions);
			mLabelQuality = other.mLabelQuality;
			// A deep clone of the XML node keeps the copy's metrics tree apart from the source
			// document; a null Metrics stays null.
			mMetrics = other.mMetrics == null ? null : other.mMetrics.CloneNode(true) as XmlElement;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewRedLabeled"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeViewRedLabeled(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a copy of this <see cref="CogDLRuntimeViewRedLabeled"/> instance
		/// </summary>
		public object Clone() { return new CogDLRuntimeViewRedLabeled(this); }
		#endregion

        #region Public Properties
        /// <summary>
        /// The LabelChecking.
        /// </summary>
        public bool LabelChecking { get { return mLabelChecking; } }

        /// <summary>
        /// The Manual.
        /// </summary>
        public bool Manual { get { return mManual; } }

        /// <summary>
        /// The Train.
        /// </summary>
        public bool Train { get { return mTrain; } }

        /// <summary>
        /// The Validation.
        /// </summary>
        public bool Validation { get { return mValidation; } }

        /// <summary>
        /// The Background.
        /// </summary>
        public CogDLRuntimeClassScores Background { get { return mBackground; } }

        /// <summary>
        /// The LabelCheckResults.
        /// </summary>
        public CogDLRuntimeLabelCheckResultCollection LabelCheckResults { get { return mLabelCheckResults; } }

        /// <summary>
        /// The LabeledRegions.
        /// </summary>
        public CogDLRuntimeRegionCollection LabeledRegions { get { return mLabeledRegions; } }

        /// <summary>
        /// The LabelQuality.
        /// </summary>
        public double LabelQuality { get { return mLabelQuality; } }

        /// <summary>
        /// The Metrics.
        /// </summary>
        public XmlElement Metrics { get { return mMetrics; } }
        #endregion

        #region Internal members
        internal CogDLRuntimeViewRedLabeled(IRedLabeledView vrlv) : base(vrlv) 
		{
            // The labeled flags are read through the ILabeledView interface.
            ILabeledView ilv = vrlv;
            mLabelChecking = ilv.LabelChecking;
            mManual = ilv.Manual;
			mTrain = ilv.Train;
			mValidation = ilv.Validation;
			// Each wrapper collection is built fresh from the runtime data, so later runtime
			// changes do not reach this view.
			mBackground = new CogDLRuntimeClassScores(vrlv.Background);
			mLabelCheckResults = new CogDLRuntimeLabelCheckResultCollection(vrlv.LabelCheckResults);
			mLabeledRegions = new CogDLRuntimeRegionCollection(vrlv.LabeledRegions);
			mLabelQuality = vrlv.LabelQuality;
			// Cloning the metrics node detaches it from the runtime's XML, so editing it cannot
			// change runtime data.
			mMetrics = vrlv.Metrics == null ? null : vrlv.Metrics.CloneNode(true) as XmlElement;
		}

		//Constructor for internal use
		internal CogDLRuntimeViewRedLabeled()
		{
			// Like the base parameterless constructor, this leaves every reference null; whoever
			// calls it must assign them before the view is copied or read.
			mLabelChecking = false;
			mManual = false;
			mTrain = false;
			mValidation = false;
			mBackground = null;
			mLabelCheckResults = null;
			mLabeledRegions = null;
			mLabelQuality = 0;
			mMetrics = null;
		}
		#endregion
	}
}
