namespace Cognex.VisionView.Common
{
    /// <summary>
    /// The characters that the image-save screens refuse in a path or a file name: the framework's
    /// own lists of the platform it runs on.
    /// </summary>
    internal static class PathExt
    {
        public static char[] GetInvalidPathChars()
        {
            return System.IO.Path.GetInvalidPathChars();
        }

        public static char[] GetInvalidFileNameChars()
        {
            return System.IO.Path.GetInvalidFileNameChars();
        }
    }
}
