/*
 * One region of a layout match, holding its name, occurrence count, origin point, size and the
 * features found in it. Constructors fill the fields once, and the properties only read them. The
 * copy constructor builds new feature, point and size objects from the other region's objects. The
 * internal constructor converts an ILayoutModelMatchRegion.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
    [Serializable]
	public class CogDLRuntimeLayoutMatchRegion : CogSerializableObjectBase
	{
		private CogDLRuntimeFeatureCollection mFeatures;
		private string mName;
		private int mOccurrences;
		private CogDLRuntimePoint mOrigin;
        private CogDLRuntimeSize mSize;
        
        public CogDLRuntimeLayoutMatchRegion(CogDLRuntimeLayoutMatchRegion other)
		{
            if (other == null) throw new ArgumentNullException("other");
            // Each reference field is rebuilt through its own copy constructor, so the copy holds
            // none of other's objects; a null field stays null.
            mFeatures = (other.mFeatures == null) ? null : new CogDLRuntimeFeatureCollection(other.mFeatures);
			mName = other.mName;
			mOccurrences = other.mOccurrences;
			mOrigin = (other.mOrigin == null) ? null : new CogDLRuntimePoint(other.mOrigin);
            mSize = (other.mSize == null) ? null : new CogDLRuntimeSize(other.mSize);
        }

        protected CogDLRuntimeLayoutMatchRegion(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
		{
		}

		public CogDLRuntimeFeatureCollection Features
		{
			get { return mFeatures; }
		}

		public string Name
		{
			get { return mName; }
		}
		
		public int Occurrences
		{
			get { return mOccurrences; }
		}

		public CogDLRuntimePoint Origin
		{
			get { return mOrigin; }
		}

		public CogDLRuntimeSize Size
		{
			get { return mSize; }
		}

        /// <summary>
        /// Only Features is allowed to be null on the source and stays null if it is; Origin and
        /// Size are always converted, and vrgn itself is not checked for null.
        /// </summary>
        internal CogDLRuntimeLayoutMatchRegion(ILayoutModelMatchRegion vrgn)
        {
            mFeatures = vrgn.Features == null ? null : new CogDLRuntimeFeatureCollection(vrgn.Features);
            mName = vrgn.Name;
			mOccurrences = vrgn.Occurrences;
			mOrigin = new CogDLRuntimePoint(vrgn.Origin);
            mSize = new CogDLRuntimeSize(vrgn.Size);
        }

        /// <summary>
        /// The default region has an empty name, zero occurrences and null features, origin and
        /// size.
        /// </summary>
        internal CogDLRuntimeLayoutMatchRegion()
        {
            mFeatures = null;
            mName = "";
            mOccurrences = 0;
            mOrigin = null;
            mSize = null;
        }
    }
}
