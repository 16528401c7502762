namespace Cognex.Designer.Database.IDE
{
    /// <summary>
    /// Pack URIs of the database IDE's images (130's database navigator names it).
    /// </summary>
    internal static class ImagePaths
    {
        public const string ExportTable = "pack://application:,,,/Cognex.Designer.Database.IDE;component/Icons/ExportTable.png";
    }
}
