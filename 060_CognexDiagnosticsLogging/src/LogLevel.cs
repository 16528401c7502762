namespace Cognex.Diagnostics.Logging
{
    /// <summary>
    /// Severity of a log message, from the most detailed to the most severe.
    /// </summary>
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
    }
}
