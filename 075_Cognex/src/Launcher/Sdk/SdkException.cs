using System;

namespace Cognex.Launcher.Sdk
{
    /// <summary>
    /// Carries a numeric error code alongside the message.
    /// </summary>
    public class SdkException : Exception
    {
        /// <summary>
        /// The code is set only by the constructors and cannot change afterwards.
        /// </summary>
        private int _errorCode;
        public SdkException(int errorCode, string message) : base(message)
        {
            _errorCode = errorCode;
        }

        public SdkException(int errorCode, string message, Exception innerException) : base(message, innerException)
        {
            _errorCode = errorCode;
        }

        public int ErrorCode {  get { return _errorCode; } }

        /// <summary>
        /// Error codes shared by the services and the view models.
        /// </summary>
        public static class Common
        {
            /// <summary>The device gave no answer (a code that no other error uses).</summary>
            public const int DeviceNotResponding = 5;
        }
    }
}
