/*
 * Stores a VisionPro record as a pair of files: its current image as a BMP and, beside it, an SVG
 * description with the same base name. SvgData is built once per call and supplies both the image
 * and the SVG text, which is given the BMP's file name without its folder. Locally the image goes
 * through the reused CogImageFile and the SVG is written as text. Remotely each file is sent
 * through its own write stream, and the server response is checked after the image and again after
 * the SVG.
 */
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Internal.Blocks;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using System;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
using Cognex.Designer.VisionPro.Internal.Resources;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Cognex Record (*.BMP + *.SVG)")]
    internal class CogRecordRecorder : ImageRecorder
    {
        private readonly CogImageFile _cogImageFile;
        /// <summary>
        /// Set on every local write to the SVG path derived from the last BMP path; the remote path
        /// uses a local variable instead.
        /// </summary>
        private string _svgFullpathName;

        public CogRecordRecorder()
        {
            _cogImageFile = new CogImageFile();
        }

        protected override string GetExtension()
        {
            return Resources.Strings.BmpExtension;
        }

        protected override Type GetRecordType()
        {
            return typeof (ICogRecord);
        }

        protected override void RecordValue(object record, string filePath)
        {
            SvgData svgData = new SvgData((ICogRecord) record);
            ICogImage image = svgData.CurrentImage;

            _cogImageFile.Open(filePath, CogImageFileModeConstants.Write);
            try
            {
                _cogImageFile.Append(image);
            }
            finally
            {
                _cogImageFile.Close();
            }

            // For example, a filePath of C:\rec\part1.bmp yields C:\rec\part1 followed by the SVG
            // extension from the resources.
            _svgFullpathName =
                System.IO.Path.Combine(System.IO.Path.GetDirectoryName(filePath),
                    System.IO.Path.GetFileNameWithoutExtension(filePath) + Resources.Strings.SvgExtension);

            string svgString = svgData.GetSvgData(false,
                false,
                System.IO.Path.GetFileName(filePath));
            
            System.IO.File.WriteAllText(_svgFullpathName, svgString);
        }

        protected override void RecordValueToRemote(
            object record, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            SvgData svgData = new SvgData((ICogRecord) record);
            ICogImage currentImage = svgData.CurrentImage;

            using (var stream = remoteRecorder.OpenWriteStream(remoteFilePath))
            {
                // The BMP is saved straight into the remote stream instead of going through a
                // memory buffer first.
                if (currentImage is CogImage24PlanarColor)
                {
                    using (var bitmap = currentImage.ToBitmap())
                        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                else
                {
                    var cogImage8Grey = currentImage as CogImage8Grey;
                    if (cogImage8Grey != null)
                    {
                        using (var grayImageBitmap = ImageRecordingUtilities.ConvertCogImage8GreyToBitmap(cogImage8Grey))
                            grayImageBitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                    else
                    {
                        // The message ends with the unsupported image's type name; the stream is
                        // disposed and neither file is validated.
                        throw new System.ArgumentException(Resources.Strings.ErrorUnsupportValueTypeMessage +
                            currentImage.GetType().Name);
                    }
                }
            }
            
            // If this check throws, the SVG file is never opened or sent.
            remoteRecorder.ValidateServerResponse();

            var svgFileLibFName = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(remoteFilePath),
                System.IO.Path.GetFileNameWithoutExtension(remoteFilePath) + Resources.Strings.SvgExtension);

            string svgString = svgData.GetSvgData(false, false, System.IO.Path.GetFileName(remoteFilePath));
            using (var remoteStream = remoteRecorder.OpenWriteStream(svgFileLibFName))
            {
                // The SVG text is encoded as UTF-8 bytes because the remote stream takes bytes,
                // not text.
                byte[] svgTypedArray = System.Text.Encoding.UTF8.GetBytes(svgString);
                remoteStream.Write(svgTypedArray, 0, svgTypedArray.Length);
            }
            
            remoteRecorder.ValidateServerResponse();
        }
    }
}
