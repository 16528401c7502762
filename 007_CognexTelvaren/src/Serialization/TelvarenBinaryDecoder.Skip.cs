using System.IO;

namespace Cognex.Telvaren.Serialization
{
    // The rest of TelvarenBinaryDecoder: skipping raw bytes of the stream.
    public partial class TelvarenBinaryDecoder
    {
        /// <summary>
        /// Reads and drops the next length bytes of the stream (header words, padding, unread
        /// data); like every raw read they are echoed to RawDataStream. The stream ending first
        /// throws EndOfStreamException.
        /// </summary>
        private unsafe void SkipData(uint length)
        {
            fixed (byte* buffer = __skipBuffer)
            {
                while (length > 0)
                {
                    uint chunk = length < (uint)__skipBuffer.Length ? length : (uint)__skipBuffer.Length;
                    if (!ReadRawData(chunk, buffer))
                        throw new EndOfStreamException();
                    length -= chunk;
                }
            }
        }
    }
}
