/*
 * Saves a VisionPro image as a BMP file, either to a local path or through a remote recorder's
 * write stream. GetExtension and GetRecordType give the ImageRecorder base the BMP extension and
 * the accepted value type, ICogImage. Both write paths first shrink the image when
 * DownscalePercent is positive. Local writes reuse one CogImageFile that is opened and closed
 * within each call. Remote writes encode the image as an in-memory BMP, copy it to the remote
 * stream and then check the server response.
 */
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using System;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Resources;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Image - Bitmap (*.BMP)")]
    internal class CogImageRecorder : ImageRecorder, IDownscaleImageRecorder
    {
        private readonly CogImageFile _cogImageFile;

        public CogImageRecorder()
        {
            _cogImageFile = new CogImageFile();
        }

        /// <summary>
        /// Zero or a negative value keeps the image at full size; any positive value is passed on
        /// to ImageRecordingUtilities.DownscaleImage.
        /// </summary>
        public int DownscalePercent { get; set; }

        protected override string GetExtension()
        {
            return Resources.Strings.BmpExtension;
        }

        protected override Type GetRecordType()
        {
            return typeof (ICogImage);
        }

        protected override void RecordValue(object image, string filePath)
        {
            ICogImage cogImage = (ICogImage) image;
            if (DownscalePercent > 0)
                cogImage = ImageRecordingUtilities.DownscaleImage(cogImage, DownscalePercent);

            // Close sits in finally so the shared file object is released even when Append throws,
            // which lets the next call open it again.
            _cogImageFile.Open(filePath, CogImageFileModeConstants.Write);
            try
            {
                _cogImageFile.Append(cogImage);
            }
            finally
            {
                _cogImageFile.Close();
            }
        }

        protected override void RecordValueToRemote(
            object value, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            ICogImage origimage = (ICogImage)value;
            ICogImage cogimage = origimage;
            if (DownscalePercent > 0)
                cogimage = ImageRecordingUtilities.DownscaleImage(cogimage, DownscalePercent);

            using (var s = remoteRecorder.OpenWriteStream(remoteFilePath))
            {
                // Only 24-bit planar color and 8-bit grey images can become a System.Drawing
                // bitmap here; any other type falls through to the exception below.
                if (cogimage is CogImage24PlanarColor image24 )
                {
                    using (var bitmap = image24.ToBitmap())
                    {
                        using (var ms = new System.IO.MemoryStream())
                        {
                            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                            // Save leaves the position at the end of the buffer, so it is rewound
                            // here or CopyTo would send nothing.
                            ms.Position = 0;
                            ms.CopyTo(s);
                        }
                    }
                }
                else
                {
                    var cogImage8Grey = cogimage as CogImage8Grey;

                    if(cogImage8Grey != null)
                    {
                        using (var grayImage = ImageRecordingUtilities.ConvertCogImage8GreyToBitmap(cogImage8Grey))
                        {
                            using (var grayImageStream = new System.IO.MemoryStream())
                            {
                                grayImage.Save(grayImageStream, System.Drawing.Imaging.ImageFormat.Bmp);
                                grayImageStream.Position = 0;
                                grayImageStream.CopyTo(s);
                            }
                        }
                    }
                    else
                    {
                        // Thrown inside the using block, so the remote stream is disposed and
                        // ValidateServerResponse is skipped for an unsupported type; the message
                        // ends with the image's type name.
                        throw new System.ArgumentException(Resources.Strings.ErrorUnsupportValueTypeMessage +
                            cogimage.GetType().Name);
                    }
                }
            }

            remoteRecorder.ValidateServerResponse();
        }
    }
}
