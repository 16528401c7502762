namespace ToolblockLoaders
{
    /// <summary>
    /// The project contents that the tool block loader reads (no part held them): the paths of the project's content
    /// files and the content type ids it looks for. The values are the names themselves; the sources do not give them
    /// but for the sequences' folder name, "SequencesAndScripts".
    /// </summary>
    internal static class ContentTypes
    {
        public const string CameraSetting = "CameraSetting";
        public const string ImageSources = "ImageSources";
        public const string SequencesAndScripts = "SequencesAndScripts";
        public const string VbScript = "VbScript";
        public const string VisualProject = "VisualProject";
    }
}
