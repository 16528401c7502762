namespace Cognex.Explorer.ProcHost
{
    /// <summary>
    /// The process host's texts (its resource table is not in the sources).
    /// </summary>
    internal static class Strings
    {
        // value not in the sources: read from the key's name
        internal static string ProcIpcHost_UnableToFindEntryPoint => "Unable to find the entry point.";
    }
}
