/*
 * Records ICogImage values as PNG files, either straight to a local path or to a remote target by
 * way of a temporary local file. Both routes downscale the image when DownscalePercent is
 * positive, then open the shared CogImageFilePNG in Write mode, append the image and close it. The
 * remote route then streams the temporary file's bytes into the stream from
 * IRemoteRecorder.OpenWriteStream, checks the server response and deletes the temporary file.
 */
namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    using System;
    using System.IO;
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
    using Cognex.VisionPro.ImageFile;
    using Cognex.VisionPro;

    [DisplayName("Image - Portable Network Graphics (*.PNG)")]
    internal class CogImagePNGRecorder : Blocks.ImageRecorder.ImageRecorder, IDownscaleImageRecorder
    {
        private readonly CogImageFilePNG m_cogImageFilePNG;
        private int m_downscalePercent;

        public CogImagePNGRecorder() : base()
        {
            this.m_cogImageFilePNG = new CogImageFilePNG();
        }

        public int DownscalePercent
        {
            get
            {
                return this.m_downscalePercent;
            }

            set
            {
                this.m_downscalePercent = value;
            }
        }

        protected override string GetExtension()
        {
            return ".png";
        }

        protected override Type GetRecordType()
        {
            return typeof(ICogImage);
        }

        protected override void RecordValue(object image, string filePath)
        {
            ICogImage actualImage = (ICogImage)image;

            if (this.DownscalePercent > 0)
            {
                actualImage = ImageRecordingUtilities.DownscaleImage(actualImage, this.DownscalePercent);
            }

            // Unlike the CDB recorder, the file is always opened in Write mode and never in Append
            // mode, so each call writes one image per file path.
            this.m_cogImageFilePNG.Open(filePath, CogImageFileModeConstants.Write);

            try
            {
                this.m_cogImageFilePNG.Append(actualImage);
            }
            finally
            {
                this.m_cogImageFilePNG.Close();
            }
        }

        protected override void RecordValueToRemote(
            object value,
            IRemoteRecorder remoteRecorder,
            string remoteFilePath)
        {
            // The temporary file keeps only the file name of the remote path and sits in the
            // system temp folder; for example, a remote path ending in /line1/part.png gives
            // part.png inside the temp folder.
            string tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(remoteFilePath));

            ICogImage actualImage = (ICogImage)value;

            if (this.DownscalePercent > 0)
            {
                actualImage = (ICogImage)ImageRecordingUtilities.DownscaleImage(actualImage, this.DownscalePercent);
            }

            try
            {
                this.m_cogImageFilePNG.Open(tempFilePath, CogImageFileModeConstants.Write);

                try
                {
                    this.m_cogImageFilePNG.Append(actualImage);
                }
                finally
                {
                    this.m_cogImageFilePNG.Close();
                }

                // The PNG file is closed before it is opened again for reading, so all of its
                // bytes are written before they are copied to the remote stream.
                using (Stream remoteStream = remoteRecorder.OpenWriteStream(remoteFilePath))
                {
                    using (FileStream fileStream = File.OpenRead(tempFilePath))
                    {
                        fileStream.CopyTo(remoteStream);
                    }
                }

                // The server response is checked after the remote stream is disposed; the
                // temporary file is deleted whether or not validation throws.
                remoteRecorder.ValidateServerResponse();
            }
            finally
            {
                // Deletion runs whether encoding, copying or validation fails, so a failed call
                // does not leave the temporary file behind.
                File.Delete(tempFilePath);
            }
        }
    }
}
