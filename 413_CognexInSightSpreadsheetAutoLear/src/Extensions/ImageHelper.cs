/*
 * Fetches an image from an In-Sight device over HTTP and turns the returned Bitmap into a WPF
 * BitmapImage. It does this by saving the bitmap as PNG to memory and decoding that stream.
 */
using Cognex.InSight;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Extensions
{
    public static class ImageHelper
    {
        private static BitmapImage ConvertBitmapToBitmapImage(Bitmap bitmap)
        {
            BitmapImage bitmapImage = null;
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                // The stream is rewound so the decoder reads the PNG from its start.
                stream.Position = 0L;
                bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = stream;
                // OnLoad makes EndInit decode fully, so the image stays usable after the stream is
                // disposed.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
            }
            return bitmapImage;
        }

        public static BitmapImage GetImageFromInSight(this SolmetorInSight inSight, string url)
        {
            // The source bitmap is disposed once converted, because the BitmapImage already holds
            // its own decoded pixels.
            using (var bitmap = inSight.CogSocket.GetImageByHttp(url, null, null, null, null, null, null, "0", "0"))
            {
                return ConvertBitmapToBitmapImage(bitmap);
            }
        }
    }
}
