/*
 * Provides static helpers for an object and a password, a byte-array equality check, and an
 * encoder that turns a string into a prefixed, masked byte array.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class GuiProtectUtils
    {
        public static bool IsProtected(object obj)
        {
            return false;
        }

        public static void Protect(object obj, string str)
        {
        }

        public static void UnProtect(object obj, string str)
        {
        }

        private static bool Compare(byte[] a, byte[] b)
        {
            // Arrays of different lengths are unequal without comparing any bytes. Otherwise the
            // loop stops at the first byte that differs.
            if (a.Length != b.Length)
            {
                return false;
            }

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }

            return true;
        }

        static byte[] gMask = { 0x00, 0x00, 0x00, 0x00 };

        private static byte[] Encode(string s)
        {
            byte[] raw = Encoding.UTF32.GetBytes(s);
            // Four extra bytes make room for a header in front of the UTF-32 data. UTF-32 uses
            // four bytes per character, so "ab" gives 8 raw bytes and a 12-byte result.
            byte[] ba = new byte[raw.Length + 4];

            // The header's first byte is set to 1, and its other three bytes stay zero.
            ba[0] = 0x01;

            raw.CopyTo(ba, 4);

            for (int i = 0; i < ba.Length; i++)
            {
                // The mask repeats every four bytes, so each byte at index i is combined with mask
                // byte i mod 4.
                ba[i] = (byte)(ba[i] ^ gMask[i % gMask.Length]);
            }

            return ba;
        }

        static string guiAccessInfoKey = "_guiAccessInfo";
    }
}
