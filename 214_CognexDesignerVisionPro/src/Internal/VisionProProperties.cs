namespace Cognex.Designer.VisionPro.Internal
{
    /// <summary>
    /// Names of the outputs of the part's cameras (no part held them; written from their callers: VisionProCamera
    /// names its image output "Image").
    /// </summary>
    internal static class VisionProProperties
    {
        public const string Image = "Image";
    }
}
