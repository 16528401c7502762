namespace Cognex.Designer.Sequences.Resources
{
    /// <summary>
    /// Texts that the garbage collection manager of the tasks writes to the log, and the record
    /// service's name and log text (part 352's RecordService names them here).
    /// </summary>
    internal static class Strings
    {
        internal const string GCManager_DynamicCollection = "Full garbage collection (blocking: {0}) after {1} task cycles.";
        internal const string GCManager_GenerationCount = "Garbage collection of generation {0} after {1} task cycles.";
        internal const string GCManager_NoCollection = "No garbage collection needed after {0} task cycles.";
        internal const string RecordingDisplayNameService = "Recording";
        internal const string TotalProcessingTime = "Total processing time: {0}";
        internal const string GetPlaybackNameError = "The name of the playback could not be read.";
    }
}
