/*
 * Renders a VisionPro record's image together with its graphics into one bitmap and stores it as a
 * BMP, either locally or through a remote recorder. A positive DownscalePercent sends the bitmap
 * through CogImage24PlanarColor and DownscaleImage before saving. Each intermediate bitmap is
 * disposed once the next one exists.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.Internal.Resources;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Cognex Record - Bitmap (*.BMP)")]
    internal class CogRecordBmpRecorder : ImageRecorder, IDownscaleImageRecorder
    {
        public int DownscalePercent { get; set; }

        protected override string GetExtension()
        {
            return Resources.Strings.BmpExtension;
        }

        protected override System.Type GetRecordType()
        {
            return typeof (ICogRecord);
        }

        protected override void RecordValue(object record, string filePath)
        {
            var bitmap = ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord) record);
            if (DownscalePercent > 0)
            {
                // The first bitmap is kept in combined so it can be disposed after the smaller
                // copy is built from it; the using below then disposes only the final bitmap.
                var combined = bitmap;
                bitmap = ImageRecordingUtilities.DownscaleImage(new CogImage24PlanarColor(combined), DownscalePercent).ToBitmap();
                combined.Dispose();
            }
            
            using (bitmap)
                bitmap.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
        }

        protected override void RecordValueToRemote(
            object record, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            var bitmap = ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord) record);
            ICogImage cogImage = new CogImage24PlanarColor(bitmap);
                
            if (DownscalePercent > 0)
            {
                cogImage = ImageRecordingUtilities.DownscaleImage(cogImage, DownscalePercent);
                // The full-size bitmap is disposed only after DownscaleImage has produced the
                // smaller image from cogImage, and it is then replaced by that image's bitmap.
                bitmap.Dispose();
                bitmap = cogImage.ToBitmap();
            }

            using (bitmap)
            using (var ms = new System.IO.MemoryStream())
            using (var remoteStream = remoteRecorder.OpenWriteStream(remoteFilePath))
            {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                // Rewound after Save so that CopyTo sends the whole encoded BMP from its first
                // byte.
                ms.Position = 0;
                ms.CopyTo(remoteStream);
            }

            remoteRecorder.ValidateServerResponse();
        }
    }
}
