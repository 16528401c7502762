/*
 * Records a VisionPro record as a BMP of its current image plus an SVG file beside it with the
 * same base name. An SvgData built from the record supplies both the image and the SVG text, and
 * the SVG text is given the bitmap's file name without its folder. Locally, both files are written
 * to disk. Remotely, each file is uploaded through its own write stream and followed by its own
 * server response check, and the SVG is uploaded only after the image upload has passed its check.
 */
using System;
using System.IO;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.VisionPro;
using CogImageFile = Cognex.VisionPro.ImageFile.CogImageFile;
using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    [DisplayName("Cognex Record (*.BMP + *.SVG)")]
    internal class CogRecordRecorder : ImageRecorder
    {
        private readonly CogImageFile imageFile = new CogImageFile();
        /// <summary>
        /// Holds the SVG path of the latest local recording and is overwritten on each call.
        /// </summary>
        private string SvgDataFileName;
        public CogRecordRecorder()
        {          
        }            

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
            var svgData = new SvgData((ICogRecord)record);
            var theImage = svgData.CurrentImage;
            imageFile.Open(filePath, CogImageFileModeConstants.Write);
            try
            {
                imageFile.Append(theImage);
            }
            finally
            {
                imageFile.Close();
            }
            // For a filePath of C:\out\img1.bmp, the SVG goes to C:\out\img1.svg and the SVG text
            // receives img1.bmp.
            SvgDataFileName = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".svg");
            string svgContent = svgData.GetSvgData(false, false, Path.GetFileName(filePath));
            File.WriteAllText(SvgDataFileName, svgContent);
        }

        protected override void RecordValueToRemote(object record, IRemoteRecorder remoteRecorder, string remoteFilePath)
        {
            var svgData = new SvgData((ICogRecord)record);
            var theImage = svgData.CurrentImage;
            using (var cStream = remoteRecorder.OpenWriteStream(remoteFilePath))
            {
                if (theImage is CogImage24PlanarColor)
                {                    
                    using (var bitmap = (System.Drawing.Bitmap)theImage.ToBitmap())
                    {
                        bitmap.Save(cStream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
                else if (theImage is CogImage8Grey grey)
                {                    
                    using (var bmp = ImageRecordingUtilities.ConvertCogImage8GreyToBitmap(grey))
                    {
                        bmp.Save(cStream, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
                else
                {
                    // Image types other than 24-bit planar color and 8-bit grey throw here, before
                    // any SVG is produced or uploaded.
                    throw new ArgumentException("Unsupported image type: " + theImage.GetType().Name);
                }
            }
            remoteRecorder.ValidateServerResponse();

            string svgFile = Path.Combine(Path.GetDirectoryName(remoteFilePath), Path.GetFileNameWithoutExtension(remoteFilePath) + ".svg");

            string w3cSvgDataName = svgData.GetSvgData(false, false, Path.GetFileName(remoteFilePath));
            using (var sStream = remoteRecorder.OpenWriteStream(svgFile))
            {
                // Encoding.UTF8.GetBytes adds no byte order mark, so the upload holds just the
                // encoded SVG text.
                var bytes = System.Text.Encoding.UTF8.GetBytes(w3cSvgDataName);
                sStream.Write(bytes, 0, bytes.Length);
            }
            remoteRecorder.ValidateServerResponse();
        }        
    }
}
