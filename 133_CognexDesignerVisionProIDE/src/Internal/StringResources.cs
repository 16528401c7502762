namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// The strings part 133's image playback selector reads (the class is not in the sources): the open dialog's
    /// filter over the image files the playback takes.
    /// </summary>
    internal static class StringResources
    {
        public static string ImageFilter => "Image Files (*.bmp;*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.idb;*.cdb)|*.bmp;*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.idb;*.cdb|All Files (*.*)|*.*";
    }
}
