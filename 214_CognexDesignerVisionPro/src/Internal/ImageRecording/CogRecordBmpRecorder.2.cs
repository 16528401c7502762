/*
 * Flattens a VisionPro record and its graphics into one color bitmap and saves it as BMP, locally
 * or through a remote recorder. When DownscalePercent is above zero, the bitmap is wrapped in a
 * 24-bit planar color image, downscaled and turned back into a bitmap.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.VisionPro;
using CogImageFile = Cognex.VisionPro.ImageFile.CogImageFile;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Cognex Record - Bitmap (*.BMP)")]
    internal class CogRecordBmpRecorder : ImageRecorder, IDownscaleImageRecorder
    {
        public int DownscalePercent { get; set; }

        protected override string GetExtension()
        {
            return "bmp";
        }

        protected override Type GetRecordType()
        {
            return typeof(ICogRecord);
        }

        protected override void RecordValue(object record, string filePath)
        {
            var bitmap = (System.Drawing.Bitmap)ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord)record);

            if (DownscalePercent > 0)
            {
                // The combined bitmap is disposed once the downscaled copy exists, and the later
                // using disposes the new bitmap now held in the variable.
                using (var combined = bitmap)
                {
                    bitmap = ImageRecordingUtilities.DownscaleImage(new CogImage24PlanarColor(combined), DownscalePercent).ToBitmap();
                }
            }

            using (bitmap)
            {
                bitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
            }
        }

        protected override void RecordValueToRemote(object record, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            ICogImage cogImage;
            // The color image is built before the combined bitmap is disposed at the end of this
            // block.
            using (var combined = ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord)record))
            {
                cogImage = new CogImage24PlanarColor(combined);
            }

            if (DownscalePercent > 0)
            {
                cogImage = (ICogImage)ImageRecordingUtilities.DownscaleImage(cogImage, DownscalePercent);
            }

            using (var bmp = cogImage.ToBitmap())
            using (var ms = new System.IO.MemoryStream())
            {
                // The bitmap is encoded into memory, rewound and copied into the remote stream;
                // the server check follows once that stream is closed.
                using (System.IO.Stream bStream = remoteRecorder.OpenWriteStream(remoteFilePath))
                {
                    bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    ms.Position = 0;
                    ms.CopyTo(bStream);
                }
            }
            remoteRecorder.ValidateServerResponse();
        }
    }
}
