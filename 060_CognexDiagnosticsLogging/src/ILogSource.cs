namespace Cognex.Diagnostics.Logging
{
    using System;

    /// <summary>
    /// A class that writes to the log under its own type's logger through the extension methods below.
    /// </summary>
    public interface ILogSource
    {
    }

    public static class LogSourceExtensions
    {
        public static void LogInfo(this ILogSource source, string message)
        {
            LogManager.GetLogger(source.GetType()).Info(message);
        }

        public static void LogErrorException(this ILogSource source, string message, Exception exception)
        {
            LogManager.GetLogger(source.GetType()).ErrorException(message, exception);
        }
    }
}
