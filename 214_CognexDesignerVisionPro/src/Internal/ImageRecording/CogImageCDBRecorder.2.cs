/*
 * Records ICogImage values into Cognex image database files through one CogImageFileCDB instance,
 * which each RecordValue call opens, appends to and closes. When DownscalePercent is positive, the
 * image first goes through ImageRecordingUtilities.DownscaleImage. Recording to a remote target is
 * not supported and always throws.
 */
namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    using System;
    using System.IO;
    using Cognex.Designer.Core;
    using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
    using Cognex.VisionPro.ImageFile;
    using Cognex.VisionPro;

    [DisplayName("Image - Cognex Image Database (*.CDB)")]
    internal class CogImageCdbRecorder : Blocks.ImageRecorder.ImageRecorder, IDownscaleImageRecorder
    {
        private readonly CogImageFileCDB m_cogImageFileCDB;
        /// <summary>
        /// Zero or any negative value leaves images at full size; only a positive value causes
        /// downscaling.
        /// </summary>
        private int m_downscalePercent;

        public CogImageCdbRecorder()
        {
            this.m_cogImageFileCDB = new CogImageFileCDB();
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
            return ".cdb";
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

            // Append mode is used when the file exists, so successive calls with the same path
            // collect their images in one database; a new path is opened in Write mode.
            this.m_cogImageFileCDB.Open(filePath, File.Exists(filePath) ? CogImageFileModeConstants.Append : CogImageFileModeConstants.Write);

            try
            {
                this.m_cogImageFileCDB.Append(actualImage);
            }
            finally
            {
                // Closing in finally releases the file even when Append throws, so the next call
                // can open it again.
                this.m_cogImageFileCDB.Close();
            }
        }

        protected override void RecordValueToRemote(object image, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            throw new InvalidOperationException("Writing " + this.GetType().Name + " records to remote images is not supported.");
        }
    }
}
