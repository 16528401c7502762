namespace Cognex.Designer.VisionPro.IDE.Internal.Services
{
    /// <summary>
    /// Resource paths of the images that the IDE's documents show as their icons (read with
    /// AssemblyResourceLoader.GetImage). The value is chosen plainly, in the style of the tool
    /// block editor's "Icons/ToolBlock.png": no source gives it.
    /// </summary>
    internal static class ImageSourceNames
    {
        /// <summary>The camera (acquisition) document's icon.</summary>
        public const string AcquisitionImage = "Icons/Acquisition.png";
    }
}
