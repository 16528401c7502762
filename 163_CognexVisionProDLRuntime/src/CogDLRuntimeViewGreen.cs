using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Green tool view.
	/// </summary>
	/// <remarks>
	/// All of the property accessors return a non-null result, even if the view is an error view.
	/// Check the <see cref="CogDLRuntimeViewBase.Failed"/> property to determine whether this view is an error view.
	/// </remarks>
	[Serializable]
	public class CogDLRuntimeViewGreen : CogDLRuntimeViewBase, ICloneable
	{
		#region Private data members
		private CogDLRuntimeTag mBestTag;
		private bool mExclusive;
		private CogDLRuntimeTagCollection mTags;
		private double mThreshold;
		private double mUncertainty;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewGreen"/> that is a copy of another instance.
		/// </summary>
		/// <param name="other">The object being copied from.</param>
		public CogDLRuntimeViewGreen(CogDLRuntimeViewGreen other) : base(other) 
		{
            if (other == null)
                throw (new ArgumentNullException("other"));
			// The tag copy constructor needs a non-null BestTag, so a view left with null
			// references by the parameterless constructor cannot be copied.
			mBestTag = new CogDLRuntimeTag(other.mBestTag);
			mExclusive = other.mExclusive;
			// Tags are copied into a new collection, so the clone's tag list does not depend on
			// the source's.
			mTags = new CogDLRuntimeTagCollection(other.mTags);
			mThreshold = other.mThreshold;
			mUncertainty = other.mUncertainty;
		}

		/// <summary>
		/// Create a new <see cref="CogDLRuntimeViewGreen"/> from a <see cref="SerializationInfo"/>
		/// and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info"> The serialization data.</param> 
		/// <param name="ctxt">The streaming context.</param> 
		protected CogDLRuntimeViewGreen(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a copy of this <see cref="CogDLRuntimeViewGreen"/> instance
		/// </summary>
		public object Clone() { return new CogDLRuntimeViewGreen(this); }
		#endregion

        #region Public Properties
        /// <summary>
        /// The BestTag.
        /// </summary>
        public CogDLRuntimeTag BestTag { get { return mBestTag; } }

        /// <summary>
        /// The Exclusive.
        /// </summary>
        public bool Exclusive { get { return mExclusive; } }

        /// <summary>
        /// The Tags.
        /// </summary>
        public CogDLRuntimeTagCollection Tags { get { return mTags; } }

        /// <summary>
        /// The Threshold.
        /// </summary>
        public double Threshold { get { return mThreshold; } }

        /// <summary>
        /// The Uncertainty.
        /// </summary>
        public double Uncertainty { get { return mUncertainty; } }
        #endregion

        #region Internal members
		//Constructor for this object and for views internal to the package that are
		//derived from this view
		internal CogDLRuntimeViewGreen(IGreenView vgv) : base(vgv) 
		{
			// BestTag is wrapped on its own and also appears in the Tags collection as a separate
			// object, so the two cannot be compared by reference.
			mBestTag = new CogDLRuntimeTag(vgv.BestTag);
			mExclusive = vgv.Exclusive;
			mTags = new CogDLRuntimeTagCollection(vgv.Tags);
			mThreshold = vgv.Threshold;
			mUncertainty = vgv.Uncertainty;
		}

		//Constructor for internal use by views that need to set the read-only
		//properties for this class at a later time (e.g. after validation).
		//Such views MUST ensure that the settings are made in the constructor.
		//Typically these are the views with "Labeled" in their names.
		internal CogDLRuntimeViewGreen() 
		{
			// A derived view that uses this constructor must set BestTag and Tags, or copying it
			// later throws.
			mBestTag = null;
			mExclusive = false;
			mTags = null;
			mThreshold = 0;
			mUncertainty = 0;
		}
		#endregion
	}
}
