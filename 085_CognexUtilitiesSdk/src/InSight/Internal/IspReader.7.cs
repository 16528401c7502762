/*
 * Reads fields from a binary record: zero-terminated labels, fixed-length zero-padded strings,
 * 4-byte alignment padding, and arrays of ints or bools, decoding text with the reader's
 * _encoding. When _memoryStream is set, ReadLabel goes through that stream's own string reader;
 * otherwise it scans bytes itself. Each call advances the stream position, so callers must read
 * fields in the order they are stored.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
    /// <summary>
    /// This class is meant to enhance Binary Reader
    /// by adding some helpful methods
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed partial class IspReader : BinaryReader
    {
        #region Internal members

        #region Properties

        /// <summary>
        /// String Encoding
        /// </summary>
        public CognexLanguage Language
        {
            get
            {
                return _language;
            }
        }

        #endregion

        #region Methods

        public string ReadLabel()
        {
            if (_memoryStream != null)
            {
                // Label reading is handed to the memory stream's own method, and the byte loop
                // below is skipped.
                return ((TelvarenMemoryStream)_memoryStream).ReadString(_encoding);
            }

            List<byte> byteList = new List<byte>();
            byte ch;
            // The terminating zero is consumed but not kept; if the stream ends first, ReadByte
            // throws EndOfStreamException.
            while ((ch = ReadByte()) != 0)
            {
                byteList.Add(ch);
            }

            return _encoding.GetString(byteList.ToArray(), 0, byteList.Count);
        }

        public void ReadPadding()
        {
            int num;
            // Position & 3 is the offset past a 4-byte boundary; at position 10 it is 2, so 2
            // bytes are skipped to reach 12. This needs a seekable stream.
            while ((num = (int)BaseStream.Position & 3) != 0)
            {
                Stream baseStream = BaseStream;
                baseStream.Position = baseStream.Position + (4 - num);
            }
        }

        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
            {
                return false;
            }

            // True stores one unsigned byte (0 to 255) per element; false stores a 4-byte
            // little-endian int per element.
            if (readBytes)
            {
                for (int i = 0; i < intBuffer.Length; i++)
                {
                    intBuffer[i] = ReadByte();
                }
            }
            else
            {
                for (int i = 0; i < intBuffer.Length; i++)
                {
                    intBuffer[i] = ReadInt32();
                }
            }
            return true;
        }

        public bool FillBoolBuff(bool[] array)
        {
            if (array == null)
            {
                return false;
            }

            for (int i = 0; i < array.Length; i++)
            {
                // Only the exact value 1 becomes true; 0, 2 or -1 all give false.
                array[i] = ReadInt32() == 1;
            }
            return true;
        }

        public string ReadString(int len)
        {
            byte[] chArray = ReadBytes(len);
            int num;
            // The text stops at the first zero byte, yet all len bytes are consumed; near the end
            // of the stream, ReadBytes may return fewer.
            for (num = 0; num < chArray.Length && chArray[num] != 0; num++)
            {
            }

            return _encoding.GetString(chArray, 0, num);
        }

        #endregion

        #endregion
    }
}
