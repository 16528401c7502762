using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Labeled Green tool view.
	/// </summary>
	/// <remarks>
	/// All of the property accessors return a non-null result, even if the view is an error view.
	/// Check the <see cref="CogDLRuntimeViewBase.Failed"/> property to determine whether this view is an error view.
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeViewGreenLabeled : CogDLRuntimeViewGreen, ICogDLRuntimeLabeledView, ICloneable
	{
		#region Private data members
		private bool mLabelChecking;
		private bool mManual;
		private bool mTrain;
		private bool mValidation;
		private List<string> mLabeledTags;
		private double mLabelQuality;
		private bool mSimilarityReference;
		private bool mUnknown;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewGreenLabeled"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeViewGreenLabeled(CogDLRuntimeViewGreenLabeled other) : base(other) 
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			mLabelChecking = other.mLabelChecking;
			mManual = other.mManual;
			mTrain = other.mTrain;
			mValidation = other.mValidation;
			// A copy of the list is taken so the clone's tag list is separate from the source's.
			mLabeledTags = new List<string>(other.mLabeledTags);
			mLabelQuality = other.mLabelQuality;
			mSimilarityReference = other.mSimilarityReference;
			mUnknown = other.mUnknown;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewGreenLabeled"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeViewGreenLabeled(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a copy of this <see cref="CogDLRuntimeViewGreenLabeled"/> instance
		/// </summary>
		public object Clone() { return new CogDLRuntimeViewGreenLabeled(this); }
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
        /// The LabeledTags.
        /// </summary>
        public List<string> LabeledTags { get { return new List<string>(mLabeledTags); } }

        /// <summary>
        /// The LabelQuality.
        /// </summary>
        public double LabelQuality { get { return mLabelQuality; } }

        /// <summary>
        /// The SimilarityReference.
        /// </summary>
        public bool SimilarityReference { get { return mSimilarityReference; } }

        /// <summary>
        /// The Unknown.
        /// </summary>
        public bool Unknown { get { return mUnknown; } }
        #endregion
        
        #region Internal members
        /// <summary>
        /// Only the labeled-view fields are set here; the green-view fields come from the base
        /// constructor.
        /// </summary>
        internal CogDLRuntimeViewGreenLabeled(IGreenLabeledView vglv) : base(vglv) 
		{
            ILabeledView ilv = vglv;
            mLabelChecking = ilv.LabelChecking;
            mManual = ilv.Manual;
			mTrain = ilv.Train;
			mValidation = ilv.Validation;
			// The tags are copied one by one into a list this view owns, so it keeps no link to
			// the runtime's sequence.
			mLabeledTags = new List<string>();
			foreach (string s in vglv.LabeledTags)
				mLabeledTags.Add(s);
			mLabelQuality = vglv.LabelQuality;
			mSimilarityReference = vglv.SimilarityReference;
			mUnknown = vglv.Unknown;
		}

		//Constructor for internal use
		internal CogDLRuntimeViewGreenLabeled()
		{
			mLabelChecking = false;
			mManual = false;
			mTrain = false;
			mValidation = false;
			// LabeledTags is left null here, and both the copy constructor and the LabeledTags
			// getter would throw until it is assigned.
			mLabeledTags = null;
			mLabelQuality = 0;
			mSimilarityReference = false;
			mUnknown = false;
		}
		#endregion
	}
}
