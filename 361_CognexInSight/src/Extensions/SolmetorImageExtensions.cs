using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Extensions {
    /// <summary>Contains extension methods for the SolmetorImage class.</summary>
    /// <threadsafety static="true" instance="false"/>
    [ComVisible(false)]
    public static class SolmetorImageExtensions {

        /// <overloads>Saves the content of a SolmetorImage object with the specified format.</overloads>
        /// <summary>Saves the image using the specified format and writes the result to the specified stream.</summary>
        /// <param name="image">The image to save.</param>
        /// <param name="stream">The stream to which this method writes the result.</param>
        /// <param name="format">The pixel format in which to save the image.</param>
        public static void SaveAsBitmap(this SolmetorImage image, Stream stream, SolmetorPixelFormat format) {
            // The stream is passed by ref, so the buffer may replace the caller's reference to it.
            image.Buffer.WriteBitmap(ref stream, format);
        }

        /// <summary>Saves the image using the specified format and returns the result as an array of bytes.</summary>
        /// <param name="image">The image to save.</param>
        /// <param name="format">The pixel format in which to save the image.</param>
        /// <returns>The specified image as an array of bytes in the specified format.</returns>
        public static byte[] SaveAsBitmap(this SolmetorImage image, SolmetorPixelFormat format) {
            // This stays null when no conversion is needed; only a copy made here is disposed,
            // never the image's own buffer.
            ISolmetorImageBuffer bufferCopy = null;
            try {
                ISolmetorImageBuffer buffer;
                if (image.PixelFormat == format) {
                    buffer = image.Buffer;
                }
                else {
                    // A converted copy is made only when the pixel formats differ, and the finally
                    // block releases it.
                    bufferCopy = SolmetorImageBuffer.Copy(image.Buffer, format);
                    buffer = bufferCopy;
                }
                using (var bitmap = buffer.CreateBitmap()) {
                    using (var stream = new MemoryStream()) {
                        bitmap.Save(stream, ImageFormat.Bmp);
                        return stream.ToArray();
                    }
                }
            }
            finally {
                if (bufferCopy != null) {
                    bufferCopy.Dispose();
                }
            }
        }
    }
}
