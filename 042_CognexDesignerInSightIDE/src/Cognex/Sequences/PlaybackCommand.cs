namespace Cognex.Sequences
{
    /// <summary>
    /// The names the playback commands show their tool windows by.
    /// </summary>
    public static class PlaybackCommand
    {
        /// <summary>
        /// The playback tool window's name (the name its ExportToolWindow gives).
        /// </summary>
        public const string PlaybackToolWindow = "playback";
    }
}
