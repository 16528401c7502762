/*
 * Holds the settings for measuring heights in a 16-bit range image against a plane, and reports
 * each setting change through OnChanged. Every setter compares the new value with its field and,
 * only when they differ, stores it and calls OnChanged with that property's bit flag, so listeners
 * can tell which setting moved. The two filter bounds keep low no greater than high by adjusting
 * each other inside a CogChangedEventSuspender scope. The horizontal-plane Execute overload builds
 * a plane from a Z value and passes it to the plane-taking Execute overload.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D;

[Serializable]
public partial class Cog3DRangeImageHeightCalculator : CogSerializableChangedEventBase
{
    private Cog3DPlaneSideConstants mPlaneSide;

    private double mHeightRangeFilterLow;

    private double mHeightRangeFilterHigh;

    private Cog3DHeightRangeFilterModeConstants mHeightRangeFilterMode;

    private bool mHeightRangeFilterEnabled;

    private double mLowTailFrac;

    private double mHighTailFrac;

    private double mStdDevMult;

    private bool mIncludeHistogramInResult;

    private bool mComputePixelCountsDiagImage;

    /// <summary>
    /// Holds a reference to the caller's image; the setter stores it as given, while the copy
    /// constructor makes its own pixel copy.
    /// </summary>
    private CogImage8Grey mInputImageMask;

    private int mInputImageMaskOffsetX;

    private int mInputImageMaskOffsetY;

    private CogRegionModeConstants mRegionMode;

    /// <summary>
    /// Private flag with the same value as SfRegionMode.
    /// </summary>
    private const long Sf0 = 1L;

    /// <summary>
    /// The flags are distinct powers of two, one bit per property, so several can be OR-ed into one
    /// mask without colliding.
    /// </summary>
    public const long SfRegionMode = 1L;

    public const long SfHeightRangeFilterLow = 2L;

    public const long SfHeightRangeFilterHigh = 4L;

    public const long SfHeightRangeFilterMode = 8L;

    public const long SfPlaneSide = 16L;

    public const long SfComputePixelCountsDiagImage = 32L;

    public const long SfInputImageMask = 64L;

    public const long SfInputImageMaskOffsetX = 128L;

    public const long SfInputImageMaskOffsetY = 256L;

    public const long SfLowTailFrac = 512L;

    public const long SfHighTailFrac = 1024L;

    public const long SfStdDevMult = 2048L;

    public const long SfIncludeHistogramInResult = 4096L;

    public const long SfHeightRangeFilterEnabled = 8192L;

    /// <summary>
    /// First bit not used by this class's flags (8192 doubled is 16384); derived code can number
    /// further flags from here.
    /// </summary>
    protected const long SfNextSf = 16384L;

    protected Cog3DRangeImageHeightCalculator(
        SerializationInfo info,
        StreamingContext ctxt)
        : base(info, ctxt)
    {
    }

    /// <summary>
    /// Copies every setting from other; a null argument throws ArgumentNullException before any
    /// field is touched.
    /// </summary>
    public Cog3DRangeImageHeightCalculator(Cog3DRangeImageHeightCalculator other)
    {
        if (other == null)
        {
            throw new ArgumentNullException("other");
        }

        mPlaneSide = other.mPlaneSide;
        mHeightRangeFilterLow = other.mHeightRangeFilterLow;
        mHeightRangeFilterHigh = other.mHeightRangeFilterHigh;
        mHeightRangeFilterMode = other.mHeightRangeFilterMode;
        mHeightRangeFilterEnabled = other.mHeightRangeFilterEnabled;
        mLowTailFrac = other.mLowTailFrac;
        mHighTailFrac = other.mHighTailFrac;
        mStdDevMult = other.mStdDevMult;
        mIncludeHistogramInResult = other.mIncludeHistogramInResult;
        mComputePixelCountsDiagImage = other.mComputePixelCountsDiagImage;
        // A null mask stays null; otherwise the mask is copied with CopyPixels mode rather than
        // shared, so changes to other's mask do not reach this copy.
        CogImage8Grey cogImage8Grey = other.mInputImageMask;
        if (cogImage8Grey != null)
        {
            mInputImageMask = (CogImage8Grey)cogImage8Grey.Copy(CogImageCopyModeConstants.CopyPixels);
        }

        mInputImageMaskOffsetX = other.mInputImageMaskOffsetX;
        mInputImageMaskOffsetY = other.mInputImageMaskOffsetY;
        mRegionMode = other.mRegionMode;
    }

    /// <summary>
    /// These defaults match the DefaultValue attributes on the properties; InputImageMask has no
    /// such attribute and starts null.
    /// </summary>
    public Cog3DRangeImageHeightCalculator()
    {
        mPlaneSide = Cog3DPlaneSideConstants.IncreasingPlaneNormal;
        mHeightRangeFilterLow = 10.0;
        mHeightRangeFilterHigh = 100.0;
        mHeightRangeFilterMode = Cog3DHeightRangeFilterModeConstants.IncludeValuesInRange;
        mHeightRangeFilterEnabled = false;
        mLowTailFrac = 0.01;
        mHighTailFrac = 0.01;
        mStdDevMult = 0.0;
        mIncludeHistogramInResult = true;
        mComputePixelCountsDiagImage = true;
        mInputImageMask = null;
        mInputImageMaskOffsetX = 0;
        mInputImageMaskOffsetY = 0;
        mRegionMode = CogRegionModeConstants.PixelAlignedBoundingBox;
    }

    [DefaultValue(CogRegionModeConstants.PixelAlignedBoundingBox)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public CogRegionModeConstants RegionMode
    {
        get
        {
            return mRegionMode;
        }
        set
        {
            // AffineTransform is the one value refused; the field keeps its old value and no
            // change is reported.
            if (value == CogRegionModeConstants.AffineTransform)
            {
                throw new ArgumentException("Specified argument was not a valid value.", "RegionMode");
            }

            // Assigning the current value raises no change notification.
            if (value != mRegionMode)
            {
                mRegionMode = value;
                OnChanged(SfRegionMode);
            }
        }
    }

    [DefaultValue(10)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public double HeightRangeFilterLow
    {
        get
        {
            return mHeightRangeFilterLow;
        }
        set
        {
            // The bound adjustment and this update both run inside one CogChangedEventSuspender
            // scope.
            using (new CogChangedEventSuspender(this))
            {
                // Keeps low no greater than high by pushing high up first. With low 10 and high
                // 100, setting 150 calls the high setter with 150, which finds 150 not below 10,
                // stores it and flags 4; this setter then stores 150 and flags 2. The nested call
                // does not recurse back, because it compares against the old low.
                if (value > HeightRangeFilterHigh)
                {
                    HeightRangeFilterHigh = value;
                }

                // A NaN value fails the comparison above but passes this inequality, so it is
                // stored and flagged again on every assignment.
                if (value != mHeightRangeFilterLow)
                {
                    mHeightRangeFilterLow = value;
                    OnChanged(SfHeightRangeFilterLow);
                }
            }
        }
    }

    [DefaultValue(100)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public double HeightRangeFilterHigh
    {
        get
        {
            return mHeightRangeFilterHigh;
        }
        set
        {
            using (new CogChangedEventSuspender(this))
            {
                // Mirror of the low setter: with low 10 and high 100, setting 5 first calls the
                // low setter with 5, which finds 5 not above 100 and stores it, then high becomes
                // 5, leaving both bounds equal.
                if (value < HeightRangeFilterLow)
                {
                    HeightRangeFilterLow = value;
                }

                if (value != mHeightRangeFilterHigh)
                {
                    mHeightRangeFilterHigh = value;
                    OnChanged(SfHeightRangeFilterHigh);
                }
            }
        }
    }

    [DefaultValue(Cog3DHeightRangeFilterModeConstants.IncludeValuesInRange)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public Cog3DHeightRangeFilterModeConstants HeightRangeFilterMode
    {
        get
        {
            return mHeightRangeFilterMode;
        }
        set
        {
            if (value != mHeightRangeFilterMode)
            {
                mHeightRangeFilterMode = value;
                OnChanged(SfHeightRangeFilterMode);
            }
        }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    [DefaultValue(false)]
    public bool HeightRangeFilterEnabled
    {
        // MarshalAs U1 makes the bool cross an interop boundary as a single byte.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return mHeightRangeFilterEnabled;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value != mHeightRangeFilterEnabled)
            {
                mHeightRangeFilterEnabled = value;
                OnChanged(SfHeightRangeFilterEnabled);
            }
        }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    [DefaultValue(true)]
    public bool IncludeHistogramInResult
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return mIncludeHistogramInResult;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value != mIncludeHistogramInResult)
            {
                mIncludeHistogramInResult = value;
                OnChanged(SfIncludeHistogramInResult);
            }
        }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Infrequent)]
    [DefaultValue(true)]
    public bool ComputePixelCountsDiagImage
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return mComputePixelCountsDiagImage;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value != mComputePixelCountsDiagImage)
            {
                mComputePixelCountsDiagImage = value;
                OnChanged(SfComputePixelCountsDiagImage);
            }
        }
    }

    /// <summary>
    /// Any double is accepted; no range check is made here.
    /// </summary>
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    [DefaultValue(0.0)]
    public double StdDevMult
    {
        get
        {
            return mStdDevMult;
        }
        set
        {
            if (value != mStdDevMult)
            {
                mStdDevMult = value;
                OnChanged(SfStdDevMult);
            }
        }
    }

    /// <summary>
    /// Neither tail fraction is range-checked or checked against the other; any double is stored.
    /// </summary>
    [DefaultValue(0.01)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public double LowTailFrac
    {
        get
        {
            return mLowTailFrac;
        }
        set
        {
            if (value != mLowTailFrac)
            {
                mLowTailFrac = value;
                OnChanged(SfLowTailFrac);
            }
        }
    }

    [DefaultValue(0.01)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public double HighTailFrac
    {
        get
        {
            return mHighTailFrac;
        }
        set
        {
            if (value != mHighTailFrac)
            {
                mHighTailFrac = value;
                OnChanged(SfHighTailFrac);
            }
        }
    }

    [DefaultValue(Cog3DPlaneSideConstants.IncreasingPlaneNormal)]
    [CogFilterThreshold(CogFilterThresholdConstants.Infrequent)]
    public Cog3DPlaneSideConstants PlaneSide
    {
        get
        {
            return mPlaneSide;
        }
        set
        {
            if (value != mPlaneSide)
            {
                mPlaneSide = value;
                OnChanged(SfPlaneSide);
            }
        }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    public CogImage8Grey InputImageMask
    {
        get
        {
            return mInputImageMask;
        }
        set
        {
            // The casts force a reference comparison: assigning a different image object with
            // identical pixels still raises a change, while editing the current image in place
            // raises none.
            if ((object)value != (object)mInputImageMask)
            {
                mInputImageMask = value;
                OnChanged(SfInputImageMask);
            }
        }
    }

    /// <summary>
    /// Offsets are accepted as any int, negative values included.
    /// </summary>
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
    [DefaultValue(0)]
    public int InputImageMaskOffsetX
    {
        get
        {
            return mInputImageMaskOffsetX;
        }
        set
        {
            if (value != mInputImageMaskOffsetX)
            {
                mInputImageMaskOffsetX = value;
                OnChanged(SfInputImageMaskOffsetX);
            }
        }
    }

    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Frequent)]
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
    /// Convenience overload for a plane parallel to the XY plane. For horizontalPlaneZ 2.5 it
    /// builds the plane through (0, 0, 2.5) with normal (0, 0, 1), that is z = 2.5. rangeImage and
    /// region are passed on without any checks here.
    /// </summary>
    public Cog3DRangeImageHeightCalculatorResult Execute(CogImage16Range rangeImage, ICogRegion region, double horizontalPlaneZ)
    {
        Cog3DVect3 p = new Cog3DVect3(0.0, 0.0, horizontalPlaneZ);
        Cog3DVect3 normal = new Cog3DVect3(0.0, 0.0, 1.0);
        Cog3DPlane horzPlane = new Cog3DPlane(p, normal);
        return Execute(rangeImage, region, horzPlane);
    }
}
