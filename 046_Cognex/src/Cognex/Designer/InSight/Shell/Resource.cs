namespace Cognex.Designer.InSight.Shell
{
    /// <summary>
    /// The shell's strings (texts read from their names).
    /// </summary>
    internal static class Resource
    {
        internal static string ApplicationFoldersErrorMessage => "The application folders could not be read.";
    }
}
