/*
 * Reads binary records whose strings are either zero-terminated or fixed-width and zero-padded,
 * whose fields sit on four-byte boundaries, and whose arrays are filled element by element into
 * caller-supplied buffers. Every string is decoded with the shared encoding field.
 */
using Cognex.Launcher.Sdk.Internal;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Cognex.Common.Requests;
namespace Cognex.Launcher.Sdk.InSight.Internal
{
    // toolkit internal class
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed partial class IspReader : BinaryReader, IDisposable
    {
        public CognexLanguage Language
        {
            get { return cogLanguage; }
        }
    
        public string ReadLabel()
        {
            // When a label reader is set, label parsing goes to it with the same encoding instead
            // of the byte scan below.
            if (labelReader != null)
                return labelReader.ReadString(encoding);
            List<byte> p = new List<byte>();
            byte b;
            // Reads until a zero byte, which is consumed but not kept; a stream ending first
            // throws EndOfStreamException.
            while ((b = base.ReadByte()) != 0)
            {
                p.Add(b);
            }
            return encoding.GetString(p.ToArray(), 0, p.Count);
        }
    
        public void ReadPadding()
        {
            // Skips forward to the next multiple of four, e.g. position 5 gives padding 1 and
            // moves to 8; aligned positions stay put.
            if ((this.BaseStream.Position & 3) != 0)
            {
                int padding = (int)this.BaseStream.Position & 3;
                while (padding != 4)
                {
                    this.BaseStream.Position += (4 - padding);
                    break;
                }
            }
        }
    
        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
                return false;
            // Without readBytes each element takes four little-endian bytes; with it each takes
            // one byte, giving 0 to 255.
            if (!readBytes)
            {
                for (int x = 0; x < intBuffer.Length; x++)
                {
                    intBuffer[x] = ReadInt32();
                }
            }
            else
            {
                for (int x = 0; x < intBuffer.Length; x++)
                {
                    intBuffer[x] = ReadByte();
                }
            }
            return true;
        }
    
        public bool FillBoolBuff(bool[] array)
        {
            if (array == null) return false;
            for (int i = 0; i < array.Length; i++)
            {
                // Only exactly 1 becomes true; 0, 2 or -1 all give false.
                array[i] = ReadInt32() == 1 ? true : false;
            }
            return true;
        }
    
        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
                return false;
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = ReadString(len);
            }
            return true;
        }
    
        public string ReadString(int len)
        {
            // Always consumes len bytes, then decodes up to the first zero, so len 8 with "AB"
            // then zeros returns "AB".
            byte[] bytes = ReadBytes(len);
            int i;
            for (i = 0; i < bytes.Length; i++)
            {
                if (bytes[i] == 0) break;
            }
            return encoding.GetString(bytes, 0, i);
        }
    }
}
