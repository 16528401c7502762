using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Blue tool view.
	/// </summary>
	/// <remarks>
	/// All of the property accessors return a non-null result, even if the view is an error view.
	/// Check the <see cref="CogDLRuntimeViewBase.Failed"/> property to determine whether this view is an error view.
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeViewBlue : CogDLRuntimeViewBase, ICloneable
	{
		#region Private data members
		private bool mAspectRatioFeatures;
		private CogDLRuntimeFeatureCollection mFeatures;
		private CogDLRuntimeMatchCollection mMatches;
		private bool mOrientedFeatures;
		private bool mScaledFeatures;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewBlue"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeViewBlue(CogDLRuntimeViewBlue other) : base(other) 
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			mAspectRatioFeatures = other.mAspectRatioFeatures;
			// Unlike the red and green views, Features and Matches may be null, and a null is kept
			// as null instead of becoming an empty collection.
			mFeatures = other.mFeatures == null ? null : new CogDLRuntimeFeatureCollection(other.mFeatures);
			mMatches = other.mMatches == null ? null : new CogDLRuntimeMatchCollection(other.mMatches);
			mOrientedFeatures = other.mOrientedFeatures;
			mScaledFeatures = other.mScaledFeatures;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewBlue"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeViewBlue(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a copy of this <see cref="CogDLRuntimeViewBlue"/> instance
		/// </summary>
		public object Clone() { return new CogDLRuntimeViewBlue(this); }
		#endregion

        #region Public Properties
        /// <summary>
        /// The AspectRatioFeatures.
        /// </summary>
        public bool AspectRatioFeatures { get { return mAspectRatioFeatures; } }

        /// <summary>
        /// The Features.
        /// </summary>
        public CogDLRuntimeFeatureCollection Features { get { return mFeatures; } }

        /// <summary>
        /// The Matches.
        /// </summary>
        public CogDLRuntimeMatchCollection Matches { get { return mMatches; } }

        /// <summary>
        /// The OrientedFeatures.
        /// </summary>
        public bool OrientedFeatures { get { return mOrientedFeatures; } }

        /// <summary>
        /// The ScaledFeatures.
        /// </summary>
        public bool ScaledFeatures { get { return mScaledFeatures; } }
        #endregion

        #region Internal members
		//Constructor for this object and for views internal to the package that are
		//derived from this view
		internal CogDLRuntimeViewBlue(IBlueView vbv) : base(vbv) 
		{
			mAspectRatioFeatures = vbv.AspectRatioFeatures;
			// A null runtime collection stays null, so callers must check Features and Matches
			// before use.
			mFeatures = vbv.Features == null ? null : new CogDLRuntimeFeatureCollection(vbv.Features);
			mMatches = vbv.Matches == null ? null : new CogDLRuntimeMatchCollection(vbv.Matches);
			mOrientedFeatures = vbv.OrientedFeatures;
			mScaledFeatures = vbv.ScaledFeatures;
		}

		//Constructor for internal use by views that need to set the read-only
		//properties for this class at a later time (e.g. after validation).
		//Such views MUST ensure that the settings are made in the constructor.
		//Typically these are the views with "Labeled" in their names.
		internal CogDLRuntimeViewBlue() 
		{
			// Null collections are a valid state for this view, so a derived view need not fill
			// them.
			mAspectRatioFeatures = false;
			mFeatures = null;
			mMatches = null;
			mOrientedFeatures = false;
			mScaledFeatures = false;
		}
		#endregion
	}
}
