namespace Cognex.Designer.ProjectConverter
{
    /// <summary>
    /// Exit codes returned by the converter.
    /// </summary>
    public static class ErrorCodes
    {
        /// <summary>
        /// Zero means success and any other value is a failure, following the process exit code
        /// convention.
        /// </summary>
        public const int Success = 0;
        public const int InvalidArg = 1;
        public const int UnexpectedError = 2;
    }
}
