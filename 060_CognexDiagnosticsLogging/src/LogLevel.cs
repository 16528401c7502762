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

        // The names the designer's log targets give the two levels (parts 046, 223, 279 and others).
        Information = Info,
        Warning = Warn,
        Critical = Fatal,
    }
}
