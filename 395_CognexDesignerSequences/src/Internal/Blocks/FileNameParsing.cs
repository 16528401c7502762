namespace Cognex.Designer.Sequences.Internal.Blocks
{
    /// <summary>
    /// The file name patterns of the recorder block: "{Timestamp" opens the recording time and its
    /// format, e.g. "{Timestamp:yyyyMMdd}" gives "20240101" (see RecorderBlock.FormatFileName).
    /// </summary>
    internal static class FileNameParsing
    {
        /// <summary>The pattern a new recorder block starts with: one file per record, named by its time to the millisecond.</summary>
        public const string DefaultFileNameFormat = "{Timestamp:yyyyMMdd_HHmmss_fff}";
    }
}
