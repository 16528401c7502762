using System;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// An instance of this class is used to calculate the volume of some typically raised "object"
    /// in a range image.  
    /// <para>
    /// Volume is calculated with respect to a given surface.  The area over which the
    /// volume is calculated is defined by the intersection of a specified <see cref="Cognex.VisionPro.CogRegion"/>
    /// in the range image and the area below a specified <see cref="Cognex.VisionPro3D.Cog3DPlane"/>.
    /// </para>
    /// <para>
    /// In addition, the dynamic properties MinimumHeightThreshold and PlaneSide can be used to further refine the
    /// volume calculation. When a threshold value is specified, pixels in the specified
    /// region whose distance from the specified 3D plane are below the given threshold
    /// value will not be counted in the volume.
    /// </para>
    /// <para>
    /// The input image mask (and related offsets) can be used to further specify that a pixel
    /// should not be integrated if opaque (non-zero) mask pixels exist in the mask area defined
    /// by the given mask offsets and size of the input mask image. This mask defines an area of pixels
    /// that should be disconsidered during volume calculation (assuming that the pixel isn't disconsidered
    /// because of the threshold or plane settings).
    /// </para>
    /// <para>
    /// Finally, the dynamic property flags 'ComputePixelCountsDiagImage' can be used to refine the calculation or
    /// provide a pixel statistic return from the calculation of the volume. In addition, such a flag provides
    /// a diagnostic image of some of the pixel results that were produced during volume calculation.
    /// </para>
    /// </summary>
    [Serializable]
    public partial class Cog3DRangeImageVolumeCalculator : CogSerializableChangedEventBase
    {
        //bit positions of the dynamic properties being used by this class:

        private Cog3DPlaneSideConstants mPlaneSide;
        private double mMinimumHeightThreshold;
        private bool mComputePixelCountsDiagImage;
        private Cognex.VisionPro.CogImage8Grey mInputImageMask;
        private int mInputImageMaskOffsetX;
        private int mInputImageMaskOffsetY;
        /// <summary>
        /// Sf0 has the same value as SfRegionMode, so raising a change with Sf0 reports a
        /// RegionMode change.
        /// </summary>
        private const long Sf0 = (long)0x01;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.RegionMode"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfRegionMode = (long)0x01;

        private Cognex.VisionPro.CogRegionModeConstants mRegionMode;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.MinimumHeightThreshold"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfMinimumHeightThreshold = (long)0x02;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.PlaneSide"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfPlaneSide = (long)0x04;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.ComputePixelCountsDiagImage"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfComputePixelCountsDiagImage = (long)0x08;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.InputImageMask"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfInputImageMask = (long)0x10;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.InputImageMaskOffsetX"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfInputImageMaskOffsetX = (long)0x20;
        /// <summary>
        /// Property bit flag for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.InputImageMaskOffsetY"/> property.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        public const long SfInputImageMaskOffsetY = (long)0x40;
        /// <summary>
        /// Property bit flag for internally used dynamic properties in derived classes. The next dynamic:
        /// property field flag that can be used in derived classes.
        /// </summary>
        [SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_0, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_0)]
        protected const long SfNextSf = (long)0x80;

        /// <summary>
        /// For internal use only. Constructor used by the copy constructor to specify constructor modes.
        /// </summary>
        /// <param name="info">A serialization info parameter</param>
        /// <param name="ctxt">A context parameter</param>
        protected Cog3DRangeImageVolumeCalculator(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Constructs a new instance of <see cref="Cog3DRangeImageVolumeCalculator"/> from an existing instance.
        /// </summary>
        /// <param name="other">The existing instance of the object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para>The <paramref name="other"/> parameter cannot be <see langword="null"/>.</para>
        /// </exception>
        /// <exception cref="Cognex.VisionPro.CogVproThreadMiscException">
        /// <para>This exception can occur when an operation is performed in the wrong thread.</para>
        /// </exception>
        public Cog3DRangeImageVolumeCalculator(Cog3DRangeImageVolumeCalculator other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }

            // The settings are copied field by field and no change events are raised, because the
            // new object has no listeners yet.
            mMinimumHeightThreshold = other.mMinimumHeightThreshold;
            mPlaneSide = other.mPlaneSide;
            mComputePixelCountsDiagImage = other.mComputePixelCountsDiagImage;
            // The mask is copied pixel by pixel, so changing the mask of one calculator never
            // changes the mask used by the other.
            CogImage8Grey image = other.mInputImageMask;
            if (image != null)
            {
                mInputImageMask = image.Copy(CogImageCopyModeConstants.CopyPixels);
            }
            mInputImageMaskOffsetX = other.mInputImageMaskOffsetX;
            mInputImageMaskOffsetY = other.mInputImageMaskOffsetY;
            mRegionMode = other.mRegionMode;
        }

        /// <summary>
        /// Constructs a new instance of <see cref="Cog3DRangeImageVolumeCalculator"/>.
        /// </summary>
        public Cog3DRangeImageVolumeCalculator()
        {
            // These defaults must match the DefaultValue attributes on the properties: threshold
            // 0, IncreasingPlaneNormal, diagnostic image on, no mask, zero offsets and
            // CloseBoundary.
            mMinimumHeightThreshold = 0.0;
            mPlaneSide = Cog3DPlaneSideConstants.IncreasingPlaneNormal;
            mComputePixelCountsDiagImage = true;
            mInputImageMask = null;
            mInputImageMaskOffsetX = 0;
            mInputImageMaskOffsetY = 0;
            mRegionMode = Cognex.VisionPro.CogRegionModeConstants.CloseBoundary;
        }

        /// <value>
        /// Gets or sets the flags that determine which area of the <see cref="Cognex.VisionPro.CogRegion"/> to act on.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(CogVproSuppressMessage.Microsoft_Design, CogVproSuppressMessage.Microsoft_Design_1, Justification = CogVproSuppressMessage.Microsoft_Design_Justification_1)]
        [DefaultValue(Cognex.VisionPro.CogRegionModeConstants.CloseBoundary)]
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public Cognex.VisionPro.CogRegionModeConstants RegionMode
        {
            get
            {
                return mRegionMode;
            }
            set
            {
                // WholeRegion is the one mode this class rejects. Every other region mode is
                // accepted.
                if (value == Cognex.VisionPro.CogRegionModeConstants.WholeRegion)
                {
                    throw new System.ArgumentException("Specified argument was not a valid value.", "RegionMode");
                }
                // A change event is raised only when the value really changes, so setting the same
                // value again notifies nobody.
                if (value != mRegionMode)
                {
                    mRegionMode = value;
                    // Sf0 equals SfRegionMode, so listeners see the RegionMode bit 0x01.
                    OnChanged(Sf0);
                }
            }
        }

        /// <value>
        /// Gets or sets the minimum positive height threshold, as a distance, used to include or disconsider an area in the calculation.
        /// </value>
        [DefaultValue(0.0)]
        [CogFilterThreshold(CogFilterThresholdConstants.Min)]
        public double MinimumHeightThreshold
        {
            get
            {
                return mMinimumHeightThreshold;
            }
            set
            {
                // Negative thresholds are rejected. The upper check rejects positive infinity,
                // since no finite double is greater than MaxValue. A threshold of 0 keeps every
                // pixel above the plane.
                if (value < 0.0 || value > double.MaxValue)
                {
                    throw new System.ArgumentOutOfRangeException("MinimumHeightThreshold");
                }

                // Equal values produce no event, so only a real change raises
                // SfMinimumHeightThreshold.
                if (value != mMinimumHeightThreshold)
                {
                    mMinimumHeightThreshold = value;
                    OnChanged(SfMinimumHeightThreshold);
                }
            }
        }

        /// <value>
        /// Gets or sets the <see cref="Cog3DPlaneSideConstants"/> value that determines which side of the
        /// <see cref="Cognex.VisionPro3D.Cog3DPlane"/> used in volume calculation defines 'below' the plane.
        /// </value>
        [DefaultValue(Cog3DPlaneSideConstants.IncreasingPlaneNormal)]
        [CogFilterThreshold(CogFilterThresholdConstants.Min)]
        public Cog3DPlaneSideConstants PlaneSide
        {
            get
            {
                return mPlaneSide;
            }
            set
            {
                // PlaneSide decides which side of the plane counts as "below", which flips the
                // part of the object that is integrated.
                if (value != mPlaneSide)
                {
                    mPlaneSide = value;
                    OnChanged(SfPlaneSide);
                }
            }
        }

        /// <value>
        /// Gets or sets the flag for whether to compute or not the pixel counts diagnostic image.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Min)]
        [DefaultValue(true)]
        [SuppressMessage("Microsoft.Interoperability", "CA1414:MarkBooleanPInvokeArgumentsWithMarshalAs",
            Justification="ComputePixelCountsDiagImage is a C# boolean, and doesn't require the compiler to marshal as stated by Rule CA1414.")]
        public bool ComputePixelCountsDiagImage
        {
            get
            {
                return mComputePixelCountsDiagImage;
            }
            set
            {
                // Turning this off skips building the diagnostic image. In that case the result's
                // PixelCountsDiagImage can be null.
                if (value != mComputePixelCountsDiagImage)
                {
                    mComputePixelCountsDiagImage = value;
                    OnChanged(SfComputePixelCountsDiagImage);
                }
            }
        }

        /// <value>
        /// Gets or sets the image mask used to ignore some areas from which volume calculation is performed.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public Cognex.VisionPro.CogImage8Grey InputImageMask
        {
            get
            {
                return mInputImageMask;
            }
            set
            {
                // Comparing as object checks reference identity, not pixel equality. Assigning a
                // different image with the same pixels still raises a change, and the caller's
                // image is kept without being copied.
                if ((object)value != (object)mInputImageMask)
                {
                    mInputImageMask = value;
                    OnChanged(SfInputImageMask);
                }
            }
        }

        /// <value>
        /// Gets or sets the x-coordinate offset for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.InputImageMask"/>.
        /// </value>
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public int InputImageMaskOffsetX
        {
            get
            {
                return mInputImageMaskOffsetX;
            }
            set
            {
                // The offsets place the mask's 0,0 pixel in the range image. For example, an
                // offset X of 10 means mask column 0 covers range-image column 10.
                if (value != mInputImageMaskOffsetX)
                {
                    mInputImageMaskOffsetX = value;
                    OnChanged(SfInputImageMaskOffsetX);
                }
            }
        }

        /// <value>
        /// Gets or sets the y-coordinate offset for <see cref="Cognex.VisionPro3D.Cog3DRangeImageVolumeCalculator.InputImageMask"/>.
        /// </value>
        [DefaultValue(0)]
        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public int InputImageMaskOffsetY
        {
            get
            {
                return mInputImageMaskOffsetY;
            }
            set
            {
                if (value != mInputImageMaskOffsetY)
                {
                    mInputImageMaskOffsetY = value;
                    OnChanged(SfInputImageMaskOffsetY);
                }
            }
        }

        /// <summary>
        /// Helper function that uses a plane of just the given Z coordinate, and Z plane normal.
        /// </summary>
        /// <param name="rangeImage"></param>
        /// <param name="region"></param>
        /// <param name="horizontalPlaneZ"></param>
        /// <returns></returns>
        public Cog3DRangeImageVolumeCalculatorResult Execute(Cognex.VisionPro.CogImage16Range rangeImage,
                                                             Cognex.VisionPro.ICogRegion region,
                                                             double horizontalPlaneZ)
        {
            Cog3DPlane plane;
            // This builds a horizontal plane through (0,0,Z) with normal +Z. A horizontalPlaneZ of
            // 2.5 gives the plane z = 2.5, and heights are measured from that level.
            Cog3DVect3 temp = new Cog3DVect3(0.0, 0.0, horizontalPlaneZ);
            Cog3DVect3 temp2 = new Cog3DVect3(0.0, 0.0, 1.0);
            plane = new Cog3DPlane(temp, temp2);
            // This delegates to the overload that takes a plane, so all region, mask, threshold
            // and side settings apply in the same way.
            return Execute(rangeImage, region, plane);
        }

    }
}
