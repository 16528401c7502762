namespace Cognex.Designer.Scripting.Internal
{
    /// <summary>
    /// Texts of the script content helpers. (A class in their own namespace: the StringResources
    /// class of the global namespace would otherwise be found first.)
    /// </summary>
    internal static class StringResources
    {
        internal const string ProjectIOContentNullMessage = "The project content holds no content values.";
    }
}
