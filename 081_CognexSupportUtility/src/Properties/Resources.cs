namespace Cognex.SupportUtility.Properties
{
    /// <summary>
    /// The utility's strings (texts read from their names).
    /// </summary>
    internal static class Resources
    {
        internal static string FailedToDownloadLogFilesFromDevice0 => "Failed to download the log files from device {0}";
    }
}
