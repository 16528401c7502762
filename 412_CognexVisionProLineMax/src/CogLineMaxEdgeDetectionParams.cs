using System;
using System.Diagnostics;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.LineMax.Implementation.Resources;

namespace Cognex.VisionPro.LineMax
{
    /// <summary>
    /// Defines the search kernel used to compute the gradient and the contrast/polarity thresholds.
    /// </summary>
    [Serializable]
    public class CogLineMaxEdgeDetectionParams : CogSerializableChangedEventBase
    {
        private double mGradientFieldSize;
        private double mProjectionLength;
        private double mContrastThreshold;
        private double mNormalizedContrastThreshold;

        #region Serialization

        /// <summary>
        ///  Deserialization constructor for <see cref="CogLineMaxEdgeDetectionParams"/>
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="ctxt">Streaming context for serialization.</param>
        protected CogLineMaxEdgeDetectionParams(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
        #endregion Serialization

        /// <summary>
        /// Copies a <see cref="CogLineMaxEdgeDetectionParams"/>.
        /// </summary>
        /// <param name="other"></param>
        public CogLineMaxEdgeDetectionParams(CogLineMaxEdgeDetectionParams other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mGradientFieldSize = other.mGradientFieldSize;
            mProjectionLength = other.mProjectionLength;
            mContrastThreshold = other.mContrastThreshold;
            mNormalizedContrastThreshold = other.mNormalizedContrastThreshold;
        }

        #region Public Properties
        /// <summary>
        /// The size of the convolution kernel, in pixels, used to compute the image gradient.
        /// This field controls the amount of smoothing that is applied to the image.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double GradientKernelSizeInPixels
        {
            get { return mGradientFieldSize; }
            set
            {
                // The kernel size must lie in [1, 64]. The bounds are inclusive, so both 1.0 and
                // 64.0 are accepted.
                if ((value < 1.0) ||
                    (value > 64.0))
                {
                    throw new ArgumentOutOfRangeException("GradientKernelSizeInPixels",
                        CogLocalizer.FormatString(
                            typeof(CogCoreResourceKeys),
                            CogCoreResourceKeys.RkInvalidArgRange_3,
                            "value", 1.0, 64.0));
                }

                // Setting the current value again raises no change event.
                if (value != mGradientFieldSize)
                {
                    // The subject is a bit mask. It gains the projection flag when the projection
                    // is changed as a side effect, so one event reports both properties.
                    long subject = SfGradientKernelSizeInPixels;

                    // If the new gradient is larger than the projection, increase
                    // the projection to fit it.
                    if (value > mProjectionLength)
                    {
                        mProjectionLength = value;
                        subject |= SfProjectionLengthInPixels;
                    }

                    // The kernel field is assigned after the projection is adjusted, so OnChanged
                    // runs only once both fields are consistent.
                    mGradientFieldSize = value;

                    OnChanged(subject);
                }
            }
        }

        /// <summary>
        /// The length, in pixels, of the projection region at the center of the search kernel.
        /// Projection increases the sensitivity of the gradient computation to small changes 
        /// in edge direction.
        /// <para/>
        /// To reduce the effect of noise in the edge detection, increase this value without
        /// modifying <see cref="GradientKernelSizeInPixels"/> . The runtime of the sparse search
        /// is linear in the value of <see cref="GradientKernelSizeInPixels"/> but independent of
        /// the value of <see cref="ProjectionLengthInPixels"/> . 
        /// <para/>
        /// To increase geometry robustness, you should first increase 
        /// <see cref="ProjectionLengthInPixels"/> and only increase
        /// <see cref="GradientKernelSizeInPixels"/> if more averaging is needed.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double ProjectionLengthInPixels
        {
            get { return mProjectionLength; }
            set
            {
                // The projection has no upper limit here. Its lower limit of 1 matches the
                // kernel's minimum, so shrinking the kernel to match the projection can never make
                // the kernel invalid.
                if (value < 1.0)
                {
                    throw new ArgumentOutOfRangeException("ProjectionLengthInPixels",
                        CogLocalizer.FormatString(
                            typeof(CogCoreResourceKeys),
                            CogCoreResourceKeys.RkInvalidArgGE_2,
                            "value", 1.0));
                }

                if (value != mProjectionLength)
                {
                    long subject = SfProjectionLengthInPixels;

			        // Ensure that the projection region is at least as large as
			        // the gradient kernel.
			        if (value < mGradientFieldSize)
			        {
				        mGradientFieldSize = value;
				        subject |= SfGradientKernelSizeInPixels;
			        }

                    mProjectionLength = value;

                    OnChanged(subject);
                }
            }
        }

        /// <summary>
        /// The minimum intensity difference of a valid edge.
        /// The contrast of a line is maximum b-a, where a and b are the closest 
        /// darker and lighter pixels to the line location.
        /// </summary>
        /// <value>
        /// double (0 to 65535)
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double ContrastThreshold
        {
            get { return mContrastThreshold; }
            set
            {
                // The upper limit of 65535 is the largest 16-bit gray value.
                if ((value < 0.0) ||
                    (value > 65535.0))
                {
                    throw new ArgumentOutOfRangeException("ContrastThreshold",
                        CogLocalizer.FormatString(
                            typeof(CogCoreResourceKeys),
                            CogCoreResourceKeys.RkInvalidArgRange_3,
                            "value", 0.0, 65535.0));
                }

                if (value != mContrastThreshold)
                {
                    mContrastThreshold = value;
                    OnChanged(SfContrastThreshold);
                }
            }
        }

        /// <summary>
        /// The minimum normalized intensity difference of a valid edge.
        /// The normalized contrast of a line is maximum b-a, where a and b are the closest 
        /// darker and lighter pixels to the line location, scaled into the range [0, 1].
        /// </summary>
        /// <value>
        /// double (0 to 1)
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Adaptive)]
        public double NormalizedContrastThreshold
        {
            get { return mNormalizedContrastThreshold; }
            set
            {
                if ((value < 0.0) ||
                    (value > 1.0))
                {
                    string msg = CogLocalizer.FormatString(
                        typeof(CogCoreResourceKeys),
                        CogCoreResourceKeys.RkInvalidArgRange_3,
                        "value", 0.0, 1.0);

                    throw new ArgumentOutOfRangeException("NormalizedContrastThreshold", msg);
                }

                if (value != mNormalizedContrastThreshold)
                {
                    mNormalizedContrastThreshold = value;
                    OnChanged(SfNormalizedContrastThreshold);
                }
            }
        }
        #endregion Public Properties

        #region Internal Methods
        internal unsafe void CopyTo(ccLineMaxEdgeDetectionParams* dest)
        {
            // ProjectionLengthInPixels is never below GradientKernelSizeInPixels, because each
            // setter raises the other value to keep that order; the quotient passed as the
            // projection multiple is therefore always at least 1.
            Debug.Assert(ProjectionLengthInPixels >= GradientKernelSizeInPixels);
            ccLineMaxEdgeDetectionParams_SetGradientKernelSizeInPixels(dest, GradientKernelSizeInPixels);
            // The native params hold the projection as a multiple of the kernel size, not as
            // pixels. For example, a kernel of 4 and a projection of 10 gives a multiple of 2.5.
            ccLineMaxEdgeDetectionParams_SetProjectionLengthMultiple(dest, ProjectionLengthInPixels / GradientKernelSizeInPixels);
            ccLineMaxEdgeDetectionParams_SetContrastThreshold(dest, ContrastThreshold);
            ccLineMaxEdgeDetectionParams_SetNormalizedContrastThreshold(dest, NormalizedContrastThreshold);
        }
        #endregion Internal Methods

        #region Internal Fields
        internal unsafe void CopyFrom(ccLineMaxEdgeDetectionParams* src)
        {
			// Change events are suspended while the four properties are set one at a time, so
			// listeners never see a half-copied state between the individual setters.
			CogChangedEventSuspender suspender =
				   new CogChangedEventSuspender(this);
			
			try
		    {
                // The kernel is set before the projection. If the projection were set first, a
                // projection smaller than the old kernel would shrink the kernel, and the kernel
                // setter could then raise the projection again.
                GradientKernelSizeInPixels = ccLineMaxEdgeDetectionParams_GetGradientKernelSizeInPixels(src);
                // This rebuilds pixels from the stored multiple. A multiple of 2.5 with a kernel
                // of 4 gives 10 pixels, which undoes the division done in CopyTo.
                ProjectionLengthInPixels = ccLineMaxEdgeDetectionParams_GetProjectionLengthMultiple(src) * ccLineMaxEdgeDetectionParams_GetGradientKernelSizeInPixels(src);
                ContrastThreshold = ccLineMaxEdgeDetectionParams_GetContrastThreshold(src);
                NormalizedContrastThreshold = ccLineMaxEdgeDetectionParams_GetNormalizedContrastThreshold(src);
            }
			finally
		    {
				// Disposing the suspender ends the suspension even when a setter throws because a
				// native value is out of range.
				suspender.Dispose();
            }
        }
        #endregion Internal Fields

        #region Constants
        /// <summary>
        /// Each Sf constant is a distinct bit, so flags can be combined with bitwise OR in change
        /// subjects. SfNextSf gives derived classes the first free bit.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfGradientKernelSizeInPixels = ( 1L << 0 );
        public const long SfProjectionLengthInPixels = ( 1L << 1 );
        public const long SfContrastThreshold = ( 1L << 2 );
        public const long SfNormalizedContrastThreshold = ( 1L << 3 );
        protected new const long SfNextSf = ( 1L << 4 );
        #endregion
    }

}
