/*
 * Finds and separates private-use symbol characters (0xE000 to 0xE0FF) in text, and supplies a
 * Font built from a TrueType file embedded in the assembly. SplitString cuts a string into
 * alternating symbol and text runs. GetSymbolFont loads the font on its first call through
 * LoadTTF, which registers the resource with a PrivateFontCollection and AddFontMemResourceEx and
 * keeps the results in static fields. The load is not retried, so after a failure every call
 * returns null.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.Drawing;
using System.IO;
using Cognex.Telvaren.Implementation;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public abstract class SolmetorSymbols
    {
        public static bool IsSymbol(char c)
        {
            return (c >= 0xe000 && c < (0xe000 + 0x100));
        }

        public static int FindNextSymbol(string s, int start)
        {
            for (int i = start; i < s.Length; ++i)
            {
                if (IsSymbol(s[i]))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Returns the index just past the run of symbols beginning at start, or start itself when
        /// s[start] is text. For two symbols followed by "ab" and a start of 0, it returns 2.
        /// </summary>
        public static int FindLastSymbol(string s, int start)
        {
            int idx = start;
            while (idx < s.Length && IsSymbol(s[idx]))
                ++idx;

            return idx;
        }

        /// <summary>
        /// Result entries alternate symbol run and text run, beginning with a symbol run that is
        /// empty when s opens with text. For example, "ab" + U+E001 + "c" gives "", "ab", U+E001,
        /// "c". Joining the entries restores s, and an empty s gives an empty array.
        /// </summary>
        public static string[] SplitString(string s)
        {
            int pos = 0;
            int capacity = 16;
            int[] lens = new int[capacity];
            int idx = 0;
            while (idx < s.Length)
            {

                int start = idx;
                while (idx < s.Length && IsSymbol(s[idx]))
                    ++idx;

                lens[pos++] = idx - start;

                start = idx;
                while (idx < s.Length && !IsSymbol(s[idx]))
                    ++idx;

                lens[pos++] = idx - start;

                // Each pass stores two lengths and capacity stays even, so pos reaches capacity
                // exactly when the array is full. Doubling here leaves room for both writes of the
                // next pass.
                if (lens.Length <= pos)
                {
                    int[] temp = new int[capacity * 2];
                    Array.Copy(lens, 0, temp, 0, capacity);
                    capacity *= 2;
                    lens = temp;
                }
            }

            string[] ss = new string[pos];
            int o = 0;
            for (int i = 0; i < pos; ++i)
            {
                ss[i] = s.Substring(o, lens[i]);
                o += lens[i];
            }
            return ss;
        }

        private static IntPtr mhFontMemResource = IntPtr.Zero;
        private static bool mInitialized = false;

        public static Font GetSymbolFont(float size, FontStyle style)
        {
            Font font = null;

            if (!mInitialized)
            {
                mInitialized = true;
                LoadTTF();
            }

            try
            {
                // The FontFamily constructor throws if the collection has no family with this
                // name. The catch logs the error and the method returns null.
                if (mInitialized && mFontCollection != null)
                {
                    FontFamily ff = new FontFamily("InSightSymbols", mFontCollection);
                    font = new Font(ff, size, style);

                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Error creating font object: " + e.ToString());
            }

            return font;
        }

        private static PrivateFontCollection mFontCollection;

        private static void LoadTTF()
        {
            try
            {
                Type type = typeof(SolmetorImageBuffer);
                Stream inStream =
                    type.Assembly.GetManifestResourceStream("Cognex.InSight.InSightSymbols.ttf");
                if (inStream == null)
                {
                    System.Diagnostics.Trace.WriteLine("Unable to load manifest resource Cognex.InSight.InSightSymbols.ttf.");
                    return;
                }

                byte[] data = new byte[inStream.Length];
                MemoryStream outStream = new MemoryStream(data, 0, (int)inStream.Length, true, false);
                CopyFile(inStream, outStream);
                inStream.Close();

                PrivateFontCollection pfc = new PrivateFontCollection();
                unsafe
                {
                    fixed (byte* p = data)
                    {
                        // The PrivateFontCollection gets its own unmanaged copy of the bytes,
                        // while AddFontMemResourceEx receives the pinned managed array.
                        IntPtr fontMem = Marshal.AllocCoTaskMem(data.Length);
                        Marshal.Copy(data, 0, fontMem, data.Length);
                        pfc.AddMemoryFont(fontMem, data.Length);
                        
                        int nFonts = 0;

                        mhFontMemResource = TelvarenNativeMethods.AddFontMemResourceEx((IntPtr)p, data.Length, IntPtr.Zero, ref nFonts);
                    }
                }

                // Building the family here throws when the loaded font is not named
                // InSightSymbols. In that case mFontCollection stays null and GetSymbolFont
                // returns null.
                FontFamily family = new FontFamily("InSightSymbols", pfc);
                mFontCollection = pfc;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Unable to load In-Sight Symbols.ttf: " + e.ToString());
            }
        }

        /// <summary>
        /// Copies input stream to an output stream.
        /// </summary>
        /// <param name="inStream">The input stream to read.</param>
        /// <param name="outStream">The output stream to store results in.</param>
        private static void CopyFile(Stream inStream, MemoryStream outStream)
        {
            // The BufferedStream wrapper stops each one-byte read from reaching the resource
            // stream; closing the wrapper also closes inStream.
            inStream = new BufferedStream(inStream);

            int b;
            while ((b = inStream.ReadByte()) != -1)
            {
                outStream.WriteByte((byte)b);
            }

            inStream.Close();
        }

    }
}
