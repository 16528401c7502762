using System;
using System.IO;
using System.Text;

namespace Cognex.DataMan.CogNamer
{
    /// <summary>
    /// The kinds of record a CogNamer block carries.
    /// </summary>
    public enum RecordType : byte
    {
        LanguageID = 44,
    }

    /// <summary>
    /// One record of a CogNamer block: its type, and the bytes it writes after the type and length.
    /// </summary>
    public abstract class CogNamerRecord
    {
        // The record's type, written first.
        public RecordType Type { get; protected set; }

        public abstract void Serialize(MemoryStream output);

        /// <summary>
        /// Writes one record as the naming protocol frames it (part 361's CogNamerRecord.Write): the type, then the
        /// value's length, each a variable-length integer of 7 bits a byte, then the value.
        /// </summary>
        public static void Serialize(RecordType type, byte[] value, MemoryStream output)
        {
            WriteVarInt(output, (int)type);
            WriteVarInt(output, value.Length);
            output.Write(value, 0, value.Length);
        }

        private static void WriteVarInt(MemoryStream output, int value)
        {
            while (value >= 0x80)
            {
                output.WriteByte((byte)(value | 0x80));
                value = value >> 7;
            }
            output.WriteByte((byte)value);
        }
    }

    /// <summary>
    /// The text conversions of the records: strings are ASCII.
    /// </summary>
    public static class CogNamerSerializer
    {
        // The whole array as ASCII text.
        public static string GetStringFromAllInputBytes(byte[] input)
        {
            return Encoding.ASCII.GetString(input);
        }

        // The string's ASCII bytes, with no length in front.
        public static byte[] GetBytesWithoutLength(string value)
        {
            return Encoding.ASCII.GetBytes(value);
        }
    }
}
