using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Represents the rectified stitched result object based on the input data.
    /// </summary>
    [Serializable()]
    public class Cog3DVisionDataStitchResult : CogSerializableObjectBase
    {
        /// <summary>
        /// The three images are held by reference; neither constructor nor copy clones them, so
        /// copies share the same image objects.
        /// </summary>
        private CogImage16Range mRangeImage;
        private CogImage16Grey mGreyImage;
        private IPellaRioData mVisionData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rangeImage"> Rectified Stitched Range Image</param>
        /// <param name="greyImage"> Rectified Stitched Grey Image</param>
        /// <param name="visionData"> Rectified Stitched Vision Data Image</param>
        internal Cog3DVisionDataStitchResult(CogImage16Range rangeImage, CogImage16Grey greyImage, IPellaRioData visionData)
        {
            mRangeImage = rangeImage;
            mGreyImage = greyImage;
            mVisionData = visionData;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal Cog3DVisionDataStitchResult()
        {
            // Any of the images may be null, and the getters return null as is.
            mRangeImage = null;
            mGreyImage = null;
            mVisionData = null;
        }

        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="Info">Serialization info</param>
        /// <param name="Ctxt">Serialization context</param>
        protected Cog3DVisionDataStitchResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info,Ctxt)
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="Other"> Instance of Cog3DVisionDataStitchResult class</param>
        public Cog3DVisionDataStitchResult(Cog3DVisionDataStitchResult Other)
        {
            if (Other == null)
                throw new System.ArgumentNullException("Other");

            // A shallow copy: both instances refer to the same image objects, so changes to an
            // image show through both.
            mRangeImage = Other.mRangeImage;
            mGreyImage = Other.mGreyImage;
            mVisionData = Other.mVisionData;
        }

        /// <summary>
        /// Gets the Stitched Range Image
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Filter)]
        public CogImage16Range RangeImage
        {
            get
            { 
                return mRangeImage;
            }
        }

        /// <summary>
        /// Gets the Stitched Grey Image
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Filter)]
        public CogImage16Grey GreyImage
        {
            get
            { 
                return mGreyImage;
            }
        }

        /// <summary>
        /// Gets the Stitched Vision Data Image
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Filter)]
        public IPellaRioData VisionData
        {
            get
            { 
                return mVisionData;
            }
        }
    }
}
