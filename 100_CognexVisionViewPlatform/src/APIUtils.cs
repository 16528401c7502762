using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform
{
    public static class APIUtils
    {
        /// <summary>
        /// Returns a zero-filled buffer of exactly maxLen bytes and copies at most maxLen-1 encoded
        /// bytes, so the last byte always stays 0 as a terminator; for example "abc" with maxLen 3
        /// gives 'a', 'b', 0. Null or empty input yields the all-zero buffer.
        /// </summary>
        public static byte[] ASCIIToUTF8Bytes(string src, int maxLen)
        {
            if (!string.IsNullOrEmpty(src))
            {
                byte[] utf8Result = new byte[maxLen];
                var incoming = UTF8Encoding.UTF8.GetBytes(src);
                Array.Copy(incoming, utf8Result, Math.Min(incoming.Length, maxLen-1));
                return utf8Result;
            }
            return new byte[maxLen];
        }
        /// <summary>
        /// Returns the UTF-8 bytes followed by one 0 terminator, sized to fit the whole string;
        /// null or empty input returns null rather than an empty array.
        /// </summary>
        public static byte[] ASCIIToUTF8Bytes(string src)
        {
            if (!string.IsNullOrEmpty(src))
            {
                var result = UTF8Encoding.UTF8.GetBytes(src);
                var final = new byte[result.Length+1];
                Array.Copy(result, final, result.Length);
                final[result.Length] = 0;
                return final;
            }
            return null;
        }
        public static byte[] UNICODEToUTF8Bytes(string src)
        {
            if (!string.IsNullOrEmpty(src))
            {
                var result = UTF8Encoding.UTF8.GetBytes(src);
                var final = new byte[result.Length + 1];
                Array.Copy(result, final, result.Length);
                final[result.Length] = 0;
                return final;
            }
            return null;
        }
        /// <summary>
        /// Copies the BSTR into a managed string and then frees it, so the caller hands over
        /// ownership and must not use or free the pointer afterwards. A zero pointer returns null
        /// and frees nothing.
        /// </summary>
        public static string BSTRToString(IntPtr bstr)
        {
            if (bstr == IntPtr.Zero)
            {
                return null;
            }
            string retString = Marshal.PtrToStringBSTR(bstr);
            Marshal.FreeBSTR(bstr);
            return retString;
        }
        /// <summary>
        /// Splits a buffer of NUL-separated names. Empty segments from consecutive NULs are
        /// skipped, and text after the last NUL is dropped, so "ab\0\0c\0d" gives "ab" and "c".
        /// </summary>
        public static string[] IntPtrToStringArray(char[] buf)
        {
            List<string> names = new List<string>();
            var start = 0;
            for (int i = 0; i < buf.Length; i++)
            {
                if (buf[i] == 0)
                {
                    if (i != start)
                    {
                        names.Add(new String(buf, start, i - start));
                    }
                    start = i + 1;
                }
            }
            return names.ToArray();
        }
        /// <summary>
        /// Failures are logged, not thrown, so callers cannot tell whether the directory exists
        /// afterwards.
        /// </summary>
        public static void CreateFolder(string dir)
        {
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("Failed to create " + dir, ex);
            }
        }
        /// <summary>
        /// Only the ReadOnly bit is cleared; the subtraction is valid because the bit was just
        /// checked to be set. A missing file is left alone, and errors are only traced.
        /// </summary>
        public static void EnsureFileIsWritable(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    FileInfo attributes = new FileInfo(path);
                    if ((attributes.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes.Attributes -= FileAttributes.ReadOnly;
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("Failure to change settings file from ReadOnly ex:" + ex);
            }
        }
        public static void EnsureDirectoryIsWritable(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    DirectoryInfo attributes = new DirectoryInfo(path);
                    if ((attributes.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        attributes.Attributes -= FileAttributes.ReadOnly;
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceError("Failure to change settings file from ReadOnly ex:" + ex);
            }
        }
    }
    /// <summary>
    /// Packs bytes into 5-bit groups, least significant bits first, each group written as the
    /// character at that index in ValidChars.
    /// </summary>
    public static class Base32Encoding
    {
        /// <summary>
        /// The position of each character is the 5-bit value it encodes, so the alphabet must keep
        /// 32 distinct characters.
        /// </summary>
        const string ValidChars = "QAZ2WSX3EDC4RFV5TGB6YHN71JM8K9LP";
        public static byte[] FromBase32String(string str)
        {
            int numBytes = str.Length * 5 / 8;
            byte[] bytes = new Byte[numBytes];

            // Lookups are case-insensitive, and the group dashes written by ToBase32String are
            // stripped before decoding.
            str = str.ToUpper().Replace("-", "");

            // Handles degenerate cases
            if (str.Length < 3)
            {
                bytes[0] = (byte)(ValidChars.IndexOf(str[0]) | ValidChars.IndexOf(str[1]) << 5);
                return bytes;
            }

            // The buffer starts with 10 bits. Each byte takes the low 8, leaving 2, and characters
            // are added above the remaining bits until at least 8 are held: 2 becomes 7, then 12.
            int bitBuffer = (ValidChars.IndexOf(str[0]) | ValidChars.IndexOf(str[1]) << 5);
            int bitsInBuffer = 10;
            int currCharIndex = 2;
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)bitBuffer;
                bitBuffer >>= 8;
                bitsInBuffer -= 8;
                while (bitsInBuffer < 8 && currCharIndex < str.Length)
                {
                    bitBuffer |= ValidChars.IndexOf(str[currCharIndex++]) << bitsInBuffer;
                    bitsInBuffer += 5;
                }
            }

            return bytes;
        }

        public static string ToBase32String(params byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();

            // next is 5 plus the number of bits of the current byte already used, so a value above
            // 8 means the group spans into the following byte.
            int next = 5;
            int byteIndex = 0;
            while (byteIndex < bytes.Length)
            {
                byte b;
                if (next > 8)
                {
                    // For example, with next 10, bits 5–7 of this byte fill the low 3 bits. The
                    // next byte's low 2 bits, shifted up by 6 and back down by 3, fill bits 3–4.
                    b = (byte)(bytes[byteIndex++] >> (next - 5));
                    if (byteIndex != bytes.Length)
                        b = (byte)(((byte)(bytes[byteIndex] << (16 - next)) >> 3) | b);
                    next -= 3;
                }
                else if (next == 8)
                {
                    b = (byte)(bytes[byteIndex++] >> 3);
                    next -= 3;
                }
                else
                {
                    // Shifting left then right by 3 keeps the low next bits of the byte; next
                    // starts at 5, so the first group is bits 0–4.
                    b = (byte)((byte)(bytes[byteIndex] << (8 - next)) >> 3);
                    next += 5;
                }
                sb.Append(ValidChars[(int)b]);
                // A dash follows every five characters, but only while bytes remain, so no dash
                // trails the output.
                if (sb.ToString().Replace("-", "").Length % 5 == 0 && byteIndex < bytes.Length)
                    sb.Append("-");
            }
            return sb.ToString();
        }
    }
}
