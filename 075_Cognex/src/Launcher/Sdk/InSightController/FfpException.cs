namespace Cognex.Launcher.Sdk.InSightController
{
    using System;

    /// <summary>
    /// Exception class for FFP manager related errors.
    /// </summary>
    public class FfpException : SdkException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FfpException"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public FfpException(uint errorCode, string message, Exception innerException = null)
            : base((int)errorCode, message, innerException)
        {
        }

        /// <summary>
        /// Creates the exception.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>The exception.</returns>
        public static FfpException CreateException(uint errorCode)
        {
            // The uint is cast straight to the enum, so any code without a named member, including
            // zero, falls through to the generic settings message rather than failing.
            switch ((FfpErrorCodes)errorCode)
            {
                case FfpErrorCodes.BadParam:
                    // The numeric code is kept on the exception alongside the message, so callers
                    // can still branch on BadParam after the cast to int in the base constructor.
                    return new FfpException(errorCode, Properties.Resources.InvalidParameter);
                
                case FfpErrorCodes.InvalidStationName:
                    return new FfpException(errorCode, Properties.Resources.StationNameIsInvalid);

                // Every other code, known or not, gets one shared message; add a case here when a
                // new FfpErrorCodes member needs its own text.
                default:
                    return new FfpException(errorCode, Properties.Resources.ErrorInSettings);
            }
        }

        /// <summary>
        /// FFP Error codes.
        /// </summary>
        public enum FfpErrorCodes : uint
        {
            /// <summary>
            /// Invalid parameter passed on.
            /// </summary>
            BadParam = 0x80000002,

            /// <summary>
            /// Invalid station name set.
            /// </summary>
            InvalidStationName = 0x8000135C,
        }
    }
}
