using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics;
using System.Reflection;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.LineMax
{
    /// <summary>
    /// Represents the location of a valid edge found by <see cref="CogLineMaxTool"/> or one
    /// of its descendents.
    /// </summary>
    [Serializable]
    public class CogLineMaxEdgePoint : CogSerializableObjectBase
    {
        #region Private members and initialization
        readonly double mX;
        readonly double mY;
        readonly double mIntensity;
        readonly double mGradientX;
        readonly double mGradientY;
        readonly double mNormalizedGradientX;
        readonly double mNormalizedGradientY;
        readonly double mProjectionLength;
        readonly int mProjectionRegionIndex;
        readonly int mImageIndex;

        /// <summary>
        /// These are cached values that are computed on first read. A null value means the cache
        /// has not been filled yet.
        /// </summary>
        double? mGradientDirection = null;
        double? mGradientMagnitude = null;
        double? mMaxIntensity = null;
        #endregion Private members and initialization

        #region Serialization
        /// <summary>
        ///  Deserialization constructor
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="ctxt">Streaming context for serialization.</param>
        protected CogLineMaxEdgePoint(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        { }
        #endregion Serialization

        public CogLineMaxEdgePoint(CogLineMaxEdgePoint other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mX = other.mX;
            mY = other.mY;
            mIntensity = other.mIntensity;
            mGradientX = other.mGradientX;
            mGradientY = other.mGradientY;
            mNormalizedGradientX = other.mNormalizedGradientX;
            mNormalizedGradientY = other.mNormalizedGradientY;
            mProjectionLength = other.mProjectionLength;
            mProjectionRegionIndex = other.mProjectionRegionIndex;
            mImageIndex = other.mImageIndex;
            // mGradientMagnitude is not copied, so the copy recomputes it on first read from the
            // copied gradient and maximum intensity.
            mGradientDirection = other.mGradientDirection;
            mMaxIntensity = other.mMaxIntensity;
        }

        #region Public properties
        /// <summary>
        /// The x-coordinate of the edge location, in the virtual zoomed image used for scale-invariant edge detection.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        public double X { get { return mX; } }

        /// <summary>
        /// The y-coordinate of the edge location, in the virtual zoomed image used for scale-invariant edge detection.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        public double Y { get { return mY; } }

        /// <summary>
        /// The pixel intensity gradient direction, in radians.
        /// </summary>
        /// <remarks>
        /// The gradient direction is calculated as atan2(y,x); 90 degrees (pi/2) counter-clockwise
        /// from the gradient direction gives the line direction for dark-to-light edges.
        /// </remarks>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        [CogPropertyTypeAdapter(typeof(CogRadian))]
        public double GradientDirection
        {
            get
            {
                // The direction is computed lazily and then cached. This is sound only because the
                // gradient fields are readonly.
                if (mGradientDirection == null)
                    mGradientDirection = Math.Atan2(mGradientY, mGradientX);
                return (double)mGradientDirection;
            }
        }

        /// <summary>
        /// The pixel intensity gradient magnitude,
        /// sqrt(GradientX * GradientX + GradientY * GradientY), limited
        /// to a maximum value of 255.0 for 8-bit input images or 65535.0
        /// for 16-bit images.
        /// </summary>
        /// <remarks>
        /// The GradientMagnitude is capped at the maximum input gray
        /// value because for very large values of GradientKernelSize and
        /// ProjectionLength the Sobel filter can produce intermediate gradient
        /// values much higher than 255, and the gradient magnitude actually
        /// can exceed 255. To preserve numerical stability and results consistency
        /// between the current implementation and any potential future
        /// implementation, the magnitude is capped at 255.
        /// </remarks>
        [CogFilterThreshold(CogFilterThresholdConstants.MicroscopeTools)]
        public double GradientMagnitude
        {
            get
            {
                if (mGradientMagnitude == null)
                {
                    // This is the Euclidean length of the gradient. For example, GradientX = 3 and
                    // GradientY = 4 gives a magnitude of 5.
                    var rawGradientMagnitude = Math.Sqrt(mGradientX * mGradientX + mGradientY * mGradientY);

                    // When no maximum intensity was supplied, the 8-bit limit of 255 is used.
                    var maxIntensity = mMaxIntensity ?? 255.0;
                    if (rawGradientMagnitude > maxIntensity)
                    {   //  See comment in the API comments above.
                        // Overshoot beyond the gray-value maximum is expected to be only rounding
                        // error. The assert checks that the raw value is within 0.0001 of the cap
                        // before the value is clamped.
                        Debug.Assert(ReflectionUtils.cfRealEq(rawGradientMagnitude, maxIntensity, 0.0001));
                        // The magnitude is clamped to the maximum gray value. For example, a raw
                        // magnitude of 255.00005 on an 8-bit image is reported as 255.
                        mGradientMagnitude = maxIntensity;
                    }
                    else
                        mGradientMagnitude = rawGradientMagnitude;
                }
                return (double)mGradientMagnitude;
            }
        }

        /// <summary>
        /// The estimated edge intensity.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double Intensity { get { return mIntensity; } }

        /// <summary>
        /// The pixel intensity gradient, in the x-direction.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double GradientX { get { return mGradientX; } }

        /// <summary>
        /// The pixel intensity gradient, in the y-direction.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double GradientY { get { return mGradientY; } }

        /// <summary>
        /// The intensity-normalized gradient value, in the x-direction.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double IntensityNormalizedGradientX { get { return mNormalizedGradientX; } }

        /// <summary>
        /// The intensity-normalized gradient value, in the y-direction.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double IntensityNormalizedGradientY { get { return mNormalizedGradientY; } }

        /// <summary>
        /// The length, in pixels, of the projection on either side of the
        /// line center that was used to calculate the gradient at this point.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double ProjectionLengthInPixels { get { return mProjectionLength; } }

        /// <summary>
        /// The projection region in which this edge was found, indexed from 0
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public int ProjectionRegionIndex { get { return mProjectionRegionIndex; } }

        /// <summary>
        /// The field of view from which this point was computed, indexed from 0.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public int FOVIndex { get { return mImageIndex; } }

        #endregion Public properties
    }

    /// <summary>
    /// Represents a collection of <see cref="CogLineMaxEdgePoint"/> objects.
    /// </summary>
    [Serializable]
    [System.Reflection.DefaultMember("Item")]
    public class CogLineMaxEdgePointCollection : CogReadOnlyCollection<CogLineMaxEdgePoint>
    {
        #region Serialization
        /// <summary>
        ///  Deserialization constructor
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="ctxt">Streaming context for serialization.</param>
        protected CogLineMaxEdgePointCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        { }
        #endregion Serialization

        public CogLineMaxEdgePointCollection(CogLineMaxEdgePointCollection other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            // Each point is copied deeply into a new list, so the copy shares no point objects
            // with the source collection.
            var list = new List<CogLineMaxEdgePoint>(other.Count);
            for (int i = 0; i < other.Count; ++i)
                list.Add(new CogLineMaxEdgePoint(other[i]));
            mInnerList = new ReadOnlyCollection<CogLineMaxEdgePoint>(list);
        }

        private CogLineMaxEdgePointCollection(IEnumerable<CogLineMaxEdgePoint> items)
               : base(new List<CogLineMaxEdgePoint>(items))
        {
        }

        /// <summary>
        /// Unlike the copy constructor, this shares the point objects themselves and copies only
        /// the list that holds them.
        /// </summary>
        internal static CogLineMaxEdgePointCollection CreateShallowCopy(IEnumerable<CogLineMaxEdgePoint> items)
        {
            return new CogLineMaxEdgePointCollection(items);
        }

        #region Internal Methods
        internal unsafe CogLineMaxEdgePointCollection(std.ccLineMaxEdgePointVector* items, double projectionLength, double maxIntensity)
            : base(cfConvert(items, projectionLength, maxIntensity))
        {
        }

        private static unsafe List<CogLineMaxEdgePoint> cfConvert(std.ccLineMaxEdgePointVector* norbelorItems, double projectionLength, double maxIntensity)
        {
            // The native size is an unsigned 64-bit value. Casting it to int gives the initial
            // list capacity and assumes the count fits in an int.
            var list = new List<CogLineMaxEdgePoint>((int)ccLineMaxEdgePointVector_Size(norbelorItems));

            for (ulong i = 0; i < ccLineMaxEdgePointVector_Size(norbelorItems); ++i)
            {
                // Every point receives the same projection length and maximum intensity, the ones
                // passed in for the whole result.
                var pt = new CogLineMaxEdgePoint(ccLineMaxEdgePointVector_At(norbelorItems, i), projectionLength, maxIntensity);
                list.Add(pt);
            }

            return list;
        }
        #endregion Internal Methods

    }
}
