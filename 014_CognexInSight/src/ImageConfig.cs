using System;
using System.IO;
using Cognex.Telvaren.Imaging;
using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;

namespace Cognex.InSight
{
    // Each image has an individual image configuration.  This structure and the code that
    // populates it are designed to be forward compatible with future image container types.
    // No code that uses the image will be impacted by a change to this container type.
    internal class ImageConfig
    {
        internal enum Format { Image1, image2 };
        internal enum Compression { None, JPEG };
        public Format DataFormat;
        public Compression DataCompression;

        public SolmetorImageResolution Resolution;  // valid for image1
        public int flags;       // valid for both image packet types
        public int id;          // valid for both image packet types
        public int acqSeqNum;   // acquisition sequence number
        public int color;
        public int cellRow;     // valid for both image packet types
        public int cellCol;     // valid for both image packet types
        public int segmentID = 0;     // valid for image1
        public int lastSegmentID = 0; // valid for image2
        public int JpegSegmentCount = 0;

        // Describes the source region in the image.  It is possible that the source has been down-
        // sampled.  In the behavior prior to 10.14, this information could be found in the segment
        // header.
        public int AcquiredImageStartRow;       // image2
        public int AcquiredImageStartColumn;    // image2
        public int AcquiredImageHeight;         // image2
        public int AcquiredImageWidth;          // image2

        // Describes the size, position and orientation of the cropped image data represented
        // in the image.  If the image is downsampled, the image height and width here may differ
        // from what is transmitted.  In the behavior prior to 10.14, this information could be found
        // in the segment header.
        public int CroppedImageStartRow;        // valid for both image packet types
        public int CroppedImageStartColumn;     // valid for both image packet types
        public int CroppedImageHeight;          // valid for both image packet types
        public int CroppedImageWidth;           // valid for both image packet types

        // These values describe the actual transmission size.  Since the image isn't contiguous, this
        // value will be the actual value received entering key-holed dimensions.  That is, if we have
        // rectangle (0,0,0,0) => (640, 480), and we've received only the corners on each line for 200
        // lines, the received height will be 200 rows.  This height value is *after* any possible image
        // down-sampling or orientation marks have been applied.
        public int ReceivedImageHeight;         // image2
        public int ReceivedImageWidth;          // image2

        public float aRow;              // valid for image1
        public float aCol;              // valid for image1
        public float aHigh;             // valid for image1
        public float aWide;             // valid for image1
        public float aTheta;            // valid for image1
        public float aPhi;              // valid for image1

        public int ImageScalingMethod;  // image2
        public int ImageCompression;    // image2
        public int ImageOrientation;    // image2 - this is a key for mapping to a TelvarenCoordinateOrientation value

        public SolmetorPixelFormat PixelFormat;
        public int BytesPerPixel;       // valid for both image packet types
        public int SegmentPixelCount;   // Size of the segment in pixels
        public int SegmentPixelBytes;
        public int SegmentRows;

        /// <summary>
        /// Reads an image configuration (data that precedes a block of image data) from an input binary stream.
        /// </summary>
        /// <param name="br"></param>
        /// <param name="format"></param>
        public bool ReadBinary( BinaryReader br, Format format )
        {
            DataFormat = format;
            if (format == Format.image2)
            {
                return ReadBinary2(br);
            }
            else
            {
                return ReadBinary1(br);
            }
        }

        /// <summary>
        /// Reads an image configuration (data that precedes a block of image data) from an input binary stream.
        /// </summary>
        /// <param name="br"></param>
        private bool ReadBinary1(BinaryReader br)
        {
            // Information from the image packet
            this.flags = br.ReadInt16();
            this.id = br.ReadInt16();
            int dataType = br.ReadInt16();
            this.cellRow = br.ReadInt16();
            this.cellCol = br.ReadInt16();
            int sensorImageType = br.ReadInt16();

            // Information from the segment packet
            this.segmentID = br.ReadByte();
            // Version 1 headers carry no last-segment number, so int.MaxValue keeps any segment
            // from being taken as the last.
            this.lastSegmentID = int.MaxValue;  //While not encoded here, the document states that the junction between version1 and version2 images is the last segment number (last piece of the image).  This is the 'lastSegmentID' field in image version 2 packets.  To achieve a similar effect with version 1, initialize that field to infinity so that we don't ever think we're done.
            int dataSpecifier = br.ReadByte();
            this.CroppedImageStartRow = br.ReadInt32();
            this.CroppedImageStartColumn = br.ReadInt32();
            this.CroppedImageHeight = br.ReadInt32();
            this.CroppedImageWidth = br.ReadInt32();
            // Version 1 carries no separate acquired region, so the acquired region is taken to be
            // the cropped one.
            this.AcquiredImageStartRow = this.CroppedImageStartRow;
            this.AcquiredImageStartColumn = this.CroppedImageStartColumn;
            this.AcquiredImageHeight = this.CroppedImageHeight;
            this.AcquiredImageWidth = this.CroppedImageWidth;
            this.aRow = br.ReadSingle();
            this.aCol = br.ReadSingle();
            this.aHigh = br.ReadSingle();
            this.aWide = br.ReadSingle();
            this.aTheta = br.ReadSingle();
            this.aPhi = br.ReadSingle();
            int cbSegment = br.ReadInt32();
            // A segment size of -1 marks a packet with no usable image, so reading stops before
            // any derived fields are set.
            if (cbSegment == -1)
            {
                return false;
            }
            // Unknown data types fall back to 8-bit grayscale, so BytesPerPixel is never zero in
            // the divisions below.
            switch (dataType)
            {
                case 0:
                case 2:
                default:
                    this.PixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                    this.BytesPerPixel = 1;
                    break;
                case 1:
                    this.PixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                    this.BytesPerPixel = 2;
                    break;
                case 3:
                    this.PixelFormat = SolmetorPixelFormat.Format24bppRgb;
                    this.BytesPerPixel = 3;
                    break;
            }

            // Bit 0x10 of the sensor image type flags JPEG data, and the low four bits give the
            // down-sampling code. So a type of 0x12 is JPEG with code 2.
            int compression = sensorImageType & 0x000010;
            this.DataCompression = (ImageConfig.Compression)((compression == 16) ? 1 : 0);

            int downSys = sensorImageType & 0x000F;
            // Values for image_type: Expected Use: Image type
            // 0 Normal: Normal image for processing
            // 1 Live: 'Live' image, down-sampled by 1/2x1/2
            // 2 Live 1/3x1/3
            // 3 Live 1/4x1/4
            // 4 Live 1/5x1/5
            // 5 ReCalibrate: re-calibrated live image
            // 6 ReCal3
            // 7 ReCal4
            // 8 ReCal5
            // 9 Temp : Temporary image (currently unused)
            // 10 NUC : Currently unused
            // 11 RTF1 : real-time filtered image (filtered; not downsampled)
            // 12 RTF2 : real-time filtered image (filtered; not downsampled)
            this.Resolution = (SolmetorImageResolution)(downSys == 0 ? 1 : downSys);
            // Received dimensions are the cropped ones divided by the downsample factor, at least
            // 1. For example, a 640x480 crop at factor 2 gives 320x240, and a crop 3 rows high at
            // factor 4 gives 1 row, not 0.
            this.ReceivedImageHeight = Math.Max(1, this.CroppedImageHeight / (int)this.Resolution);
            this.ReceivedImageWidth = Math.Max(1, this.CroppedImageWidth / (int)this.Resolution);

            // Determine the leader len from the imageDataType byte
            int leaderLen;
            // The leader length depends on the whole type value, compression bit included. Any
            // JPEG type (0x10 and up) has no leader, types 2 to 15 have 28 bytes and types 0 and 1
            // have 24. The stream is moved past the leader so that it stands at the pixel data.
            if (sensorImageType >= 0x0010)
                leaderLen = 0;
            else if (sensorImageType >= 0x0002)
                leaderLen = 28;
            else
                leaderLen = 24;
            br.BaseStream.Position += leaderLen;

            if (!HasValidGeometry())
            {
                return false;
            }

            // cbSegment includes the leader, so the pixel bytes are what is left after it. A
            // segment shorter than its own leader is rejected.
            this.SegmentPixelBytes = cbSegment - leaderLen;
            if (this.SegmentPixelBytes < 0)
            {
                return false;
            }
            if (compression == 0)
            {
                this.SegmentPixelCount = this.SegmentPixelBytes / this.BytesPerPixel;
            }
            else
            {
                // JPEG data must say how many segments it comes in. A count of zero or less would
                // make the division below fail.
                if (dataSpecifier <= 0)
                {
                    return false;
                }
                this.JpegSegmentCount = dataSpecifier;
                // For JPEG the segment size is the raw image byte count shared out evenly over the
                // JPEG segments. For example, 320x240 at 3 bytes per pixel in 4 segments gives
                // 57600 per segment. HasValidGeometry has already held this product within int
                // range.
                this.SegmentPixelCount = this.ReceivedImageWidth * this.ReceivedImageHeight * this.BytesPerPixel / this.JpegSegmentCount;
            }
            // Rows per segment use the received width, which HasValidGeometry has held above zero,
            // so this division cannot fail.
            this.SegmentRows = this.SegmentPixelCount / this.ReceivedImageWidth;

            return true;
        }

        /// <summary>
        /// Reads an image configuration (data that precedes a block of image data) from an input binary stream using version 2
        /// formatting.
        /// </summary>
        /// <param name="br"></param>
        private bool ReadBinary2(BinaryReader br)
        {
            // The amount of information available in version 2.0 is greater and more explicit than
            // the information available in version 1.0.  The lack of spare padding requires attention
            // to detail when reading.

            // Information from the image packet
            this.flags = br.ReadInt16();
            // hdrLen counts from the position just after itself. The stream position is kept here
            // so the optional trailing fields can be found from it.
            int hdrLen = br.ReadInt32();
            int startOfSegment = (int)br.BaseStream.Position;
            this.id = br.ReadInt16();
            this.acqSeqNum = br.ReadUInt16();
            this.cellRow = br.ReadInt16();
            this.cellCol = br.ReadInt16();
            this.segmentID = br.ReadInt16();
            this.lastSegmentID = br.ReadInt16();
            this.SegmentRows = br.ReadInt16();
            /*align=*/br.ReadInt16();
            this.CroppedImageStartRow = br.ReadInt32();
            this.CroppedImageStartColumn = br.ReadInt32();
            this.CroppedImageHeight = br.ReadInt32();
            this.CroppedImageWidth = br.ReadInt32();
            this.aRow = br.ReadSingle();
            this.aCol = br.ReadSingle();
            this.aHigh = br.ReadSingle();
            this.aWide = br.ReadSingle();
            this.aTheta = br.ReadSingle();
            this.aPhi = br.ReadSingle();
            this.ReceivedImageHeight = br.ReadInt32();
            this.ReceivedImageWidth = br.ReadInt32();
            this.ImageScalingMethod = br.ReadInt32();
            this.ImageCompression = br.ReadInt32();
            this.ImageOrientation = br.ReadInt32();
            int imageType = br.ReadInt32();

            // Compute how many bytes were just read from the beginning of the row
            int bytesRemainingInRow = (int)(hdrLen - (br.BaseStream.Position - startOfSegment));
            if (bytesRemainingInRow >= 16)
            {
                this.AcquiredImageStartRow = br.ReadInt32();
                this.AcquiredImageStartColumn = br.ReadInt32();
                this.AcquiredImageHeight = br.ReadInt32();
                this.AcquiredImageWidth = br.ReadInt32();
                bytesRemainingInRow -= 16;
            }
            else
            {
                this.AcquiredImageStartRow = this.CroppedImageStartRow;
                this.AcquiredImageStartColumn = this.CroppedImageStartColumn;
                this.AcquiredImageHeight = this.CroppedImageHeight;
                this.AcquiredImageWidth = this.CroppedImageWidth;
            }

            // Skips any trailing header bytes not known here. A header shorter than the fields
            // already read gives a negative skip.
            br.BaseStream.Position += bytesRemainingInRow;
            this.SegmentPixelBytes = br.ReadInt32();

            // Unknown pixel types fall back to 8-bit grayscale with 1 byte per pixel, which keeps
            // the division below defined.
            switch (imageType)
            {
                case 16:    // pixel_type_mono8
                case 17:    // pixel_type_bg8
                case 18:    // pixel_type_label
                default:
                    this.PixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                    this.BytesPerPixel = 1;
                    break;
                case 19:    // pixel_type_rgb5-6-5
                    this.PixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                    this.BytesPerPixel = 2;
                    break;
                case 20:    // pixel_type_rgb888
                    this.PixelFormat = SolmetorPixelFormat.Format24bppRgb;
                    this.BytesPerPixel = 3;
                    break;
                case 21:    // pixel_type_rgb8888
                    this.PixelFormat = SolmetorPixelFormat.Format32bppRgb;
                    this.BytesPerPixel = 4;
                    break;
            }

            if (!HasValidGeometry() || this.SegmentPixelBytes < 0)
            {
                return false;
            }

            // Version 2 sends received dimensions explicitly, so no downsample factor is derived
            // from them.
            this.Resolution = SolmetorImageResolution.Full;
            this.SegmentPixelCount = this.SegmentPixelBytes / this.BytesPerPixel;
            return true;
        }

        /// <summary>
        /// Checks that the image dimensions are positive and that the received image fits in an addressable buffer.
        /// </summary>
        private bool HasValidGeometry()
        {
            if (this.CroppedImageWidth <= 0 || this.CroppedImageHeight <= 0 ||
                this.ReceivedImageWidth <= 0 || this.ReceivedImageHeight <= 0)
            {
                return false;
            }
            // The product is taken in long so that a very large image cannot wrap around and pass
            // the int limit check.
            return (long)this.ReceivedImageWidth * this.ReceivedImageHeight * this.BytesPerPixel <= int.MaxValue;
        }

        /// <summary>
        /// Constructs a SolmetorGraphicRegion defining the "Composite-Only area" that this image data
        /// corresponds to.
        /// </summary>
        public SolmetorGraphicRegion ClippingRegion
        {
            get
            {
                // Built anew on each call from the header's cell location and region floats. The
                // name is passed as an empty string.
                return new SolmetorGraphicRegion(new SolmetorCellLocation(this.cellRow, this.cellCol), new SolmetorImageLocation(this.aRow, this.aCol), this.aHigh, this.aWide, this.aTheta, this.aPhi, "");
            }
        }
    }
}
