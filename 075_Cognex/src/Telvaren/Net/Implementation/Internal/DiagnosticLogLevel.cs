namespace Cognex.Telvaren.Net.Implementation.Internal
{
    /// <summary>
    /// Provides the severity levels for diagnostic logging.
    /// </summary>
    public enum DiagnosticLogLevel
    {
        /// <summary>
        /// Levels increase with severity, so comparisons such as level &gt;= Warning can be used to
        /// filter.
        /// </summary>
        Trace = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Fatal = 5,
    }
}
