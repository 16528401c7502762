using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// This class holds the results of various pixel counts performed by the <see cref="Cog3DRangeImageVolumeCalculator"/>.
    /// It is returned as a property by the <see cref="Cog3DRangeImageVolumeCalculatorResult"/> class.
    /// </summary>
    [Serializable]
    public partial class Cog3DRangeImagePixelCounts : CogSerializableChangedEventBase
    {
        private int mNumRegionBoundingBoxPixels;  //Number of pixels in the results bounding box
        private int mNumCarePixels; //Number of pixels which are considered in the polygon or images, and which are also higher than the 3D plane being used (if no polygon is used, number all pixels higher than the 3D plane being used).
        private int mNumVisibleCarePixels; //Number of pixels that exist in the given polygon or images, and are higher than the 3D plane (where NumVisibleCarePixels can be < mNumCarePixels)
        private int mNumUsedPixels; //Number of pixels not excluded by the Minimum HeightThreshold(note:if ToolMode is set to ignore an area, such an area does not count as a pixel in mNumUsedPixels), and those that are higher than the 3D Plane (if no plane is given, higher than just the 0 plane).Note that those lower than the threshold are NOT counted in this pixel count

        /// <value>No value here.  All methods are internal.</value>
        internal Cog3DRangeImagePixelCounts(Cog3DRangeImageHeightMeasurement cvtResult)
        {
            // Every count is read once from the native pixel-count structure here. Nothing in this
            // class changes them later, so an instance is a fixed snapshot of one calculation.
            SetFromCVT(cvtResult);
        }

        /// <summary>
        /// For internal use only. Constructor used by the copy constructor to specify constructor modes.
        /// </summary>
        /// <param name="info">A serialization info parameter</param>
        /// <param name="ctxt">A context parameter</param>
        protected Cog3DRangeImagePixelCounts(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="Cog3DRangeImagePixelCounts"/> from an existing instance.
        /// </summary>
        /// <param name="other">The existing instance of the object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>The <paramref name="other"/> parameter cannot be <see langword="null"/>.</para>
        /// </exception>
        /// <exception cref="Cognex.VisionPro.CogVproThreadMiscException">
        /// <para>This exception can occur when an operation is performed in the wrong thread.</para>
        /// </exception>
        public Cog3DRangeImagePixelCounts(Cog3DRangeImagePixelCounts other)
        {
            // Null is rejected before any field is read, so callers get an ArgumentNullException
            // instead of a NullReferenceException.
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // All four counts are plain ints, so copying the fields gives a fully independent
            // instance with nothing shared with the source.
            mNumRegionBoundingBoxPixels = other.mNumRegionBoundingBoxPixels;
            mNumCarePixels = other.mNumCarePixels;
            mNumVisibleCarePixels = other.mNumVisibleCarePixels;
            mNumUsedPixels = other.mNumUsedPixels;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="Cog3DRangeImagePixelCounts"/>.
        /// </summary>
        public Cog3DRangeImagePixelCounts()
        {
            // Zero in every count means that no calculation has filled this instance yet.
            mNumRegionBoundingBoxPixels = 0;
            mNumCarePixels = 0;
            mNumVisibleCarePixels = 0;
            mNumUsedPixels = 0;
        }

        /// <value>
        /// Gets the number of region bounding box pixels.
        /// </value>
        public int NumRegionBoundingBoxPixels
        {
            get
            {
                // This is the pixel area of the results bounding box. For example, a 40 by 25 box
                // gives 1000. The other counts cover only pixels inside that box.
                return mNumRegionBoundingBoxPixels;
            }
        }

        /// <value>
        /// Gets the number of care pixels.
        /// </value>
        public int NumCarePixels
        {
            get
            {
                // These are pixels inside the region or mask that are also above the plane in use.
                return mNumCarePixels;
            }
        }

        /// <value>
        /// Gets the number of visible care pixels.
        /// </value>
        public int NumVisibleCarePixels
        {
            get
            {
                // This count can be lower than NumCarePixels, because a care pixel is not always a
                // visible one.
                return mNumVisibleCarePixels;
            }
        }

        /// <value>
        /// Gets the number of used pixels.
        /// </value>
        public int NumUsedPixels
        {
            get
            {
                // Pixels below MinimumHeightThreshold and pixels in ignored areas are left out of
                // this count.
                return mNumUsedPixels;
            }
        }

    }
}
