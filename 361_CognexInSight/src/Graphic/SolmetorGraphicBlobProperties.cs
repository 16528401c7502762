using System;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Represents properties of a blob locator result.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("B88A8AB5-7533-4338-B1F9-39DA97524F9A")]
    public sealed class SolmetorGraphicBlobProperties : SolmetorGraphicBlob
    {
        #region Construction

        /// <summary>
        /// Goes through the base ReadBinary, which calls ReadData below to fill in the
        /// blob-specific fields.
        /// </summary>
        internal SolmetorGraphicBlobProperties(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br); }

        /// <summary>
        /// Constructs a new blob property graphic based on the specified graphic.
        /// </summary>
        public SolmetorGraphicBlobProperties(SolmetorGraphicBlobProperties graphic)
            : base(graphic)
        {
            // Every measurement is copied field by field; the base copy constructor handles the
            // inherited blob data.
            mCentroid = graphic.mCentroid;
            mAngle = graphic.mAngle;
            mArea = graphic.mArea;
            mElongation = graphic.mElongation;
            mHole = graphic.mHole;
            mPerimeter = graphic.mPerimeter;
            mSpread = graphic.mSpread;
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicBlobProperties(this); }

        #endregion

        /// <summary>
        /// Gets the centroid coordinates.
        /// </summary>
        public SolmetorImageLocation Centroid
        { get { return mCentroid; } }

        /// <summary>
        /// Gets the dominant angle. It represents radial angle between positive X axis and major axis of an ellipse
        /// inscribed within the blob brush. The value must be in the range between 0 and 360 deg, counted counterclockwise.
        /// </summary>
        public float Angle
        { get { return mAngle; } }

        /// <summary>
        /// Gets the number of pixels in the blob.
        /// </summary>
        public int Area
        { get { return mArea; } }

        /// <summary>
        /// Gets the ratio of the inscribed ellipse's long axis to its short axis. The value should always be greater than
        /// or equal to 1. The maximum elongation of an ellipse is 20.
        /// </summary>
        public float Elongation
        { get { return mElongation; } }

        /// <summary>
        /// Gets the area of holes in the blob. It represents the number of entirely background pixels totally enclosed within
        /// the outer blob perimeter or any other same color blob perimeter.
        /// </summary>
        public int Hole
        { get { return mHole; } }

        /// <summary>
        /// Gets the number of sequential pixels around the outer perimeter of the blob. It is the count of pixels that
        /// are both contrasting and edge pixels of the blob.
        /// </summary>
        public int Perimeter
        { get { return mPerimeter; } }

        /// <summary>
        /// Gets the ratio of blob's long axis to its short axis ratio. The maximum spread of blob's bounding box is 1000.
        /// </summary>
        public float Spread
        { get { return mSpread; } }

        #region COM

        /// <summary>
        /// The unique Id associated with a SolmetorGraphicBlobProperties is always set to 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public override int Id
        {
            get
            {
                // A constant id means no two blob property graphics can be told apart by Id.
                return 0;
            }
        }

        #endregion

        #region Serialization

        internal override void ReadData(Cognex.InSight.Internal.IspReader br)
        {
            // The centroid is taken from the Location already read by the base class, so the base
            // header must be read before this method.
            mCentroid = Location;
            mAngle = br.ReadSingle();
            mArea = br.ReadInt32();
            mElongation = br.ReadSingle();
            // Hole and Perimeter are 16-bit on the wire and widened to int; values above 32767
            // come back negative.
            mHole = br.ReadInt16();
            mPerimeter = br.ReadInt16();
            mSpread = br.ReadSingle();
            // The base part of the blob data follows the property fields in the stream, so this
            // call must stay last.
            base.ReadData(br);
        }

        #endregion

        #region Member Variables

        SolmetorImageLocation mCentroid;             // The coordinates of the blob centroid.
        float mAngle;                           // The dominant angle of the blob.
        int mArea;                              // The number of pixels in the blob.
        float mElongation;                      // The ratio of long axis of an ellipse inscribed within the brush of the blob to the short axis of such an ellipse.
        int mHole;                              // The area of holes in the blob.
        int mPerimeter;                         // The number of pixels around the perimeter of the blob.
        float mSpread;                          // The spread of blob's bounding box.
    
        #endregion
    }
}
