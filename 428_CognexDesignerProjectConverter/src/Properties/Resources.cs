namespace Cognex.Designer.ProjectConverter.Properties
{
    /// <summary>
    /// The converter's string resources (the .resx is not in the sources): only the entry the start reads.
    /// </summary>
    internal static class Resources
    {
        // value not in the sources: the arguments as Program.Main reads them
        internal static string Usage =>
            "Usage: ProjectConverter format:<.cpj|.crf|.crs|.cdf> sourcePath:<file> destinationPath:<file> [templatesPath:<password>]";
    }
}
