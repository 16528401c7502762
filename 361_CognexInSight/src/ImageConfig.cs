/*
 * Reads an image header from a binary stream in one of two layouts and turns it into pixel format,
 * bytes per pixel, received image size and segment geometry. ReadBinary records the chosen layout
 * in DataFormat and hands the reader to ReadBinary1 or ReadBinary2, and each of these fills the
 * public fields in the order they arrive on the wire. Each parser leaves the stream just past the
 * header it consumed. ClippingRegion and GetClippingRegion build a region from the cell location
 * and the a* region fields, so they give meaningful results only after a read.
 */
using System;
using System.IO;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight {
    /// <summary>
    /// For internal use only.
    /// </summary>
    internal class ImageConfig {
        /// <summary>
        /// Selects the parser in ReadBinary: image2 goes to ReadBinary2, and any other value goes
        /// to ReadBinary1.
        /// </summary>
        internal enum Format {
            Image1,
            image2,//based on the new ImageConfig structure
        };

        internal enum Compression {
            None = 0,
            JPEG = 1
        };

        public Format DataFormat;
        public Compression DataCompression;
        public SolmetorImageResolution Resolution;

        // Image1 Structure Members
        public int flags;
        public int id;
        public int acqSeqNum;
        public int color; // 0 - 8 bit gray; 1 - rgb16; 2 - 24 bits rgb; 3 - 32 bits rgb
        public int cellSheet;
        public int cellRow; //-1 = none
        public int cellCol;
        public int segmentID;
        public int lastSegmentID;
        public int JpegSegmentCount;
        public int AcquiredImageStartRow;
        public int AcquiredImageStartColumn;
        public int AcquiredImageHeight;
        public int AcquiredImageWidth;
        public int CroppedImageStartRow;
        public int CroppedImageStartColumn;
        public int CroppedImageHeight;
        public int CroppedImageWidth;
        public int ReceivedImageHeight;
        public int ReceivedImageWidth;
        // this is the region of the image that is cropped and sent
        public float aRow, aCol, aHigh, aWide, aTheta, aPhi;    // location of region

        // Image2 Structure members
        public int ImageScalingMethod;  // no longer used
        public int ImageCompression;    // no longer used
        public int ImageOrientation;    // no longer used
        public SolmetorPixelFormat PixelFormat;
        public int BytesPerPixel;
        public int SegmentPixelCount;
        public int SegmentPixelBytes;
        public int SegmentRows;
        /// <summary>
        /// Returns false only when ReadBinary1 finds a length of -1, and ReadBinary2 always returns
        /// true. Fields assigned before a failure keep their new values.
        /// </summary>
        public bool ReadBinary(BinaryReader br, Format format) {
            this.DataFormat = format;

            if (format == Format.image2) {
                return ReadBinary2(br);
            }
            else {
                return ReadBinary1(br);
            }
        }
        private bool ReadBinary1(BinaryReader br) {
            // Each read advances the stream, so the order of reads must match the wire layout
            // exactly. Removing a read, even for a value that is later ignored, would shift every
            // field after it.
            this.flags = br.ReadInt16();
            this.id = br.ReadInt16();
            int type = br.ReadInt16();
            this.cellRow = br.ReadInt16();
            // row = -1 means None
            int cellSheetAndColumn = br.ReadInt16();
            int sheet;
            int column;
            // Sheet and column share one 16-bit value, and -1 means no cell, in which case both
            // fields become -1 whatever SplitSheetColumn returns.
            SolmetorCellLocation.SplitSheetColumn(cellSheetAndColumn, out sheet, out column);
            this.cellCol = cellSheetAndColumn == -1 ? -1 : column;
            this.cellSheet = cellSheetAndColumn == -1 ? -1 : sheet;
            int compress = br.ReadInt16();
            this.segmentID = br.ReadByte();
            this.lastSegmentID = Int32.MaxValue; // Image1 doesn't have this bit of information. We will deal with this.
            int segmentCount = br.ReadByte();
            this.CroppedImageStartRow = br.ReadInt32();
            this.CroppedImageStartColumn = br.ReadInt32();
            this.CroppedImageHeight = br.ReadInt32();
            this.CroppedImageWidth = br.ReadInt32();
            // Image1 carries no separate acquired rectangle, so the acquired region is set equal
            // to the cropped one.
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
            int length = br.ReadInt32(); // length
            // Returning here skips the pixel format, compression and size assignments, so those
            // fields keep whatever values they held before.
            if (length == -1) {
                // some corruption has occurred so abort
                return false;
            }

            // Set BytesPerPixel
            switch (type) { // image type
                // Type 1 maps to RGB565 at 2 bytes per pixel and type 3 to 24-bit RGB at 3 bytes
                // per pixel. Types 0 and 2 and any unknown code fall back to 8-bit grayscale at 1
                // byte per pixel.
                case 1:
                    this.PixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                    BytesPerPixel = 2;
                    break;
                case 3:
                    this.PixelFormat = SolmetorPixelFormat.Format24bppRgb;
                    BytesPerPixel = 3;
                    break;
                case 0:
                case 2:
                default:
                    this.PixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                    BytesPerPixel = 1;
                    break;
            }

            // Set other meta data fields
            this.DataCompression = ((compress & 0x0010) == 0x0010) ? Compression.JPEG : Compression.None;
            // Bit 0x10 of compress selects JPEG, and the low four bits give the resolution
            // divisor. For example, compress 0x12 gives JPEG and a divisor of 2, so a 480 by 640
            // cropped image is received as 240 by 320.
            Resolution = (SolmetorImageResolution) Math.Max(1, compress & 0x0F); // clamp at minimum of 1 to avoid divide-by-zero error and handle undefined case
            ReceivedImageHeight = Math.Max(1, CroppedImageHeight / (int) Resolution); // clamp at minimum of 1 to avoid divide-by-zero error
            ReceivedImageWidth = Math.Max(1, CroppedImageWidth / (int) Resolution);    // clamp at minimum of 1 to avoid divide-by-zero error

            // pre-Parrot don't provide this byte count
            int headerBytes;
            // Any compress value of 0x10 or above skips no extra bytes, 0x02 through 0x0F skip 28,
            // and anything lower, including a negative value from the sign-extended read, skips
            // 24. For example, with compress 0x03 and a length of 1028, SegmentPixelBytes is 1000.
            if (compress >= 0x0010) {
                // RAW/JPEG
                headerBytes = 0;
            }
            else if (compress >= 0x0002) {
                // JPEG formats pre-Parrot
                headerBytes = 28;
            }
            else {
                // RAW formats pre-Parrot
                headerBytes = 24;
            }
            // Moves past the extra header bytes so the stream stops after them, and the segment
            // byte count below excludes them.
            br.BaseStream.Position += headerBytes;
            this.SegmentPixelBytes = length - headerBytes;
            if (this.DataCompression == Compression.JPEG) {
                // Calculate SegmentPixelCount
                this.JpegSegmentCount = Math.Max(1, segmentCount); // clamp at minimum of 1 to avoid divide-by-zero error
                // The JPEG pixel count is spread evenly over the segments, with integer division
                // dropping the remainder. For example, a 320 by 240 received image in 4 segments
                // gives 19200 pixels per segment.
                SegmentPixelCount = (ReceivedImageWidth * ReceivedImageHeight) / JpegSegmentCount;
            }
            else {
                // The raw count is the byte count divided by bytes per pixel, for example 3840
                // bytes at 3 bytes per pixel gives 1280 pixels. SegmentRows is then that count
                // divided by the received width, so 1280 pixels at width 320 makes 4 rows.
                SegmentPixelCount = this.SegmentPixelBytes / this.BytesPerPixel;
            }

            // Calculate SegmentRows
            this.SegmentRows = this.SegmentPixelCount / this.ReceivedImageWidth;
            return true;
        }

        /// <summary>
        /// The header states its own size, counted from the position just after that size field.
        /// Fields that newer senders append can therefore be skipped without knowing what they
        /// hold.
        /// </summary>
        private bool ReadBinary2(BinaryReader br) {
            this.flags = br.ReadInt16();
            int header_bytes = br.ReadInt32();
            long pos0 = br.BaseStream.Position;
            this.id = br.ReadInt16();
            this.acqSeqNum = br.ReadUInt16();
            this.cellRow = br.ReadInt16();
            int sheetAndCol = br.ReadInt16();
            int sheet;
            int col;
            SolmetorCellLocation.SplitSheetColumn(sheetAndCol, out sheet, out col);
            this.cellCol = sheetAndCol == -1 ? -1 : col;
            this.cellSheet = sheetAndCol == -1 ? -1 : sheet;
            // Unlike Image1, the segment ID, the last segment ID and the segment row count all
            // come straight from the stream.
            this.segmentID = br.ReadInt16();
            this.lastSegmentID = br.ReadInt16();
            this.SegmentRows = br.ReadInt16();
            int compress = br.ReadInt16();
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
            int type = br.ReadInt32();
            // The fixed fields read since pos0 total 80 bytes. A declared header of 96 bytes
            // leaves 16, which is enough for the acquired rectangle, and a header of 100 leaves a
            // further 4 bytes to skip.
            int header_size_remaining = header_bytes - (int) (br.BaseStream.Position - pos0);
            if (header_size_remaining >= 16) {
                this.AcquiredImageStartRow = br.ReadInt32();
                this.AcquiredImageStartColumn = br.ReadInt32();
                this.AcquiredImageHeight = br.ReadInt32();
                this.AcquiredImageWidth = br.ReadInt32();
                header_size_remaining -= 16;
            }
            else {
                // When the header is too short to hold the acquired rectangle, it falls back to
                // the cropped rectangle, as Image1 does.
                this.AcquiredImageStartRow = this.CroppedImageStartRow;
                this.AcquiredImageStartColumn = this.CroppedImageStartColumn;
                this.AcquiredImageHeight = this.CroppedImageHeight;
                this.AcquiredImageWidth = this.CroppedImageWidth;
            }

            // Skip over any unused/unknown newer header fields.
            br.BaseStream.Position += header_size_remaining;

            // The pixel byte count follows the whole declared header, so it can only be read after
            // the skip.
            this.SegmentPixelBytes = br.ReadInt32();
            // Type codes 19, 20 and 21 map to 2, 3 and 4 bytes per pixel. Codes 16 to 18 and any
            // unknown code are treated as 8-bit grayscale.
            switch (type) {
                // image types
                case 19:
                    // RGB16
                    this.PixelFormat = SolmetorPixelFormat.Format16bppRgb565;
                    this.BytesPerPixel = 2;
                    break;
                case 20:
                    // RGB 8,8,8
                    this.PixelFormat = SolmetorPixelFormat.Format24bppRgb;
                    this.BytesPerPixel = 3;
                    break;
                case 21:
                    // RGB 8,8,8,8
                    this.PixelFormat = SolmetorPixelFormat.Format32bppRgb;
                    this.BytesPerPixel = 4;
                    break;
                case 16:
                case 17:
                case 18:
                default:
                    // 1 byte gray scale images
                    this.PixelFormat = SolmetorPixelFormat.Format8bppGrayscale;
                    this.BytesPerPixel = 1;
                    break;
            }

            // always full resolution in type 2
            this.Resolution = SolmetorImageResolution.Full;

            // SegmentRows comes from the header here rather than being computed. For example, 4096
            // bytes at 4 bytes per pixel gives 1024 pixels.
            this.SegmentPixelCount = SegmentPixelBytes / this.BytesPerPixel;
            return true;
        }

        /// <summary>
        /// Resolves the sheet through the single-sheet context.
        /// </summary>
        public SolmetorGraphicRegion ClippingRegion {
            get { return GetClippingRegion(SolmetorSheetContext.SingleSheetContext); }
        }

        /// <summary>
        /// The sheet number is resolved through the given context, and the region's origin is aRow
        /// and aCol. The height, width and two angles are passed through unchanged, with an empty
        /// string as the last argument.
        /// </summary>
        internal SolmetorGraphicRegion GetClippingRegion(SolmetorSheetContext context) {
            return new SolmetorGraphicRegion(
                new SolmetorCellLocation(context.GetSheetFor(this.cellSheet), this.cellRow, this.cellCol),
                new SolmetorImageLocation(this.aRow, this.aCol),
                this.aHigh, this.aWide, this.aTheta, this.aPhi, string.Empty
                );
        }
    }
}
