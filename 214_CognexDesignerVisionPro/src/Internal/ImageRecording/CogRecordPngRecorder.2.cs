/*
 * Flattens a VisionPro record and its graphics into a 24-bit planar color image and writes it as
 * PNG through a reused VisionPro PNG file writer. Downscaling applies only when DownscalePercent
 * is above zero. For a remote target, the PNG is first written to a file in the system temp
 * folder, named after the remote file. That file's bytes are then copied into the remote
 * recorder's write stream.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using System.IO;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Cognex Record - Portable Network Graphics (*.PNG)")]
    internal class CogRecordPngRecorder : ImageRecorder, IDownscaleImageRecorder
    {
        private readonly CogImageFilePNG imageFile = new CogImageFilePNG();

        public int DownscalePercent { get; set; }

        protected override string GetExtension()
        {
            return "png";
        }

        protected override Type GetRecordType()
        {
            return typeof(ICogRecord);
        }

        protected override void RecordValue(object record, string filePath)
        {
            ICogImage image;
            using (var bitmap = (System.Drawing.Bitmap)ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord)record))
            {
                // The color image is created while the bitmap is still alive, and the bitmap is
                // disposed right after.
                image = new CogImage24PlanarColor(bitmap);
            }

            if (DownscalePercent > 0)
            {
                image = ImageRecordingUtilities.DownscaleImage(image, DownscalePercent);
            }

            imageFile.Open(filePath, CogImageFileModeConstants.Write);
            try
            {
                imageFile.Append(image);
            }
            finally
            {
                imageFile.Close();
            }
        }

        protected override void RecordValueToRemote(object record, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            ICogImage image;
            using (var bitmap = (System.Drawing.Bitmap)ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord)record))
            {
                image = new CogImage24PlanarColor(bitmap);
            }
            // Only the file name of the remote path is kept, so a remote path like a/b/run1.png
            // becomes run1.png in the temp folder.
            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(remoteFilePath));
            if (DownscalePercent > 0)
            {
                image = (ICogImage)ImageRecordingUtilities.DownscaleImage(image, DownscalePercent);
            }
            // Downscaling happens before this try, so if it fails, no temp file has been created
            // yet.
            try
            {
                imageFile.Open(tempFile, CogImageFileModeConstants.Write);
                try
                {
                    imageFile.Append(image);
                }
                finally
                {
                    // The writer is closed before the temp file is reopened for reading.
                    imageFile.Close();
                }
                using (Stream oStream = remoteRecorder.OpenWriteStream(remoteFilePath))
                {
                    using (var fileStream = File.OpenRead(tempFile))
                    {
                        fileStream.CopyTo(oStream);
                    }
                }
                remoteRecorder.ValidateServerResponse();
            }
            finally
            {
                // The temp file is deleted whether the upload and the server response check
                // succeed or throw.
                File.Delete(tempFile);
            }
        }
    }
}
