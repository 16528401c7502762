using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// This class holds the results of a volume calculation performed by an instance of
    /// <see cref="Cog3DRangeImageVolumeCalculator"/>.
    /// It is returned by the Cog3DRangeImageVolumeCalculator's Execute() method.
    /// </summary>
    [Serializable]
    public partial class Cog3DRangeImageVolumeCalculatorResult : CogSerializableChangedEventBase
    {
        private double mVolume; //Local 3d volume calculation (xy image resolution differences are accounted for in this result).
        private Cog3DRangeImagePixelCounts mPixelCounts; //Statistical information for how the volume was calculated, (how many care and uncare pixels were evaluated), as compared to how many pixels were not used in the calculation due to being outside given regions, being below given planes, or within area box regions in the image that were not to be considered.
        private Cognex.VisionPro.CogImage8Grey mPixelCountsDiagImage;  //image of the results bounding box created during the volume calculation.
        private int mPixelCountsDiagImageOffsetX; //X offset of the results bounding box in the given rangemap, from which the results bounding box image corresponds at 0,0.
        private int mPixelCountsDiagImageOffsetY;  //Y offset of the results bounding box in the given rangemap, from which the results bounding box image corresponds at 0,0.

        /// <value>No value here.  All methods are internal.</value>
        internal Cog3DRangeImageVolumeCalculatorResult(Cog3DRangeImageHeightMeasurement cvtResult,
                                                              int PixelCountsDiagImageOffsetX,
                                                              int PixelCountsDiagImageOffsetY,
                                                              CogImage16Range inputImage)
        {
            // SetFromCVT takes the input image as well as the native result, which it uses while
            // filling the volume, counts and diagnostic image. The offsets are stored afterwards
            // because they come from the caller, not from the native result.
            SetFromCVT(cvtResult, inputImage);
            // This offset, together with the Y offset, places pixel 0,0 of the diagnostic image in
            // range-image coordinates. For example, offset 120 and diagnostic column 5 gives
            // range-image column 125.
            mPixelCountsDiagImageOffsetX = PixelCountsDiagImageOffsetX;
            mPixelCountsDiagImageOffsetY = PixelCountsDiagImageOffsetY;
        }

        /// <summary>
        /// For internal use only. Constructor used by the copy constructor to specify constructor modes.
        /// </summary>
        /// <param name="info">A serialization info parameter</param>
        /// <param name="ctxt">A context parameter</param>
        protected Cog3DRangeImageVolumeCalculatorResult(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="Cog3DRangeImageVolumeCalculatorResult"/> from an existing instance.
        /// </summary>
        /// <param name="other">The existing instance of the object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>The <paramref name="other"/> parameter cannot be <see langword="null"/>.</para>
        /// </exception>
        /// <exception cref="Cognex.VisionPro.CogVproThreadMiscException">
        /// <para>This exception can occur when an operation is performed in the wrong thread.</para>
        /// </exception>
        public Cog3DRangeImageVolumeCalculatorResult(Cog3DRangeImageVolumeCalculatorResult other)
        {
            CogImage8Grey image;

            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            mVolume = other.mVolume;

            // A null source PixelCounts stays null here. A non-null one is deep-copied, so
            // changing either result never affects the other.
            mPixelCounts = null;
            if (other.mPixelCounts != null)
            {
                mPixelCounts =
                    new Cog3DRangeImagePixelCounts(other.mPixelCounts);
            }

            // The diagnostic image is copied pixel by pixel rather than shared, so the two results
            // do not alias one image buffer. When the source image is null, this field keeps its
            // default of null.
            image = other.mPixelCountsDiagImage;
            if (image != null)
            {
                mPixelCountsDiagImage = image.Copy(CogImageCopyModeConstants.CopyPixels);
            }
            // The offsets are copied no matter whether an image exists. They are only meaningful
            // when PixelCountsDiagImage is not null.
            mPixelCountsDiagImageOffsetX = other.mPixelCountsDiagImageOffsetX;
            mPixelCountsDiagImageOffsetY = other.mPixelCountsDiagImageOffsetY;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="Cog3DRangeImageVolumeCalculatorResult"/>.
        /// </summary>
        public Cog3DRangeImageVolumeCalculatorResult()
        {
            // A default-constructed result has no PixelCounts and no diagnostic image, so readers
            // of those properties must handle null.
            mVolume = 0;
            mPixelCounts = null;
            mPixelCountsDiagImage = null;
            mPixelCountsDiagImageOffsetX = 0;
            mPixelCountsDiagImageOffsetY = 0;
        }

        /// <value>
        /// Gets the volume of the range image.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Min)]
        public double Volume
        {
            get
            {
                // The pixel size in X and Y is already included, so this is a physical volume and
                // not a simple sum of heights.
                return mVolume;
            }
        }

        /// <value>
        /// Gets the pixel counts of the range image.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public Cog3DRangeImagePixelCounts PixelCounts
        {
            get
            {
                // This is null on a default-constructed result.
                return mPixelCounts;
            }
        }

        /// <value>
        /// Gets the pixel counts diagnostic image.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public Cognex.VisionPro.CogImage8Grey PixelCountsDiagImage
        {
            get
            {
                // This is null when no image was produced or on a default-constructed result. Its
                // size is the results bounding box, not the range image.
                return mPixelCountsDiagImage;
            }
        }

        /// <value>
        /// Gets the pixel counts diagnostic image offset x-coordinate.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public int PixelCountsDiagImageOffsetX
        {
            get
            {
                return mPixelCountsDiagImageOffsetX;
            }
        }

        /// <value>
        /// Gets the pixel counts diagnostic image offset y-coordinate.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public int PixelCountsDiagImageOffsetY
        {
            get
            {
                return mPixelCountsDiagImageOffsetY;
            }
        }

    }
}
