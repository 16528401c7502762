using System;
using System.Runtime.Serialization;
using System.Xml;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Labeled Blue tool view.
	/// </summary>
	/// <remarks>
	/// All of the property accessors return a non-null result, even if the view is an error view.
	/// Check the <see cref="CogDLRuntimeViewBase.Failed"/> property to determine whether this view is an error view.
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeViewBlueLabeled : CogDLRuntimeViewBlue, ICogDLRuntimeLabeledView, ICloneable
	{
		#region Private data members
		private bool mLabelChecking;
		private bool mManual;
		private bool mTrain;
		private bool mValidation;
		private XmlElement mFeatureMetrics;
		private CogDLRuntimeFeatureCollection mLabeledFeatures;
		private CogDLRuntimeMatchCollection mLabeledMatches;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewBlueLabeled"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeViewBlueLabeled(CogDLRuntimeViewBlueLabeled other) : base(other) 
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			mLabelChecking = other.mLabelChecking;
			mManual = other.mManual;
			mTrain = other.mTrain;
			mValidation = other.mValidation;
			// FeatureMetrics is deep-cloned on copy; a null metrics element stays null.
			mFeatureMetrics = other.mFeatureMetrics == null ? null : other.mFeatureMetrics.CloneNode(true) as XmlElement;
			// A null labeled collection stays null in the copy.
			mLabeledFeatures = other.mLabeledFeatures == null ? null : new CogDLRuntimeFeatureCollection(other.mLabeledFeatures);
			mLabeledMatches = other.mLabeledMatches == null ? null : new CogDLRuntimeMatchCollection(other.mLabeledMatches);
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewBlueLabeled"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeViewBlueLabeled(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a copy of this <see cref="CogDLRuntimeViewBlueLabeled"/> instance
		/// </summary>
		public object Clone() { return new CogDLRuntimeViewBlueLabeled(this); }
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
        /// The FeatureMetrics.
        /// </summary>
        public XmlElement FeatureMetrics { get { return mFeatureMetrics; } }

        /// <summary>
        /// The LabeledFeatures.
        /// </summary>
        public CogDLRuntimeFeatureCollection LabeledFeatures { get { return mLabeledFeatures; } }

        /// <summary>
        /// The LabeledMatches.
        /// </summary>
        public CogDLRuntimeMatchCollection LabeledMatches { get { return mLabeledMatches; } }
        #endregion
    
		#region Internal members
		internal CogDLRuntimeViewBlueLabeled(IBlueLabeledView vblv) : base(vblv) 
		{
            ILabeledView ilv = vblv;
            mLabelChecking = ilv.LabelChecking;
            mManual = ilv.Manual;
			mTrain = ilv.Train;
			mValidation = ilv.Validation;
			// The runtime's XML element is stored by reference without cloning, unlike the red
			// labeled view, so this view and the runtime share the same metrics node.
			mFeatureMetrics = vblv.FeatureMetrics;
			// A null runtime collection is kept as null rather than wrapped.
			mLabeledFeatures = vblv.LabeledFeatures == null ? null : new CogDLRuntimeFeatureCollection(vblv.LabeledFeatures);
			mLabeledMatches = vblv.LabeledMatches == null ? null : new CogDLRuntimeMatchCollection(vblv.LabeledMatches);
		}

		//Constructor for internal use
		internal CogDLRuntimeViewBlueLabeled()
		{
			mLabelChecking = false;
			mManual = false;
			mTrain = false;
			mValidation = false;
			mFeatureMetrics = null;
			mLabeledFeatures = null;
			mLabeledMatches = null;
		}
		#endregion
	}
}
