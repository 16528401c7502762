namespace Cognex.Filmstrip.Properties
{
    /// <summary>
    /// The filmstrip's strings (texts read from their names).
    /// </summary>
    internal static class Resources
    {
        internal static string OK => "OK";
        internal static string Cancel => "Cancel";
        internal static string FilePath => "File path";
        internal static string CameraModel => "Camera model";
        internal static string RecordingDate => "Recording date";
        internal static string ProjectName => "Project name";
        internal static string FrameNameCannotBeEmpty => "The frame name cannot be empty.";
        internal static string NotAValidFileName => "The name is not a valid file name.";
        internal static string FileAlreadyExists => "A file with this name already exists.";
        internal static string CouldNotImportFilmstripDataText => "Could not import the filmstrip data.";
        internal static string ImportingFilmstrip => "Importing filmstrip...";
    }
}
