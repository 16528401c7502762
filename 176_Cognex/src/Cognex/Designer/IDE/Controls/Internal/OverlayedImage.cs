using System.Windows;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// Lays a status overlay over an icon (the device nodes of part 176 mark a device's connection this way).
    /// </summary>
    internal static class OverlayedImage
    {
        /// <summary>
        /// The overlay is drawn over the whole base image, at the base image's size.
        /// </summary>
        public static ImageSource CreateOverlayImage(ImageSource baseImage, ImageSource overlay)
        {
            var bounds = new Rect(0, 0, baseImage.Width, baseImage.Height);
            var drawing = new DrawingGroup();
            drawing.Children.Add(new ImageDrawing(baseImage, bounds));
            drawing.Children.Add(new ImageDrawing(overlay, bounds));
            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }
    }
}
