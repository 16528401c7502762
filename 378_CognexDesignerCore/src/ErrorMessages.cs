namespace Cognex.Designer.Core
{
    /// <summary>
    /// Messages of the core's error log entries.
    /// </summary>
    internal static class ErrorMessages
    {
        /// <summary>{0}: the address whose component could not be resolved.</summary>
        public const string ResolvedFailed = "Resolving the component at '{0}' failed.";
    }
}
