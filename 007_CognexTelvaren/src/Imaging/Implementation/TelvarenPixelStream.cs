/*
 * Presents a rectangle of an image as a byte stream whose rows are packed without padding, in
 * increasing row order. Reads and writes turn the current position into a row and a column. Each
 * transfer is then split into up to three rectangles: the rest of a partly done row, a block of
 * whole rows, and a leading part of the next row. A subclass copies each of these through its
 * abstract TransferPixels. Position advances by the bytes moved, so consecutive calls continue
 * where the last one stopped.
 */
namespace Cognex.Telvaren.Imaging.Implementation
{
    using System;
    using System.IO;
    using Geometry;
    using Serialization.Implementation;

    internal abstract class TelvarenPixelStream : Stream, ITelvarenDirectMemoryStream
    {
        private readonly TelvarenImageLockMode _lockMode;
        private readonly int _startX;
        private readonly int _startY;
        private readonly int _sizeX;
        private readonly int _sizeY;
        private readonly int _bytesPerPixel;
        private readonly int _bytesPerRow;
        private int _position;
        private readonly int _length;
        private bool _isDisposed;

        protected abstract void TransferPixels(int x, int y, int xSize, int ySize, IntPtr data, bool write);

        /// <summary>
        /// Float bounds are truncated to int. Length is the packed size, e.g. a 100×50 area at 4
        /// bytes per pixel gives 400 bytes per row and 20,000 bytes in all.
        /// </summary>
        public TelvarenPixelStream(TelvarenPixelFormat pixelFormat, TelvarenRectangleF bounds, TelvarenImageLockMode lockMode)
        {
            _lockMode = lockMode;
            _startX = (int)bounds.X;
            _startY = (int)bounds.Y;
            _sizeX = (int)bounds.SizeX;
            _sizeY = (int)bounds.SizeY;

            _bytesPerPixel = TelvarenImage.BitsPerPixel(pixelFormat) / 8;
            _bytesPerRow = _bytesPerPixel * _sizeX;
            _length = _sizeX * _sizeY * _bytesPerPixel;
        }

        ~TelvarenPixelStream()
        {
            Dispose(false);
        }

        /// <summary>
        /// Only sets the flag; this class holds no native resource of its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposed = true;

            base.Dispose(disposing);
            if (disposing) GC.SuppressFinalize(this);
        }

        protected int StartX
        {
            get { return _startX; }
        }

        protected int StartY
        {
            get { return _startY; }
        }

        protected int SizeX
        {
            get { return _sizeX; }
        }

        protected int SizeY
        {
            get { return _sizeY; }
        }

        protected int BytesPerPixel
        {
            get { return _bytesPerPixel; }
        }

        protected int BytesPerRow
        {
            get { return _bytesPerRow; }
        }

        protected bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #region Stream Members

        public override bool CanRead
        {
            get { return (!IsDisposed && _lockMode == TelvarenImageLockMode.Read) || _lockMode == TelvarenImageLockMode.ReadWrite; }
        }

        public override bool CanSeek
        {
            get { return !IsDisposed; }
        }

        public override bool CanWrite
        {
            get { return (!IsDisposed && _lockMode == TelvarenImageLockMode.Write) || _lockMode == TelvarenImageLockMode.ReadWrite; }
        }

        public override void Flush()
        {
        }

        public override long Length
        {
            get { return _length; }
        }

        public override long Position
        {
            get { return _position; }
            // Negative values throw. Values past Length are accepted, and Read then returns 0.
            set
            {
                if (value < 0)
                    throw new ArgumentException();

                _position = (int)value;
            }
        }

        /// <summary>
        /// Clamps count to the bytes left before Length, e.g. position 19,960 of 20,000 with count
        /// 100 reads 40.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int remaining = _length - _position;
            if (remaining <= 0)
                return 0;
            if (count > remaining)
                count = remaining;

            TransferPixels(buffer, offset, count, false);
            // Reports the count read, limited to the bytes left before Length.
            return count;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    Position = offset;
                    break;

                case SeekOrigin.Current:
                    Position += offset;
                    break;

                case SeekOrigin.End:
                    // Measures from the end, so an offset of 0 lands on Length.
                    Position = Length + offset;
                    break;

                default:
                    break;
            }

            return Position;
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            TransferPixels(buffer, offset, count, true);
        }

        public int Read(IntPtr buffer, int count)
        {
            TransferPixels(buffer, count, false);
            return count;
        }

        public void Write(IntPtr buffer, int count)
        {
            TransferPixels(buffer, count, true);
        }

        #endregion

        /// <summary>
        /// Checks that offset + count fits, then pins the array with fixed so its address stays
        /// valid for the whole transfer.
        /// </summary>
        private unsafe void TransferPixels(byte[] buffer, int offset, int count, bool write)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");

            if (offset + count > buffer.Length)
                throw new ArgumentException("Invalid offset and count for streaming pixels.");

            fixed (byte* ptr = buffer)
            {
                TransferPixels(new IntPtr(ptr + offset), count, write);
            }
        }

        private unsafe void TransferPixels(IntPtr buffer, int count, bool write)
        {
            if (IsDisposed)
                throw new ObjectDisposedException(this.ToString());

            if ((write && !CanWrite) || (!write && !CanRead))
                throw new NotSupportedException();

            // Position always advances by whole pixels, so requiring count to be a multiple of the
            // pixel size keeps the column computed below exact.
            if (count % _bytesPerPixel != 0)
                throw new ArgumentException("Cannot stream fractional pixels to/from an image buffer");

            int pixels = count / _bytesPerPixel;
            byte* pSource = (byte*)buffer.ToPointer();

            // E.g. with 400 bytes per row and 4 bytes per pixel, position 1240 is row 3, column
            // 10.
            int startRowIndex = _position / _bytesPerRow;
            int startColIndex = (_position % _bytesPerRow) / _bytesPerPixel;

            // Finishes the current row first. Continuing the example, 2,000 bytes (500 pixels)
            // moves 90 pixels to close row 3, then 4 whole rows (400 pixels) in one call, then 10
            // pixels at the start of row 8.
            if (startColIndex > 0)
            {
                // Min keeps a short transfer within this row.
                int copyWidth = Math.Min(pixels, _sizeX - startColIndex);
                int copyBytes = copyWidth * _bytesPerPixel;

                TransferPixels(_startX + startColIndex, _startY + startRowIndex,
                    copyWidth, 1, new IntPtr(pSource), write);

                _position += copyBytes;
                pixels -= copyWidth;
                if (pixels == 0)
                    return;

                pSource += copyBytes;
                startColIndex = 0;
                ++startRowIndex;
            }

            // Whole rows go in a single call; any remainder shorter than a row falls to the last
            // step.
            int bulkRows = pixels / _sizeX;
            if (bulkRows > 0)
            {
                int bulkPixels = bulkRows * _sizeX;
                int bulkBytes = bulkPixels * _bytesPerPixel;

                TransferPixels(_startX, _startY + startRowIndex,
                    _sizeX, bulkRows, new IntPtr(pSource), write);

                _position += bulkBytes;
                pixels -= bulkPixels;
                if (pixels == 0)
                    return;

                pSource += bulkBytes;
                startRowIndex += bulkRows;
            }

            if (pixels > 0)
            {
                TransferPixels(_startX, _startY + startRowIndex, 
                    pixels, 1, new IntPtr(pSource), write);

                _position += pixels * _bytesPerPixel;
            }
        }
    }
}
