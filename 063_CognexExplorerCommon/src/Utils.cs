using System.IO;
using System.Windows.Media.Imaging;


namespace Cognex.Explorer.Common
{
    public static class Utils
    {
        /// <summary>
        /// Serializes bitmapsource to a byte array
        /// </summary>
        /// <param name="imageSource">The bitmaps sources which is to be serialized</param>
        /// <returns>the byte array of the serialized bitmap</returns>
        internal static byte[] ImageSourceToArray(BitmapSource imageSource)
        {
            // A null source yields an empty array rather than null, so callers always get an
            // array; ArrayToImageSource treats that empty array as "no image" and returns null.
            return imageSource != null ? DedicatedThreadRunner.Run(() => ConvertToByteArray(imageSource)) : new byte[0];
        }

        /// <summary>
        /// Converts a bitmap source to byte array by encoding bitmap source to png format
        /// </summary>
        /// <param name="x">The bitmap object which is to be serialized</param>
        /// <returns>the byte array of logo data to be uploaded in png format</returns>
        private static byte[] ConvertToByteArray(BitmapSource x)
        {
            var encoder = new PngBitmapEncoder();
            // The PNG encoder needs a frame, so the source is wrapped in a single BitmapFrame; the
            // output holds exactly one image.
            encoder.Frames.Add(BitmapFrame.Create(x));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                // ToArray copies the buffer before the using block disposes the stream, so the
                // returned bytes stay valid.
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Deserializes byte array to bitmap source
        /// </summary>
        /// <param name="imageArray">The byte array which is to be deserialized</param>
        /// <returns>the deserialized bitmap</returns>
        internal static BitmapSource ArrayToImageSource(byte[] imageArray)
        {
            // A null array throws on Length instead of returning null; only a zero-length array
            // maps to a null image.
            return imageArray.Length != 0 ? DedicatedThreadRunner.Run(() => ConvertToBitmapSource(imageArray)) : null;
        }

        /// <summary>
        /// Converts a byte array to BitmapSource
        /// </summary>
        /// <param name="x">The byte array which is to be deserialized</param>
        /// <returns>the deserialized bitmap</returns>
        private static BitmapSource ConvertToBitmapSource(byte[] x)
        {
            var image = new BitmapImage();
            using (var stream = new MemoryStream(x))
            {
                image.BeginInit();
                image.StreamSource = stream;
                // OnLoad makes EndInit read all pixels right away, which is required because the
                // stream is disposed as soon as the using block ends.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                // Freezing makes the image usable from threads other than the dedicated one it was
                // created on.
                image.Freeze();
            }
            return image;
        }
    }
}
