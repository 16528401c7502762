/*
 * Renders a VisionPro record's image with its graphics and stores the result as a PNG through
 * CogImageFilePNG. Both paths copy the combined bitmap into a CogImage24PlanarColor, dispose the
 * bitmap right away and then downscale when DownscalePercent is positive. The remote path reuses
 * the same file-based writer: it saves to a temporary file first and then streams that file to the
 * remote recorder.
 */
using Cognex.Designer.VisionPro.Internal.Blocks;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using System;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.Internal.Resources;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Cognex Record - Portable Network Graphics (*.PNG)")]
    internal class CogRecordPngRecorder : ImageRecorder, IDownscaleImageRecorder
    {
        private readonly CogImageFilePNG _cogImageFilePng;

        public CogRecordPngRecorder()
        {
            _cogImageFilePng = new CogImageFilePNG();
        }

        public int DownscalePercent { get; set; }

        protected override string GetExtension()
        {
            return Resources.Strings.PngExtension;
        }

        protected override Type GetRecordType()
        {
            return typeof (ICogRecord);
        }

        protected override void RecordValue(object record, string filePath)
        {
            ICogImage bitmap;
            // The using ends right after the CogImage24PlanarColor is built, so the combined
            // bitmap is released before anything is written.
            using (var combinedBitmap = ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord) record))
                bitmap = new CogImage24PlanarColor(combinedBitmap);

            if (DownscalePercent > 0)
                bitmap = ImageRecordingUtilities.DownscaleImage(bitmap, DownscalePercent);

            // The writer field is shared by both paths, so each call opens it and closes it in
            // finally.
            _cogImageFilePng.Open(filePath, CogImageFileModeConstants.Write);
            try
            {
                _cogImageFilePng.Append(bitmap);
            }
            finally
            {
                _cogImageFilePng.Close();
            }
        }

        protected override void RecordValueToRemote(
            object record, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            ICogImage bitmap;
            using (var combinedBitmap = ImageRecordingUtilities.GetCombinedImageGraphicsBitmap((ICogRecord) record))
                bitmap = new CogImage24PlanarColor(combinedBitmap);

            if (DownscalePercent > 0)
                bitmap = ImageRecordingUtilities.DownscaleImage(bitmap, DownscalePercent);
   
            // The temporary file takes only the file name of the remote path, so remote folders
            // are not recreated under the temp directory.
            string tempImagePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                System.IO.Path.GetFileName(remoteFilePath));

            try
            {
                _cogImageFilePng.Open(tempImagePath, CogImageFileModeConstants.Write);
                try
                {
                    _cogImageFilePng.Append(bitmap);
                }
                finally
                {
                    _cogImageFilePng.Close();
                }

                using (var remoteStream = remoteRecorder.OpenWriteStream(remoteFilePath))
                using (var fs = System.IO.File.OpenRead(tempImagePath))
                    fs.CopyTo(remoteStream);

                // Validation happens inside the try so that the temporary file is deleted even
                // when the upload or the server check fails.
                remoteRecorder.ValidateServerResponse();
            }
            finally
            {
                System.IO.File.Delete(tempImagePath);
            }
        }
    }
}
