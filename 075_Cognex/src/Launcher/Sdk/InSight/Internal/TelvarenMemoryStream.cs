using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /*
     * Class TelvarenMemoryStream
     * Derived from .Net's MemoryStream and adds functions to support blind reads and writes with Insight.
     * Also has a function to support reading ASCIIZ encoded strings from an Insight session.
     */
    internal sealed class TelvarenMemoryStream : MemoryStream
    {
        private readonly int _startIndex;

        /// <summary>
        /// Constructor self allocates the MemoryStream
        /// </summary>
        public TelvarenMemoryStream()
        {
            _startIndex = 0;
        }

        //MemoryStream constructors
        //Exposed here for use by SDK
        public TelvarenMemoryStream(byte[] buffer, int index, int count, bool writable, bool publiclyVisible)
            : base(buffer, index, count, writable, publiclyVisible)
        {
            _startIndex = index;
        }

        /// <summary>
        /// Read from the stream and write bytes directly to memory.  Start position is
        /// the "true" start pointer can the stream as a whole has a Position relative to
        /// the beginning of the stream, e.g. absoluteAddress = _startIndex + Position.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns>Bytes actually transfered</returns>
        public int Read(IntPtr buffer, int count)
        {
            int transferCount =
                Math.Min(count, (int)(Length - Position));

            // Test for an immediate EOF
            if (transferCount < 1)
                return 0;

            Marshal.Copy(GetBuffer(), (int)(_startIndex + Position), buffer,
                transferCount);

            Position = Position + transferCount;
            return transferCount;
        }

        /// <summary>
        /// Write bytes directly from memory to the stream
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        public void Write(IntPtr buffer, int count)
        {
            int position = ((int)Position) + count;
            if (position > Capacity)
                Capacity = position;
            // Extend the stream to cover the bytes written (before the copy, as SetLength clears the new bytes)
            if (position > Length)
                SetLength(position);

            Marshal.Copy(buffer, GetBuffer(), (int)(_startIndex + Position), count);
            Position = Position + count;
        }

        public unsafe string ReadString(Encoding encoding)
        {
            const byte NullChar = 0x00;
            int remainingBytes = (int)(Length - Position);
            int startAddress = (int)(_startIndex + Position);
            int currentOffset = 0;
            byte[] destinationBuffer = GetBuffer();

            fixed (byte* pDestinationBuffer = &destinationBuffer[startAddress])
            {
                while (pDestinationBuffer[currentOffset] != NullChar)
                {
                    currentOffset++;
                    if (currentOffset >= remainingBytes)
                    {
                        throw new EndOfStreamException();
                    }
                }
            }
            Position += currentOffset + 1;

            return encoding.GetString(destinationBuffer, startAddress, currentOffset);
        }
    }
}
