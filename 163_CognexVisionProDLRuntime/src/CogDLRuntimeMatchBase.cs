/*
 * Base class of the match wrappers, holding the fields every match has: features, a selection
 * flag, the model name and the score. Subclasses pass their source match or copy source to these
 * constructors first and then fill their own fields, so these values are set before any subclass
 * code runs. The copy constructor gives the copy its own feature collection.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeMatchBase : CogSerializableObjectBase, ICogDLRuntimeMatch
	{
		private CogDLRuntimeFeatureCollection mFeatures;
		private bool mIsSelected;
		private string mModelName;
		private double mScore;

		public CogDLRuntimeMatchBase(CogDLRuntimeMatchBase other)
		{
			if (other == null) throw new ArgumentNullException("other");
			mFeatures = (other.mFeatures == null) ? null : new CogDLRuntimeFeatureCollection(other.mFeatures);
			mIsSelected = other.mIsSelected;
			mModelName = other.mModelName;
			mScore = other.mScore;
		}

		protected CogDLRuntimeMatchBase(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
		}

		public CogDLRuntimeFeatureCollection Features
		{
			get
			{
				return mFeatures;
            }
		}

        public bool IsSelected
		{
			get { return mIsSelected; }
		}

		public string ModelName
		{
			get { return mModelName; }
		}

		public double Score
		{
			get { return mScore; }
		}

        internal CogDLRuntimeMatchBase(IMatch vmatch)
        {
            if (vmatch == null)
                throw new ArgumentNullException("vmatch");

            // Here Features is always wrapped in a new collection, while the copy constructor
            // keeps a null collection null.
            mFeatures = new CogDLRuntimeFeatureCollection(vmatch.Features);
            mIsSelected = vmatch.IsSelected;
            mModelName = vmatch.ModelName;
            mScore = vmatch.Score;
        }

        /// <summary>
        /// Defaults are no features, not selected, an empty model name and score 0.0.
        /// </summary>
        internal CogDLRuntimeMatchBase()
        {
            mFeatures = null;
            mIsSelected = false;
            mModelName = "";
            mScore = 0.0;
        }
    }
}
