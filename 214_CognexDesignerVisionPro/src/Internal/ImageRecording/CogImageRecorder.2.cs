/*
 * Saves VisionPro images as BMP files, either to a local path or through a remote recorder's write
 * stream. Both paths first shrink the image when DownscalePercent is above zero, and a zero or
 * negative value leaves it unchanged. Locally the VisionPro image file writer encodes the image.
 * Remotely, color and 8-bit grey images are encoded with System.Drawing into an in-memory buffer,
 * and the remote recorder then validates the server's answer.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Image - Bitmap (*.BMP)")]
    internal class CogImageRecorder : ImageRecorder, IDownscaleImageRecorder
    {
        /// <summary>
        /// One writer is kept for the recorder and reused; each call opens it on a new path and
        /// closes it again.
        /// </summary>
        private readonly CogImageFile imageFile = new CogImageFile();

        public int DownscalePercent { get; set; }

        protected override string GetExtension()
        {
            return "bmp";
        }

        protected override Type GetRecordType()
        {
            return typeof(ICogImage);
        }

        protected override void RecordValue(object image, string filePath)
        {
            var theImage = (ICogImage)image;
            if (DownscalePercent > 0)
            {
                theImage = ImageRecordingUtilities.DownscaleImage(theImage, DownscalePercent);
            }
            // Closing in the finally block frees the shared writer for the next call even when
            // Append throws.
            imageFile.Open(filePath, CogImageFileModeConstants.Write);
            try
            {
                imageFile.Append(theImage);
            }
            finally
            {
                imageFile.Close();
            }
        }

        protected override void RecordValueToRemote(object value, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            var image = (ICogImage)value;
            
            if(DownscalePercent > 0)
            {
                image = ImageRecordingUtilities.DownscaleImage(image, DownscalePercent);
            }

            using (var oStream = remoteRecorder.OpenWriteStream(remoteFilePath))
            {
                if (image is CogImage24PlanarColor)
                {
                    using (var bitmap = (System.Drawing.Bitmap)image.ToBitmap())
                    {
                        using (var memStream = new System.IO.MemoryStream())
                        {
                            bitmap.Save(memStream, System.Drawing.Imaging.ImageFormat.Bmp);
                            // Save leaves the buffer positioned at its end, so without rewinding,
                            // CopyTo would send nothing.
                            memStream.Position = 0;
                            memStream.CopyTo(oStream);
                        }
                    }
                }
                else if (image is CogImage8Grey grey)
                {
                    using (var bmp = ImageRecordingUtilities.ConvertCogImage8GreyToBitmap(grey))
                    {
                        using (var ms = new System.IO.MemoryStream())
                        {
                            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                            ms.Position = 0;
                            ms.CopyTo(oStream);
                        }
                    }
                }
                else
                {
                    // Any other image type throws here, after the remote stream was opened; the
                    // using block still disposes that stream.
                    throw new ArgumentException("Unsupported image type: " + image.GetType().Name);
                }
            }
            // The server check runs only after the write stream has been disposed.
            remoteRecorder.ValidateServerResponse();
        }
    }
}
