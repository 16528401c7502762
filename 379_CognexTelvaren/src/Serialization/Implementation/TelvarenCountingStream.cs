using System;
using System.IO;

namespace Cognex.Telvaren.Serialization.Implementation
{
    /// <summary>
    /// A write-only stream that keeps no data and only counts the bytes written to it, so that
    /// the encoded length of an object can be measured by writing it.
    /// </summary>
    internal class TelvarenCountingStream : Stream
    {
        private long _length;

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }

        /// <summary>The number of bytes written so far.</summary>
        public override long Length { get { return _length; } }

        public override long Position
        {
            get { return _length; }
            set { throw new NotSupportedException(); }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException("buffer");
            if (offset < 0 || count < 0 || offset + count > buffer.Length)
                throw new ArgumentOutOfRangeException("count");
            _length += count;
        }

        public override void WriteByte(byte value)
        {
            _length++;
        }

        public override void Flush()
        {
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }
    }
}
