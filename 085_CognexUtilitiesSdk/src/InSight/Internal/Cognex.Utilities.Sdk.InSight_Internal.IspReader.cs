/*
 * Reads fields from a 4-byte-aligned binary layout: zero-terminated labels, fixed-width
 * zero-padded strings, alignment skips, and arrays filled in place from bytes or 32-bit integers.
 * Each Fill method returns false on a null array; otherwise it reads one value per slot and
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
    [global::System.Serializable]
    [ComVisible(false)]
    public sealed partial class IspReader : BinaryReader
    {
        public CognexLanguage Language => language;

        public string ReadLabel()
        {
            List<byte> list = null;
            byte b2;
            // Without a baseStream, bytes are read one at a time up to a zero byte, which is
            // consumed but not decoded; otherwise the stream's own ReadString decodes with the
            // same encoding.
            if (baseStream == null)
            {
                list = new List<byte>();
                while ((b2 = ReadByte()) != 0)
                {
                    list.Add(b2);
                }
                return encoding.GetString(list.ToArray(), 0, list.Count);
            }
            return ((TelvarenMemoryStream)baseStream).ReadString(encoding);
        }

        public void ReadPadding()
        {
            // Masking with 3 gives position mod 4: position 13 gives 1, so it advances by 3 to 16,
            // while aligned positions stay put.
            int num2 = (int)BaseStream.Position & 3;
            if (num2 != 0)
            {
                BaseStream.Position += (long)(4 - num2);
            }
        }

        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
            {
                return false;
            }
            // readBytes chooses one byte per element (0 to 255) instead of four.
            if (readBytes)
            {
                for (int num2 = 0; num2 < intBuffer.Length; num2++)
                {
                    intBuffer[num2] = ReadByte();
                }
                return true;
            }
            for (int num = 0; num < intBuffer.Length; num++)
            {
                intBuffer[num] = ReadInt32();
            }
            return true;
        }

        public bool FillBoolBuff(bool[] array)
        {
            if (array == null)
            {
                return false;
            }
            for (int num = 0; num < array.Length; num++)
            {
                // Only exactly 1 maps to true; 2 or -1 give false.
                array[num] = ReadInt32() == 1;
            }
            return true;
        }

        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
            {
                return false;
            }
            for (int num = 0; num < array.Length; num++)
            {
                // Each element consumes exactly len bytes, wherever its text ends.
                array[num] = ReadString(len);
            }
            return true;
        }

        public string ReadString(int len)
        {
            int i = 0;
            byte[] array = ReadBytes(len);
            // Decoding stops at the first zero byte, or uses every byte read if there is none.
            while (i < array.Length && array[i] != 0)
            {
                i++;
            }
            return encoding.GetString(array, 0, i);
        }
    }
}
