using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
    /// <SUMMARY>
    /// This object contains the height statistics and the height histogram
    /// computed for a range image region.
    /// </SUMMARY>
    [Serializable]
    public partial class Cog3DRangeImageHeightCalculatorResult : CogSerializableChangedEventBase
    {
        /// <summary>
        /// The statistics are filled from the native result and only read afterwards; there are no
        /// setters.
        /// </summary>
        private double mMean;
        private double mMedian;
        private double mMinimum;
        private double mMaximum;
        private double mLowTail;
        private double mHighTail;
        private double mMeanPlusStdDevMult;
        private double mStdDevMult;
        private int[] mHistogram;
        private double mHistogramHeightFromBinScale;
        private double mHistogramHeightFromBinOffset;
        private Cog3DRangeImagePixelCounts mPixelCounts;
        private CogImage8Grey mPixelCountsDiagImage;
        private int mPixelCountsDiagImageOffsetX;
        private int mPixelCountsDiagImageOffsetY;
        
        ///<summary>
        /// Create an instance of this type from serialized data.
        ///</summary>
        protected Cog3DRangeImageHeightCalculatorResult(SerializationInfo info,
                                                        StreamingContext ctxt) : base(info,ctxt) {}

        /// <summary>
        /// The native result pointer must stay valid for the duration of SetFromCVT. StdDevMult and
        /// the diagnostic offsets come from the caller, not from the native result.
        /// </summary>
        internal Cog3DRangeImageHeightCalculatorResult(Cog3DRangeImageHeightMeasurement cvtResult,
                                                              int PixelCountsDiagImageOffsetX,
                                                              int PixelCountsDiagImageOffsetY,
                                                              double stdDevMult,
                                                              CogImage16Range inputImage)
        {
            SetFromCVT(cvtResult,inputImage);
            mStdDevMult = stdDevMult;
            mPixelCountsDiagImageOffsetX = PixelCountsDiagImageOffsetX;
            mPixelCountsDiagImageOffsetY = PixelCountsDiagImageOffsetY;
        }

        /// <summary>
        /// Create a copy of the specified object.
        /// </summary>
        /// <param name="other">The object to be copied.</param>
        public Cog3DRangeImageHeightCalculatorResult(Cog3DRangeImageHeightCalculatorResult other)
        {
            if(other == null)
                throw new ArgumentNullException("other");
            
            mMean = other.mMean;
            mMedian = other.mMedian;
            mMinimum = other.mMinimum;
            mMaximum = other.mMaximum;
            mLowTail = other.mLowTail;
            mHighTail = other.mHighTail;
            mMeanPlusStdDevMult = other.mMeanPlusStdDevMult;
            mStdDevMult = other.mStdDevMult;
            // The histogram array is assigned by reference, so the copy and the source share the
            // same int array.
            mHistogram = other.mHistogram;
            mHistogramHeightFromBinScale = other.mHistogramHeightFromBinScale;
            mHistogramHeightFromBinOffset = other.mHistogramHeightFromBinOffset;

            // The pixel counts and the diagnostic image are deep-copied, so each result owns its
            // own instances.
            mPixelCounts = null;
            if(other.mPixelCounts != null)
                mPixelCounts = new Cog3DRangeImagePixelCounts(other.mPixelCounts);
            if (other.mPixelCountsDiagImage != null)
                mPixelCountsDiagImage = other.mPixelCountsDiagImage.Copy(CogImageCopyModeConstants.CopyPixels);
            mPixelCountsDiagImageOffsetX = other.mPixelCountsDiagImageOffsetX;
            mPixelCountsDiagImageOffsetY = other.mPixelCountsDiagImageOffsetY;
        }

        /// <summary>
        /// Create a new instance of this class - public default constructor.
        /// </summary>
        public Cog3DRangeImageHeightCalculatorResult()
        {
            // A default result has a null histogram, so both bin conversion methods throw until
            // data is set.
            mMean = 0;
            mMedian = 0;
            mMinimum = 0;
            mMaximum = 0;
            mLowTail = 0;
            mHighTail = 0;
            mMeanPlusStdDevMult = 0;
            mStdDevMult = 0;
            mHistogram = null;
            mHistogramHeightFromBinScale = 0;
            mHistogramHeightFromBinOffset = 0;
            mPixelCounts = null;
            mPixelCountsDiagImage = null;
            mPixelCountsDiagImageOffsetX = 0;
            mPixelCountsDiagImageOffsetY = 0;
        }

        /// <SUMMARY>
        /// The mean height (image coordinate system units).
        /// </SUMMARY>
        public double Mean
        {
            get { return mMean; }
        }

        /// <SUMMARY>
        /// The median height (image coordinate system units).
        /// </SUMMARY>
        public double Median
        {
            get { return mMedian; }
        }

        /// <SUMMARY>
        /// The minimum height (image coordinate system units).
        /// </SUMMARY>
        public double Minimum
        {
            get { return mMinimum; }
        }

        /// <SUMMARY>
        /// The maximum height (image coordinate system units).
        /// </SUMMARY>
        public double Maximum
        {
            get { return mMaximum; }
        }

        /// <SUMMARY>
        /// The low tail height (image coordinate system units).
        /// </SUMMARY>
        public double LowTail
        {
            get { return mLowTail; }
        }

        /// <SUMMARY>
        /// The high tail height (image coordinate system units).
        /// </SUMMARY>
        public double HighTail
        {
            get { return mHighTail; }
        }

        /// <SUMMARY>
        /// The mean height plus the standard deviation multiplied by StdDevMult.
        /// </SUMMARY>
        public double MeanPlusStdDevMult
        {
            get { return mMeanPlusStdDevMult; }
        }

        /// <SUMMARY>
        /// The standard deviation multiplier used for MeanPlusStdDevMult.
        /// </SUMMARY>
        public double StdDevMult
        {
            get { return mStdDevMult; }
        }

        /// <SUMMARY>
        /// The height histogram.
        /// </SUMMARY>
        public int[] Histogram
        {
            get { return mHistogram; }
        }

        /// <SUMMARY>
        /// The scale that maps a histogram bin index to a height.
        /// </SUMMARY>
        public double HistogramHeightFromBinScale
        {
            get { return mHistogramHeightFromBinScale; }
        }

        /// <SUMMARY>
        /// The offset that maps a histogram bin index to a height.
        /// </SUMMARY>
        public double HistogramHeightFromBinOffset
        {
            get { return mHistogramHeightFromBinOffset; }
        }

        /// <summary>
        /// The number of pixels used in calculations on the previous run. 
        /// The units are image coordinate pixels (integer count).
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.LastResult)]
        public Cog3DRangeImagePixelCounts PixelCounts
        {
            get { return mPixelCounts; }
        }

        /// <summary>
        /// A diagnostic image (black background) where white foreground pixel
        /// were included in the metrology calculations on the last run.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.LastResult)]
        public CogImage8Grey PixelCountsDiagImage 
        {
            get { return mPixelCountsDiagImage; }
        }

        /// <summary>
        /// The x-coordinate offset (image coordinates) of the PixelCountsDiagImage property.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.LastResult)]
        public int PixelCountsDiagImageOffsetX
        {
            get { return mPixelCountsDiagImageOffsetX; }
        }

        /// <summary>
        /// The y-coordinate offset (image coordinates) of the PixelCountsDiagImage property.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.LastResult)]
        public int PixelCountsDiagImageOffsetY
        {
            get { return mPixelCountsDiagImageOffsetY; }
        }

        /// <summary>
        /// Returns the height that corresponds to the specified histogram bin.
        /// </summary>
        /// <param name="bin">The histogram bin index.</param>
        public double GetHeightFromHistogramBin(int bin)
        {
            // The field is read once into a local, and the null and bounds checks are done on that
            // same array.
            int[] histogram = mHistogram;
            if (histogram == null)
                throw new InvalidOperationException("The result does not contain histogram data.");

            // Valid bins run from 0 to Length-1. A null histogram or an out-of-range bin throws
            // instead of extrapolating a height.
            if (bin < 0 || bin > histogram.Length - 1)
                throw new InvalidOperationException("The supplied bin index is outside the range of histogram data.");

            // The mapping is linear. For example, with scale 0.5 and offset 10, bin 4 gives a
            // height of 12.
            return mHistogramHeightFromBinScale * bin + mHistogramHeightFromBinOffset;
        }

        /// <summary>
        /// Returns the histogram bin that contains the specified height.
        /// </summary>
        /// <param name="height">The height (image coordinate system units).</param>
        public int GetHistogramBinFromHeight(double height)
        {
            int[] histogram = mHistogram;
            if (histogram == null)
                throw new InvalidOperationException("The result does not contain histogram data.");

            double scale = mHistogramHeightFromBinScale;
            // A zero scale would divide by zero below, so it is rejected.
            if (scale == 0)
                throw new InvalidOperationException("The histogram height transform is invalid.");

            // Adding 0.5 and then casting rounds to the nearest bin. With scale 0.5 and offset 10,
            // height 11.2 gives 2.4 + 0.5 = 2.9, so bin 2. Math.Floor rounds down, so a negative
            // value before the cast becomes a negative bin.
            int bin = (int)Math.Floor((height - mHistogramHeightFromBinOffset) / scale + 0.5);
            if (bin < 0 || bin > histogram.Length - 1)
                throw new InvalidOperationException("The bin index is outside the range of histogram data.");

            return bin;
        }
    }
}
