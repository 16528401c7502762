using System;

namespace Cognex.InSight.Internal.Util
{
    /// <summary>
    ///     Exception helper functions.
    /// </summary>
    internal static class Exceptions
    {
        /// <summary>
        /// Sign bit set, so every grid calibration code built from it is negative and reaches the
        /// error branch of ThrowOnError.
        /// </summary>
        private const int ErrorSeverity = unchecked((int) 0x80000000);
        private const int GroupSize = 32;
        /// <summary>
        /// Grid calibration codes start at ErrorSeverity + 99 * 32 + 1, i.e. offset 3169 into the
        /// error range.
        /// </summary>
        private const int GridCalibrationErrorGroup = 99;

        /// <summary>
        ///     Test for an exception based on a status value.
        /// </summary>
        /// <param name="status">Return value from an API call.</param>
        /// <param name="formatGeneralErrorMessage">
        ///     Function that formats a general error message. If there is no additional message
        ///     it returns null. If null is passed in for this function we use the default error
        ///     message.
        /// </param>
        public static void ThrowOnError(int status,
                                        System.Func<int, string> formatGeneralErrorMessage)
        {
            // Any non-negative status other than BadArgument, including zero, counts as success
            // and returns without throwing.
            if (status >= 0 && status != (int) CvtErrorCodes.BadArgument)
            {
                // Success, no exception
            }
            else
            {
                switch (status)
                {

                // BadArgument is positive (0x10000009), so it is the only non-negative status that
                // enters the switch.
                case (int) CvtErrorCodes.BadArgument:
                    throw new ArgumentOutOfRangeException();

                case (int) CvtErrorCodes.GridCalibrationBadParameter:
                    throw new ArgumentException();

                case (int) CvtErrorCodes.GridCalibrationInvalidFeature:
                    throw new ArgumentException(Strings.CalibrateGrid_FeatureNotFound);

                case (int) CvtErrorCodes.GridCalibrationInvalidGridType:
                    throw new ArgumentException(Strings.CalibrateGrid_UnsupportedGridType);

                case (int) CvtErrorCodes.GridCalibrationNoFeatures:
                    throw new SolmetorCalibrationException(Strings.CalibrateGrid_InsufficientFeatures);

                case (int) CvtErrorCodes.GridCalibrationCalibrationFailed:
                    throw new SolmetorCalibrationException(Strings.CalibrateGrid_CalibrationFailed);

                case (int) CvtErrorCodes.GridCalibrationNoFiducial:
                    throw new SolmetorCalibrationException(Strings.CalibrateGrid_FiducialNotFound);

                case (int) CvtErrorCodes.GridCalibrationNoSpacingMark:
                    throw new SolmetorCalibrationException(Strings.CalibrateGrid_SpacingMarkNotFound);

                case (int) CvtErrorCodes.GridCalibrationSingular:
                    throw new SolmetorCalibrationException(Strings.CalibrateGrid_InaccurateCalibration);

                case (int) CvtErrorCodes.GridCalibrationFailedCorrespondence:
                    throw new SolmetorCalibrationException(Strings.CalibrateGrid_MissingRequiredFeatures);

                // Only this calibration case includes the numeric status in its message.
                case (int) CvtErrorCodes.GridCalibrationNotInstalled:
                    throw new SolmetorCalibrationException(string.Format(Strings.CalibrateGrid_CalibrationFailedErrorCode, status));
                
                // Any unmapped negative status ends up here as a plain Exception.
                default:
                    string message = string.Empty;
                    if (formatGeneralErrorMessage != null)
                    {
                        try
                        {
                            // A failing formatter must not replace the status error with its own
                            // exception, so its failure is swallowed and the default message used.
                            message = formatGeneralErrorMessage(status);
                        }
                        catch (Exception)
                        {
                            message = string.Empty;
                        }
                    }

                    // If we got a NULL or empty message use the default
                    if (String.IsNullOrEmpty(message))
                    {
                        message = String.Format(Strings.Error_Message, status);
                    }

                    throw new Exception(message);
                }
            }
        }

        /// <summary>
        ///     Test for an exception based on a status value.
        /// </summary>
        /// <param name="status">Return value from an API call.</param>
        public static void ThrowOnError(int status)
        {
            // Passing null always yields the default status message for unmapped codes.
            ThrowOnError(status,
                         null);
        }

        // CVT error codes.
        internal enum CvtErrorCodes
        {
            /// <summary>
            /// Positive value, unlike the grid calibration codes below.
            /// </summary>
            BadArgument = 0x10000009,

            // CalibrateGrid
            GridCalibrationBadParameter = ErrorSeverity + (GridCalibrationErrorGroup * GroupSize) + 1,
            /// <summary>
            /// Each following code is one more than the previous, so the ten grid calibration codes
            /// are consecutive; inserting one shifts all later values and must match the native
            /// side.
            /// </summary>
            GridCalibrationInvalidFeature = GridCalibrationBadParameter + 1,
            GridCalibrationInvalidGridType = GridCalibrationInvalidFeature + 1,
            GridCalibrationNoFeatures = GridCalibrationInvalidGridType + 1,
            GridCalibrationCalibrationFailed = GridCalibrationNoFeatures + 1,
            GridCalibrationNoFiducial = GridCalibrationCalibrationFailed + 1,
            GridCalibrationNoSpacingMark = GridCalibrationNoFiducial + 1,
            GridCalibrationSingular = GridCalibrationNoSpacingMark + 1,
            GridCalibrationFailedCorrespondence = GridCalibrationSingular + 1,
            GridCalibrationNotInstalled = GridCalibrationFailedCorrespondence + 1,
        };
    } // end class Exceptions
} // end namespace Cognex.InSight.Internal.Util
