/*
 * Reads the fields of a binary layout from the underlying stream: zero-terminated labels,
 * fixed-width zero-padded strings, and arrays of bytes, 32-bit integers or 32-bit flags. Every
 * string read uses the shared encoding field. The fill methods write into arrays the caller
 * supplies and read exactly as many elements as each array holds. ReadPadding moves the position
 * forward to the next 4-byte boundary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

#nullable enable

namespace Cognex.Utilities.Sdk.InSight.Internal
{
    [Serializable]
    public sealed partial class IspReader : BinaryReader, IDisposable
    {
        public CognexLanguage Language { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get => language; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string ReadLabel()
        {
            // When labelReader is set, labels come from it and nothing is read from this stream
            // here.
            if (labelReader != null)
            {
                return labelReader.ReadString(encoding);
            }

            // Reads until a zero byte, which is consumed but not decoded; reaching the end of the
            // stream first throws EndOfStreamException.
            List<byte> list = new List<byte>();
            byte b = ReadByte();
            while (b != 0)
            {
                list.Add(b);
                b = ReadByte();
            }

            return encoding.GetString(list.ToArray(), 0, list.Count);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void ReadPadding()
        {
            // Only the low two bits matter, so truncating the long position is harmless: at
            // position 6, num is 2 and the position moves 2 bytes to 8.
            int num = (int)BaseStream.Position & 3;
            if (num == 0)
            {
                return;
            }

            Stream stream = BaseStream;
            stream.Position = stream.Position + (4 - num);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public bool FillIntBuff(int[]? intBuffer, bool readBytes)
        {
            if (intBuffer == null)
            {
                return false;
            }

            // Byte mode stores values 0 to 255; otherwise each element takes four little-endian
            // bytes.
            if (readBytes)
            {
                for (int num = 0; num < intBuffer.Length; num++)
                {
                    intBuffer[num] = ReadByte();
                }
            }
            else
            {
                for (int num2 = 0; num2 < intBuffer.Length; num2++)
                {
                    intBuffer[num2] = ReadInt32();
                }
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public bool FillBoolBuff(bool[]? array)
        {
            if (array == null)
            {
                return false;
            }

            for (int num = 0; num < array.Length; num++)
            {
                // Only exactly 1 becomes true, so 2 or -1 read as false.
                array[num] = ReadInt32() == 1;
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public bool FillStringBuff(string?[]? array, int len)
        {
            if (array == null)
            {
                return false;
            }

            for (int num = 0; num < array.Length; num++)
            {
                array[num] = ReadString(len);
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public string ReadString(int len)
        {
            // All len bytes are consumed even when a zero ends the text early: with len 8 and the
            // bytes "AB" then zeros, the result is "AB" and the position advances 8.
            byte[] array = ReadBytes(len);
            int num = 0;
            while (num < array.Length && array[num] != 0)
            {
                num++;
            }

            return encoding.GetString(array, 0, num);
        }
    }
}
