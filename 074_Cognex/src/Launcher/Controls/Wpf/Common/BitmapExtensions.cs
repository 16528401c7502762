/*
 * Converts a WPF BitmapImage to a GDI+ Bitmap by passing it through a BMP-encoded memory stream.
 */
namespace Cognex.Launcher.Controls.Wpf.Common
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Media.Imaging;

    public static class BitmapExtensions
    {
        public static Bitmap ToBitmap(this BitmapImage bitmapImage)
        {
            using (var outStream = new MemoryStream())
            {
                var enc = new BmpBitmapEncoder();

                enc.Frames.Add(BitmapFrame.Create(bitmapImage));
                enc.Save(outStream);

                using (var intermediate = new Bitmap(outStream))
                {
                    // Copying detaches the result from the stream, which is disposed on return.
                    return new Bitmap(intermediate);
                }
            }
        }
    }
}
