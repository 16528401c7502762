namespace Cognex.Designer.VisionPro.Internal.Resources
{
    /// <summary>
    /// Fixed texts of the image recorders: the file extensions they write (with the dot) and the
    /// start of the message for a value they cannot record.
    /// </summary>
    internal static class Strings
    {
        public const string BmpExtension = ".bmp";

        public const string PngExtension = ".png";

        public const string SvgExtension = ".svg";

        public const string ErrorUnsupportValueTypeMessage = "The recorder does not support values of type ";
    }
}
