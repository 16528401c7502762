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
        LanguageID = 1,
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
        /// Writes one record: the type (one byte), the value's length (two bytes, high byte first), then the value.
        /// </summary>
        public static void Serialize(RecordType type, byte[] value, MemoryStream output)
        {
            if (value.Length > ushort.MaxValue)
                throw new ArgumentException("The record value is too long.", "value");
            output.WriteByte((byte)type);
            output.WriteByte((byte)(value.Length >> 8));
            output.WriteByte((byte)value.Length);
            output.Write(value, 0, value.Length);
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
