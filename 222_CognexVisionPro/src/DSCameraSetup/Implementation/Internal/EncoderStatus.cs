/*
 * Plain data holder for encoder and line-rate figures, with internal auto-properties and no logic
 * or validation. Callers fill it in, and QuerySuccessful records a success flag alongside the
 * values.
 */
namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region internal class EncoderStatus
    internal class EncoderStatus
    {
        #region internal double DistancePerLine { get; set; }
        internal double DistancePerLine { get; set; }
        #endregion internal double DistancePerLine { get; set; }

        #region internal double MaximumLineFrequency { get; set; }
        internal double MaximumLineFrequency { get; set; }
        #endregion internal double MaximumLineFrequency { get; set; }

        #region internal double MaximumMotionSpeed { get; set; }
        internal double MaximumMotionSpeed { get; set; }
        #endregion internal double MaximumMotionSpeed { get; set; }

        #region internal int EncoderCount { get; set; }
        internal int EncoderCount { get; set; }
        #endregion internal int EncoderCount { get; set; }

        #region internal double LineFrequency { get; set; }
        internal double LineFrequency { get; set; }
        #endregion internal double LineFrequency { get; set; }

        #region internal double CycleTimeUSec { get; set; }
        internal double CycleTimeUSec { get; set; }
        #endregion internal double CycleTimeUSec { get; set; }

        #region internal bool QuerySuccessful { get; set; }
        internal bool QuerySuccessful { get; set; }
        #endregion internal bool QuerySuccessful { get; set; }

        #region internal double? MeasuredEncoderFrequency { get; set; }
        /// <summary>
        /// Nullable, so a missing measured frequency stays distinct from a measured value of zero.
        /// </summary>
        internal double? MeasuredEncoderFrequency { get; set; }
        #endregion internal double? MeasuredEncoderFrequency { get; set; }
    }
    #endregion internal class EncoderStatus
}
