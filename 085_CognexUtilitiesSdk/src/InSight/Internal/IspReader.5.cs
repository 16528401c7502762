/*
 * Reads values one after another from a binary stream: zero-terminated labels, padding up to
 * 4-byte alignment, fixed-width strings, and int, byte or boolean arrays that are filled in place.
 * Text is decoded with the `encoding` field. `ReadLabel` reads from `memoryStream` when it is set,
 * and from this reader otherwise. Each fill method returns false for a null array without reading
 * anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
    [Serializable]
    [ComVisible(false)]
    public sealed partial class IspReader : BinaryReader, IDisposable
    {
        public CognexLanguage Language
        {
            get { return language; }
        }

        public string ReadLabel()
        {
            if (memoryStream != null)
            {
                return memoryStream.ReadString(encoding);
            }
            List<byte> list = new List<byte>();
            byte b;
            // Reads up to the first zero byte, which is consumed but not kept; if the stream ends
            // first, `ReadByte` throws.
            while ((b = ReadByte()) != 0)
            {
                list.Add(b);
            }
            return encoding.GetString(list.ToArray(), 0, list.Count);
        }

        public void ReadPadding()
        {
            // Masking with 3 gives the position modulo 4; for example, at position 13 this is 1,
            // so 3 bytes are skipped to reach 16.
            int num = (int)BaseStream.Position & 3;
            if (num == 0)
            {
                return;
            }
            Stream baseStream = BaseStream;
            baseStream.Position = baseStream.Position + (4 - num);
        }

        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
            {
                return false;
            }
            if (readBytes)
            {
                for (int i = 0; i < intBuffer.Length; i++)
                {
                    // Each element uses one byte, widened to an int from 0 to 255.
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
                // Only a stored value of exactly 1 becomes true; 0, 2 or any other value becomes
                // false.
                array[i] = ReadInt32() == 1;
            }
            return true;
        }

        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
            {
                return false;
            }
            for (int i = 0; i < array.Length; i++)
            {
                // Every element uses exactly `len` bytes, however short its text is.
                array[i] = ReadString(len);
            }
            return true;
        }

        public string ReadString(int len)
        {
            byte[] array = ReadBytes(len);
            int num = 0;
            // Text ends at the first zero byte; for example, with `len` 8, the bytes "AB" followed
            // by six zeros give "AB". If no zero byte is found, all bytes returned by `ReadBytes`
            // are decoded.
            while (num < array.Length && array[num] != 0)
            {
                num++;
            }
            return encoding.GetString(array, 0, num);
        }
    }
}
