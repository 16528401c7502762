/*
 * Reads binary data through BinaryReader and adds helpers for zero-terminated labels, fixed-width
 * strings, 4-byte alignment and bulk fills of int, bool and string arrays. Text is decoded through
 * zeUaPYdRCw on every path, so ReadLabel and ReadString share one decoder. The Fill methods return
 * false on a null array. Otherwise they read one element per slot, in order, and leave end of
 * stream to BinaryReader, which throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;

namespace Cognex.Utilities.Sdk.InSight.Internal
{
    [Serializable]
    public sealed partial class IspReader : BinaryReader, IDisposable
    {
        // Properties
        public CognexLanguage Language
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.uGMam9ktjA;
            }
        }

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadLabel()
        {
            // When xjcaCMK1aS is set, label reading is handed to it along with zeUaPYdRCw.
            // Otherwise bytes are read up to a zero terminator, which is consumed but not included
            // in the text.
            if (this.xjcaCMK1aS != null)
            {
                return this.xjcaCMK1aS.ReadString(this.zeUaPYdRCw);
            }
            List<byte> list = new List<byte>();
            byte item;
            while ((item = this.ReadByte()) != 0)
            {
                list.Add(item);
            }
            return this.zeUaPYdRCw.GetString(list.ToArray(), 0, list.Count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadPadding()
        {
            // Masking with 3 gives the distance past the last 4-byte boundary. For example, at
            // position 10 num2 is 2, so the position advances by 2 to 12. A position that is
            // already aligned stays unchanged.
            int num2 = ((int) this.BaseStream.Position) & 3;
            if (num2 != 0)
            {
                this.BaseStream.Position += 4 - num2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
            {
                return false;
            }
            // readBytes chooses the element width: one unsigned byte widened to int, or a full
            // 4-byte Int32.
            if (readBytes)
            {
                for (int num5 = 0; num5 < intBuffer.Length; num5++)
                {
                    intBuffer[num5] = this.ReadByte();
                }
            }
            else
            {
                for (int num = 0; num < intBuffer.Length; num++)
                {
                    intBuffer[num] = this.ReadInt32();
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FillBoolBuff(bool[] array)
        {
            if (array == null)
            {
                return false;
            }
            for (int num2 = 0; num2 < array.Length; num2++)
            {
                // Only the value 1 becomes true; 0 and every other value give false.
                array[num2] = this.ReadInt32() == 1;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
            {
                return false;
            }
            for (int num2 = 0; num2 < array.Length; num2++)
            {
                // Each element uses the same fixed width len, so the stream advances by len bytes
                // per element.
                array[num2] = this.ReadString(len);
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadString(int len)
        {
            // Consumes len bytes, or fewer at end of stream, then decodes only up to the first
            // zero byte so that trailing padding is dropped. For example, with len 8, two nonzero
            // bytes and then zeros decode only those two bytes.
            byte[] buffer = this.ReadBytes(len);
            int index = 0;
            while (index < buffer.Length && buffer[index] != 0)
            {
                index++;
            }
            return this.zeUaPYdRCw.GetString(buffer, 0, index);
        }
    }
}
