using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Extensions {
    /// <summary>Contains extension methods for the <see cref="Bitmap"/> class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class BitmapExtensions {

        /// <overloads>Saves the content of a bitmap with the specified format.</overloads>
        /// <summary>Saves the image using the specified format and writes the result to the specified stream.</summary>
        /// <param name="image">The bitmap to save.</param>
        /// <param name="stream">The stream to which this method writes the result.</param>
        /// <param name="format">The pixel format in which to save the image.</param>
        public static void SaveAsBitmap(this Bitmap image, Stream stream, SolmetorPixelFormat format) {
            // When the requested format already matches the bitmap's own, the bitmap is written
            // directly as BMP and no conversion buffer is created.
            if (format == SolmetorImageBuffer.GetSolmetorPixelFormat(image.PixelFormat)) {
                image.Save(stream, ImageFormat.Bmp);
            }
            else {
                // Otherwise the image is converted through a temporary buffer, and the using block
                // disposes of it once it has been written.
                using (var telvarenImage = new TelvarenImage(image, new TelvarenVector2(image.Width, image.Height), (Cognex.Telvaren.Imaging.TelvarenPixelFormat)format, false)) {
                    TelvarenImage.WriteBitmap(telvarenImage, stream);
                }
            }
        }

        /// <summary>Saves the image using the specified format and returns the result as an array of bytes.</summary>
        /// <param name="image">The bitmap to save.</param>
        /// <param name="format">The pixel format in which to save the image.</param>
        /// <returns>The specified image as an array of bytes in the specified format.</returns>
        public static byte[] SaveAsBitmap(this Bitmap image, SolmetorPixelFormat format) {
            // The stream is disposed after ToArray, so the returned array is a separate copy and
            // stays valid.
            using (var stream = new MemoryStream()) {
                image.SaveAsBitmap(stream, format);
                return stream.ToArray();
            }
        }
    }
}
