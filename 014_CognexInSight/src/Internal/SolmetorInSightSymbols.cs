namespace Cognex.InSight.Internal
{
    using System;
    
    using Cognex.InSight.Internal.Resources;
    using System.Drawing;
    using System.IO;
    using RCCONSTANTS = Cognex.InSight.Internal.SolmetorSymbols;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Declare symbolic constants for all InSight-specific symbols.
    /// </summary>
    /// <remarks>
    /// This class maps the contents of InSightSymbols.chm into characters for use in
    /// graphics and tools.
    /// </remarks>
    [ComVisible(false)]
    public abstract class SolmetorInSightSymbols
    {
        /// <summary>
        /// Character for button symbol.
        /// </summary>
        public const char Button = '\xE001';
        /// <summary>
        /// Character for visiontool symbol.
        /// </summary>
        public const char VisionTool = '\xE002';
        /// <summary>
        /// Character for button up arrow symbol.
        /// </summary>
        public const char ButtonUpArrow = '\xE003';
        /// <summary>
        /// Character for button down arrow symbol.
        /// </summary>
        public const char ButtonDownArrow = '\xE004';
        /// <summary>
        /// Character for button right arrow symbol.
        /// </summary>
        public const char ButtonRightArrow = '\xE005';
        /// <summary>
        /// Character for button left arrow symbol.
        /// </summary>
        public const char ButtonLeftArrow = '\xE006';
        /// <summary>
        /// Character for button cross symbol.
        /// </summary>
        public const char ButtonCross = '\xE007';
        /// <summary>
        /// Character for button circle symbol.
        /// </summary>
        public const char ButtonCircle = '\xE008';
        /// <summary>
        /// Character for button triangle symbol.
        /// </summary>
        public const char ButtonTriangle = '\xE009';
        /// <summary>
        /// Character for button square symbol.
        /// </summary>
        public const char ButtonSquare = '\xE00A';
        /// <summary>
        /// Character for edit region symbol.
        /// </summary>
        public const char EditRegion = '\xE00B';
        /// <summary>
        /// Character for edit option unchecked symbol.
        /// </summary>
        public const char OptionUnchecked = '\xE00C';
        /// <summary>
        /// Character for edit option checked symbol.
        /// </summary>
        public const char OptionChecked = '\xE00D';
        /// <summary>
        /// Character for select symbol.
        /// </summary>
        public const char Select = '\xE00E';
        /// <summary>
        /// Character for dialog symbol.
        /// </summary>
        public const char Dialog = '\xE00F';
        /// <summary>
        /// Character for link symbol.
        /// </summary>
        public const char Link = '\xE010';
        /// <summary>
        /// Character for Wizard symbol.
        /// </summary>
        public const char Wizard = '\xE011';
    }
    
    /// <summary>
    /// Static functions for manipulating symbols.
    /// </summary>
    [ComVisible(false)]
    public abstract class SolmetorSymbols
    {
        /// <summary>
        /// Returns true if the character is a symbol. This actually only checks if it's
        /// in the first 256 characters of the private use area.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsSymbol(char c)
        {
            // Any character from U+E000 to U+E0FF counts as a symbol, which covers every constant
            // in SolmetorInSightSymbols.
            return c >= 0xE000 && c < 0xE100;
        }

        /// <summary>
        /// Finds the first symbol in the string starting at <c>start</c>
        /// </summary>
        /// <param name="s"></param>
        /// <param name="start"></param>
        /// <returns></returns>
        public static int FindNextSymbol(string s, int start)
        {
            // Returns -1 when no symbol is found at or after start, including when start is at or
            // past the end of the string.
            for (int i = start; i < s.Length; i++)
                if (IsSymbol(s[i]))
                    return i;

            return -1;
        }

        /// <summary>
        /// Finds the end of a block of symbols
        /// </summary>
        /// <param name="s"></param>
        /// <param name="start"></param>
        /// <returns></returns>
        public static int FindLastSymbol(string s, int start)
        {
            int i = start;
            // Returns the index just past the run of symbols, or start itself when the character
            // at start is not a symbol.
            for ( ; i < s.Length && IsSymbol(s[i]); i++)
                ;
            return i;
        }

        /// <summary>
        /// Split the string into runs of symbols and non-symbols
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string[] SplitString(string s)
        {
            // The results array holds run lengths that alternate symbol, non-symbol, symbol and so
            // on, always beginning with a symbol run.
            int num = 0;
            int size = 16;
            int[] results = new int[size];
            int i = 0;

            while (i < s.Length)
            {
                int start = i;
                for ( ; i < s.Length && IsSymbol(s[i]); i++)
                    ;
                // The symbol run is recorded even when it is empty, so that even slots always hold
                // symbol runs; for "ab" the lengths are 0 and 2.
                results[num++] = i - start;
                
                start = i;
                for ( ; i < s.Length && !IsSymbol(s[i]); i++)
                    ;
                results[num++] = i - start;

                // Each pass adds two entries, and the array is doubled as soon as it is full;
                // because size only grows in steps of two, it stays even and each pass always has
                // room for both entries.
                if (results.Length <= num)
                {
                    int[] tmp = new int[size * 2];
                    Array.Copy(results, 0, tmp, 0, size);
                    size *= 2;
                    results = tmp;
                }
            }

            // An empty string produces an empty array; in every other case the array has an even
            // length and may contain empty strings.
            string[] strings = new string[num];
            int pos = 0;
            for (int e = 0; e < num; e++)
            {
                strings[e] = s.Substring(pos, results[e]);
                pos += results[e];
            }

            return strings;
        }

        /// <summary>
        /// Copies data from a stream to a .NET memory stream.
        /// </summary>
        /// <param name="inStream"></param>
        /// <param name="outStream"></param>
        private static void CopyFile(Stream inStream, MemoryStream outStream)
        {
            int b;
            // The input stream is closed after copying, so the caller no longer owns it once this
            // method returns.
            while ((b = inStream.ReadByte()) != -1)
                outStream.WriteByte((byte)b);
            inStream.Close();
        }

        /// <summary>
        /// Returns the font for the InSightSymbols.
        /// </summary>
        /// <param name="size"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static Font GetSymbolFont(float size, FontStyle style)
        {
            Font font = null;
            try
            {
                // If the InSightSymbols font cannot be created, null is returned instead of an
                // exception, and callers must handle that.
                font = new Font("InSightSymbols", size, style);
            }
            catch (Exception)
            {
            }
            return font;
        }
    }
}
