namespace Cognex.InSight.Internal
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    ///     Encode to and decode from valid InSight ISP string formats. The base value for each character is
    ///     determined by calling the <see cref="M:System.Text.Encoding.GetEncoding"/> passed in the constructor. Unicode
    ///     characters in the ranges 0xE200-0xE2FF and 0xE300-0xE3FF are encoded to the InSight double byte sequences
    ///     starting with 0x99 and 0x9F, followed by the lower byte. InSight symbol characters are encoded to their
    ///     single byte codes and, where supported, Shift-JIS symbol characters to the range 0x8141-0x81CD.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class IspEncoding : Encoding
    {
        #region Language/encoding table.

        private SolmetorInSightLanguage mLanguage;
        private Encoding mBaseEncoding;
        private bool mDbcsBaseEncoding;
        private const char sInvalidChar = '?';
        private int mDbcsB0LowerBound;
        private int mDbcsB0UpperBound;
        private int mDbcsB1LowerBound;
        private int mDbcsB1UpperBound;
        private bool mSjisSymbolsSupported;

        private static readonly SymbolTable sSymbolTable = new SymbolTable();

        // Maps InSight and Shift-JIS symbol bytes to Unicode characters and back.
        private class SymbolTable
        {
            private readonly char[] m_InSightSymbolTable = new char[256];
            private readonly char[] m_SjisSymbolTable = new char[142];
            private readonly byte[][][] m_UnicodeSymbolTable = new byte[256][][];

            // The symbol map is ordered by <SrcCode>.
            private static readonly int[,] m_SymbolMap = new[,]
            {
                { 2, 0 },
                { 3, 57345 },
                { 4, 0 },
                { 5, 0 },
                { 6, 0 },
                { 7, 57346 },
                { 8, 0 },
                { 14, 0 },
                { 15, 57347 },
                { 16, 57348 },
                { 17, 57349 },
                { 18, 57350 },
                { 19, 57351 },
                { 20, 57352 },
                { 21, 57353 },
                { 22, 57354 },
                { 23, 0 },
                { 24, 0 },
                { 25, 0 },
                { 26, 57355 },
                { 27, 57356 },
                { 28, 57357 },
                { 29, 9658 },
                { 128, 8364 },
                { 154, 57358 },
                { 155, 57359 },
                { 156, 57360 },
                { 160, 8482 },
                { 171, 57361 },
                { 172, 9679 },
                { 173, 9675 },
                { 178, 8592 },
                { 179, 8594 },
                { 183, 215 },
                { 184, 8595 },
                { 185, 8593 },
                { 215, 183 }
            };

            public SymbolTable()
            {
                // Create InSight symbol table.
                var nextMapping = -1;
                // Builds the byte-to-character table for all 256 codes by walking m_SymbolMap with
                // a cursor. Code 3 takes the map's character, code 4 has target 0 and becomes '?',
                // and code 9, which has no entry, decodes as (char)9.
                for (var code = 0; code < 256; code++)
                {
                    // The cursor advances only on an exact match, so the map must be sorted
                    // ascending with no duplicates. An out-of-order entry stops the cursor, and
                    // that entry and every later one are never applied.
                    if (nextMapping + 1 < m_SymbolMap.GetLength(0) && m_SymbolMap[nextMapping + 1, 0] == code)
                    {
                        nextMapping++;
                    }

                    // Codes before the first entry, or between two entries, decode as their own
                    // value.
                    if ((nextMapping < 0) || (code > m_SymbolMap[nextMapping, 0]))
                    {
                        m_InSightSymbolTable[code] = (char)code;
                    }
                    else if (m_SymbolMap[nextMapping, 1] > 0)
                    {
                        var ch = (char)m_SymbolMap[nextMapping, 1];
                        m_InSightSymbolTable[code] = ch;
                        AddSymbolUnicodeChar(new[] { (byte)code }, ch);
                    }
                    else
                    {
                        // A zero target means the code has no character. It decodes to '?' and
                        // gets no reverse entry, so nothing encodes to it.
                        m_InSightSymbolTable[code] = sInvalidChar;
                    }
                }

                // Create Shift-JIS symbol table.
                for (var i = 0; i < m_SjisSymbolTable.Length; i++)
                {
                    // Pre-filled so that the skipped 0x7F slot, and every slot when code page 932
                    // cannot be loaded, decode to '?'.
                    m_SjisSymbolTable[i] = sInvalidChar;
                }

                try
                {
                    // If code page 932 is unavailable, the handlers below leave the table all '?'
                    // and add no two-byte reverse entries.
                    var sjisEncoding = GetEncoding(932);
                    var sjisSymbol = new byte[2];
                    sjisSymbol[0] = 0x81;

                    var tmp = new char[1];
                    for (var code = 0x41; code < 0xCF; code++)
                    {
                        // Skipped to match the 0x7F exclusion in IsDbcsCharacter.
                        if (code == 0x7F)
                        {
                            continue;
                        }

                        sjisSymbol[1] = (byte)code;

                        sjisEncoding.GetChars(sjisSymbol, 0, 2, tmp, 0);
                        m_SjisSymbolTable[code - 0x41] = tmp[0];
                        // Characters below 256 get no reverse entry, so they keep their
                        // single-byte form. The InSight table is built first and
                        // AddSymbolUnicodeChar keeps the first entry, so a character that already
                        // has an InSight byte keeps it over an 0x81 pair.
                        if (tmp[0] >= 256)
                        {
                            AddSymbolUnicodeChar(new[] { sjisSymbol[0], sjisSymbol[1] }, tmp[0]);
                        }
                    }
                }
                catch (ArgumentException)
                {
                }
                catch (NotSupportedException)
                {
                }
            }

            private void AddSymbolUnicodeChar(byte[] symbol, char ch)
            {
                // The high byte of the character selects a 256-entry block, allocated on first
                // use, and the low byte selects the slot.
                var blk = ch >> 8;
                if (m_UnicodeSymbolTable[blk] == null)
                {
                    m_UnicodeSymbolTable[blk] = new byte[256][];
                }

                // The first registration for a character wins; later ones are ignored.
                if (m_UnicodeSymbolTable[blk][ch & 0xFF] == null)
                {
                    m_UnicodeSymbolTable[blk][ch & 0xFF] = symbol;
                }
            }

            /// <summary>
            /// b0 must be 0-255.
            /// </summary>
            public char Decode(short b0)
            {
                return m_InSightSymbolTable[b0];
            }

            public char DecodeSjisSymbol(short b0, short b1)
            {
                var ch = sInvalidChar;

                // Any other lead byte, or a trail byte outside 0x41-0xCE, yields '?'.
                if (b0 == 0x81 && (b1 >= 0x41 && b1 <= 0xCE))
                {
                    ch = m_SjisSymbolTable[b1 - 0x41];
                }

                return ch;
            }

            /// <summary>
            /// Returns the array stored in the table itself, or null when the character has no
            /// symbol code. Callers only read it.
            /// </summary>
            public byte[] Encode(char ch)
            {
                byte[] symbol = null;

                var blk = ch >> 8;
                if (m_UnicodeSymbolTable[blk] != null)
                {
                    symbol = m_UnicodeSymbolTable[blk][ch & 0xFF];
                }

                return symbol;
            }
        }

        #endregion

        #region Class constructors and initialization.

        /// <summary>
        ///     Creates an IspEncoding object for the specified language.
        /// </summary>
        /// <param name="language">The language.</param>
        public IspEncoding(SolmetorInSightLanguage language)
        {
            Init(language);
        }

        private void Init(SolmetorInSightLanguage language)
        {
            mLanguage = language;
            // The Western languages also use code page 932. Its lead-byte upper bound 0x98 keeps
            // 0x99 and 0x9F outside the base range, so GetChars does not claim InSight pairs as
            // base pairs. The 949 and 936 ranges start at 0xA1 and exclude 0x81, 0x99 and 0x9F.
            switch (language)
            {
                case SolmetorInSightLanguage.English:
                case SolmetorInSightLanguage.French:
                case SolmetorInSightLanguage.Japanese:
                case SolmetorInSightLanguage.German:
                case SolmetorInSightLanguage.Spanish:
                case SolmetorInSightLanguage.Italian:
                    Init(932, 0x81, 0x98, 0x40, 0xFC);
                    mSjisSymbolsSupported = true;
                    break;
                case SolmetorInSightLanguage.Korean:
                    Init(949, 0xA1, 0xFE, 0xA1, 0xFE);
                    break;
                case SolmetorInSightLanguage.SimplifiedChinese:
                    Init(936, 0xA1, 0xFE, 0xA1, 0xFE);
                    break;
                default:
                    // The constructor throws here for any language without a case.
                    throw new NotSupportedException(Resources.InSight.IspEncodingLanguageNotSupported);
            }
        }

        private void Init(int codePage)
        {
            try
            {
                mBaseEncoding = GetEncoding(codePage);
                mDbcsBaseEncoding = false;
            }
            catch (ArgumentException)
            {
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
            catch (NotSupportedException)
            {
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
        }

        private void Init(int codePage, int b0_lb, int b0_ub, int b1_lb, int b1_ub)
        {
            try
            {
                mBaseEncoding = GetEncoding(codePage);
                mDbcsBaseEncoding = true;
                mDbcsB0LowerBound = b0_lb;
                mDbcsB0UpperBound = b0_ub;
                mDbcsB1LowerBound = b1_lb;
                mDbcsB1UpperBound = b1_ub;
            }
            catch (ArgumentException)
            {
                // If the code page cannot be loaded, 1252 is used and mDbcsBaseEncoding stays
                // false, so the bounds are never read.
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
            catch (NotSupportedException)
            {
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
        }

        #endregion

        #region Encoding API.

        /// <summary>
        ///     Gets the <see cref="SolmetorInSightLanguage"/> associated with this encoding.
        /// </summary>
        /// <value>The encoding language.</value>
        public SolmetorInSightLanguage Language
        {
            get
            {
                return mLanguage;
            }
        }

        /// <summary>
        ///     When overridden in a derived class, calculates the number of bytes produced by encoding a set of characters
        ///     from the specified character array.
        /// </summary>
        /// <param name="chars">The character array containing the set of characters to encode.</param>
        /// <param name="index">The index of the first character to encode. </param>
        /// <param name="count">The number of characters to encode.</param>
        /// <returns>The number of bytes produced by encoding the specified characters.</returns>
        public override int GetByteCount(char[] chars, int index, int count)
        {
            // Counting runs the same path with no output array, so the count matches what GetBytes
            // writes.
            return GetBytes(chars, index, count, null, 0);
        }

        /// <summary>
        ///     When overridden in a derived class, encodes a set of characters from the specified character array into the
        ///     specified byte array.
        /// </summary>
        /// <param name="chars">The character array containing the set of characters to encode.</param>
        /// <param name="charIndex">The index of the first character to encode.</param>
        /// <param name="charCount">The number of characters to encode.</param>
        /// <param name="bytes">
        ///     The byte array to contain the resulting sequence of bytes. When this method returns, this byte array
        ///     contains the specified byte array with the resulting sequence of bytes starting at the specified index.
        /// </param>
        /// <param name="byteIndex">The index at which to start writing the resulting sequence of bytes.</param>
        /// <returns>The actual number of bytes written into bytes.</returns>
        /// <exception cref="ArgumentNullException">
        ///     <para><paramref name="chars"/> is null.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="bytes"/> is null.</para>
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        ///     <para><paramref name="charIndex"/> is less than zero.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="charCount"/> is less than zero.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="charIndex"/> and <paramref name="charCount"/> do not denote a valid range in <paramref name="chars"/>.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="byteIndex"/> is less than zero.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="byteIndex"/> is greater than or equal to the length of <paramref name="bytes"/>.
        ///     </para>
        /// </exception>
        public override int GetBytes(
            char[] chars,
            int charIndex,
            int charCount,
            byte[] bytes,
            int byteIndex)
        {
            var byteStart = byteIndex;
            var charStart = charIndex;
            var charEnd = charIndex + charCount;

            // Start index of a pending run of characters that have no InSight code, or -1 when
            // there is none.
            int dbcsEncodingStart = -1;

            for (var i = charStart; i < charEnd; i++)
            {
                int b0 = -1, b1 = -1;
                var c = chars[i];

                // Locate single or 2 byte InSight character.
                GetBytes(c, ref b0, ref b1);

                if (b0 >= 0)
                {
                    // Encode any pending base characters.
                    EncodeDbcs(chars, ref dbcsEncodingStart, i, bytes, ref byteIndex);

                    // Encode current character.
                    if (bytes != null)
                    {
                        // Only InSight bytes are bounds-checked here; runs go through the base
                        // encoding's GetBytes.
                        if (byteIndex >= bytes.Length)
                        {
                            throw new ArgumentException(Resources.InSight.IspEncodingConversionOverflow, "bytes");
                        }

                        bytes[byteIndex] = (byte)b0;
                    }
                    byteIndex++;

                    if (b1 >= 0)
                    {
                        if (bytes != null)
                        {
                            if (byteIndex >= bytes.Length)
                            {
                                throw new ArgumentException(Resources.InSight.IspEncodingConversionOverflow, "bytes");
                            }

                            bytes[byteIndex] = (byte)b1;
                        }
                        byteIndex++;
                    }
                }
                else if (dbcsEncodingStart < 0)
                {
                    // Consecutive characters without an InSight code go to the base encoding as
                    // one run in a single call.
                    dbcsEncodingStart = i;
                }
            }

            // Encode any remaining base characters.
            EncodeDbcs(chars, ref dbcsEncodingStart, charEnd, bytes, ref byteIndex);

            return byteIndex - byteStart;
        }

        /// <summary>
        /// On return, b0 of -1 means the base encoding handles the character, and b1 of -1 means a
        /// single byte.
        /// </summary>
        private void GetBytes(char ch, ref int b0, ref int b1)
        {
            // InSight DBCS.

            // \xE200-\xE2FF
            if ((ch & 0xFF00) == 0xE200)
            {
                b0 = 0x99;
                b1 = ch & 0xFF;
            }
            // \xE300-\xE3FF
            else if ((ch & 0xFF00) == 0xE300)
            {
                b0 = 0x9F;
                b1 = ch & 0xFF;
            }
            else
            {
                // InSight symbols.
                var bytes = sSymbolTable.Encode(ch);
                if (bytes != null)
                {
                    // For Japanese, a symbol character outside 0xE000-0xE0FF that Shift-JIS writes
                    // in two bytes goes to the base encoding instead of taking its InSight code.
                    if ((mLanguage == SolmetorInSightLanguage.Japanese) && (ch >> 8 != 0xE0) && (mBaseEncoding.GetByteCount(new []{ch}) == 2))
                    {
                        // Double byte JIS characters will be converted as themselves
                        return;
                    }

                    // Without Shift-JIS symbol support (Korean, Chinese), 0x81 pairs are never
                    // written; the character goes to the base encoding instead.
                    if(!mSjisSymbolsSupported && (bytes.Length == 2) && (bytes[0] == 0x81))
                    {
                        return;
                    }

                    b0 = bytes[0];
                    if (bytes.Length == 2)
                    {
                        b1 = bytes[1];
                    }
                }
                // Pass unknown single byte chars directly
                else if (ch < 0x100)
                {
                    // An unmapped character below 0x100 is written as its own byte. For Japanese
                    // this applies only when Shift-JIS also writes it in one byte; otherwise it
                    // goes to the base encoding.
                    if (mLanguage != SolmetorInSightLanguage.Japanese || (mBaseEncoding.GetByteCount(new[] { ch }) == 1))
                        b0 = ch & 0xFF;
                }
            }
        }

        /// <summary>
        /// dbcsEncodingEnd is exclusive. The start is reset to -1 so the same run is never written
        /// twice.
        /// </summary>
        private void EncodeDbcs(char[] chars, ref int dbcsEncodingStart, int dbcsEncodingEnd, byte[] bytes, ref int byteIndex)
        {
            if (dbcsEncodingStart >= 0)
            {
                if (bytes != null)
                {
                    byteIndex += mBaseEncoding.GetBytes(chars, dbcsEncodingStart, dbcsEncodingEnd - dbcsEncodingStart, bytes, byteIndex);
                }
                else
                {
                    byteIndex += mBaseEncoding.GetByteCount(chars, dbcsEncodingStart, dbcsEncodingEnd - dbcsEncodingStart);
                }
                dbcsEncodingStart = -1;
            }
        }

        /// <summary>
        ///     When overridden in a derived class, calculates the number of characters produced by decoding a sequence of
        ///     bytes from the specified byte array.
        /// </summary>
        /// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
        /// <param name="index">The index of the first byte to decode. </param>
        /// <param name="count">The number of bytes to decode.</param>
        /// <returns>The number of characters produced by decoding the specified sequence of bytes.</returns>
        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            // Counting runs the same path as decoding, with no output array.
            return GetChars(bytes, index, count, null, 0);
        }

        /// <summary>
        ///     When overridden in a derived class, decodes a sequence of bytes from the specified byte array into the specified character array.
        /// </summary>
        /// <param name="bytes">The byte array containing the sequence of bytes to decode.</param>
        /// <param name="byteIndex">The index of the first byte to decode.</param>
        /// <param name="byteCount">The number of bytes to decode.</param>
        /// <param name="chars">The character array to contain the resulting set of characters.</param>
        /// <param name="charIndex">The index at which to start writing the resulting set of characters.</param>
        /// <returns>The actual number of characters written into chars.</returns>
        /// <exception cref="ArgumentNullException">
        ///     <para><paramref name="bytes"/> is null.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="chars"/> is null.</para>
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para><paramref name="byteIndex"/> is less than zero.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="byteCount"/> is less than zero.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="byteIndex"/> and <paramref name="byteCount"/> do not denote a valid range in <paramref name="bytes"/>.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="charIndex"/> is less than zero.</para>
        ///     <para>-or-</para>
        ///     <para><paramref name="charIndex"/> is greater than or equal to the length of <paramref name="chars"/>.</para>
        /// </exception>
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            var charStart = charIndex;
            var byteStart = byteIndex;
            var byteEnd = byteIndex + byteCount;

            // Start of a run of base double-byte pairs, or -1 when there is none.
            var dbcsDecodingStart = -1;
            for (var i = byteStart; i < byteEnd; i++)
            {
                // The last byte of the range never starts a base pair. Base pairs are tested
                // before any InSight interpretation.
                if (i < byteEnd - 1 && IsDbcsCharacter(bytes[i] & 255, bytes[i + 1] & 255))
                {
                    if (dbcsDecodingStart < 0)
                    {
                        dbcsDecodingStart = i;
                    }
                    // Consecutive pairs extend the same run; this skips the trail byte.
                    i++;
                }
                else
                {
                    // Decode any base DBCS pending characters.
                    DecodeDbcs(bytes, ref dbcsDecodingStart, i, chars, ref charIndex);

                    // Decode current character.
                    if (chars != null)
                    {
                        // Only InSight characters are bounds-checked here; base runs are decoded
                        // by the base encoding.
                        if (charIndex >= chars.Length)
                        {
                            throw new ArgumentException(Resources.InSight.IspEncodingConversionOverflow, "chars");
                        }

                        // Decodes a single InSight character and advances byte index if necessary.
                        chars[charIndex++] = Decode(bytes, ref i, byteEnd);
                    }
                    else
                    {
                        // Decode is still called when counting because it advances i past a trail
                        // byte.
                        Decode(bytes, ref i, byteEnd);
                        charIndex++;
                    }
                }
            }

            // Decode any base DBCS pending characters.
            DecodeDbcs(bytes, ref dbcsDecodingStart, byteEnd, chars, ref charIndex);

            return charIndex - charStart;
        }

        /// <summary>
        ///     Gets a <see cref="System.Text.Decoder"/> that converts an encoded sequence of bytes into a sequence of Unicode
        ///     characters.
        /// </summary>
        /// <returns>A <see cref="System.Text.Decoder"/> for this encoding.</returns>
        public override System.Text.Decoder GetDecoder()
        {
            return new Decoder(this);
        }

        /// <summary>
        /// Keeps one byte between calls, so a pair split across two buffers decodes as one
        /// character.
        /// </summary>
        private class Decoder : System.Text.Decoder
        {
            private readonly IspEncoding mEncoding;
            private int mLastByte = -1;
            private readonly byte[] mTemp = new byte[2];

            public Decoder(IspEncoding encoding)
            {
                mEncoding = encoding;
            }

            public override int GetCharCount(byte[] bytes, int index, int count)
            {
                return GetChars(bytes, index, count, null, 0);
            }

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
            {
                int charsDecoded = 0;

                // Process previous partial DBCS pair.
                if (mLastByte >= 0 && byteCount > 0)
                {
                    // The held byte is joined with the first byte of this call and decoded as a
                    // unit.
                    mTemp[0] = (byte)(mLastByte & 0xFF);
                    mTemp[1] = bytes[byteIndex];
                    charsDecoded += mEncoding.GetChars(mTemp, 0, 2, chars, charIndex);
                    if (chars != null)
                    {
                        mLastByte = -1;
                    }
                    byteIndex++;
                    byteCount--;
                    charIndex = charIndex + charsDecoded;
                }

                // Do we have a partial DBCS pair?
                if ((GetEndLeadByteCount(bytes, byteIndex, byteCount) & 1) != 0)
                {
                    byteCount--;

                    // We care about the value if decoding. Otherwise, we don't and can just defer to the base class.
                    if (chars != null)
                    {
                        // The held byte is excluded from the count either way, but it is stored
                        // only when decoding.
                        mLastByte = bytes[byteIndex + byteCount] & 0xFF;
                    }
                }

                // Continue decoding and return.
                return charsDecoded + mEncoding.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
            }

            private int GetEndLeadByteCount(byte[] bytes, int index, int count)
            {
                var start = index + count;
                var end = start;

                // Walks backwards until a byte that cannot be a lead byte.
                for (; end > index && IsDbcsLeadByte(bytes[end - 1]); end--) { }

                return start - end;
            }

            private bool IsDbcsLeadByte(int b0)
            {
                // Besides the base lead range, the InSight leads 0x99 and 0x9F and the symbol lead
                // 0x81 count as lead bytes.
                return mEncoding.IsDbcsFirstByte(b0) || b0 == 0x99 || b0 == 0x9F || b0 == 0x81;
            }
        }

        // Decodes a single character and advances byte index if necessary.
        private char Decode(byte[] bytes, ref int byteIndex, int end)
        {
            char ch;

            var b0 = bytes[byteIndex];
            // b1 is -1 when byteIndex is the last byte of the range, so a trailing lead byte
            // decodes alone.
            var b1 = (short)(byteIndex >= (end - 1) ? -1 : bytes[byteIndex + 1]);

            // Interpret InSight DBCS.
            if (b1 >= 0 && (b0 == 0x99 || b0 == 0x9F))
            {
                ch = (char)((b0 == 0x99 ? 0xE200 : 0xE300) + b1);
                byteIndex++;
            }
            else
            {
                // A base DBCS lead byte on its own is always an invalid character.
                if (IsDbcsFirstByte(b0))
                {
                    // Only the lead byte is consumed; the following byte is decoded on its own.
                    ch = sInvalidChar;
                }
                // Interpret Shift-JIS DBCS as special symbols.
                else if (b0 == 0x81 && b1 >= 0)
                {
                    // For the code page 932 languages 0x81 is a base lead byte, so this branch
                    // serves Korean, Chinese or the 1252 fallback.
                    ch = sSymbolTable.DecodeSjisSymbol(b0, b1);
                    byteIndex++;
                }
                // Interpret InSight symbol as marked character.
                else
                {
                    // Every other byte maps one-to-one through the InSight table.
                    ch = sSymbolTable.Decode(b0);
                }
            }

            return ch;
        }

        // Decodes base DBCS characters.
        private void DecodeDbcs(byte[] bytes, ref int dbcsDecodingStart, int dbcsDecodingEnd, char[] chars, ref int charIndex)
        {
            if (dbcsDecodingStart >= 0)
            {
                if (chars != null)
                {
                    charIndex += mBaseEncoding.GetChars(bytes, dbcsDecodingStart, dbcsDecodingEnd - dbcsDecodingStart, chars, charIndex);
                }
                else
                {
                    charIndex += mBaseEncoding.GetCharCount(bytes, dbcsDecodingStart, dbcsDecodingEnd - dbcsDecodingStart);
                }

                dbcsDecodingStart = -1;
            }
        }

        /// <summary>
        ///     When overridden in a derived class, calculates the maximum number of bytes produced by encoding the
        ///     specified number of characters.
        /// </summary>
        /// <param name="charCount">The number of characters to encode.</param>
        /// <returns>The maximum number of bytes produced by encoding the specified number of characters.</returns>
        public override int GetMaxByteCount(int charCount)
        {
            // Assumes no character takes more than two bytes, the length of an InSight pair.
            return charCount * 2;
        }

        /// <summary>
        ///     When overridden in a derived class, calculates the maximum number of characters produced by decoding the
        ///     specified number of bytes.
        /// </summary>
        /// <param name="byteCount">The number of bytes to decode.</param>
        /// <returns>The maximum number of characters produced by decoding the specified number of bytes.</returns>
        public override int GetMaxCharCount(int byteCount)
        {
            // Each byte yields at most one character.
            return byteCount;
        }

        #endregion    

        #region Static lookup.

        /// <summary>
        ///     Gets a static instance of <see cref="IspEncoding"/> that encodes date according to the current <see
        ///     cref="P:System.Globalization.CultureInfo.CurrentCulture"/>.
        /// </summary>
        /// <returns>
        ///     The default language encoding.
        /// </returns>
        public static IspEncoding GetEncoding()
        {
            // Only ja, ko and zh select their own language; every other culture gets English.
            switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
            {
                case "ja":
                    return GetEncoding(SolmetorInSightLanguage.Japanese);
                case "ko":
                    return GetEncoding(SolmetorInSightLanguage.Korean);
                case "zh":
                    return GetEncoding(SolmetorInSightLanguage.SimplifiedChinese);
                default:
                    return GetEncoding(SolmetorInSightLanguage.English);
            }
        }

        private static IspEncoding[] sIspEncoding;

        /// <summary>
        ///     Gets a shared <see cref="IspEncoding"/> for the specified language.
        /// </summary>
        /// <remarks>
        ///     This shared object may be used by multiple threads to encode and decode ISP strings.
        /// </remarks>
        /// <returns><paramref name="lang"/> converted to an IspEncoding object.</returns>
        public static IspEncoding GetEncoding(SolmetorInSightLanguage lang)
        {
            // The cache array is created once under a lock on the type. Each language's instance
            // is created on its first request.
            if (sIspEncoding == null)
            {
                var typeLock = typeof(IspEncoding);
                System.Threading.Monitor.Enter(typeLock);
                try
                {
                    if (sIspEncoding == null)
                    {
                        var val = 0;
                        var ar = Enum.GetValues(typeof(SolmetorInSightLanguage));
                        // Finds the largest defined enum value (at least 0), because the cache is
                        // indexed directly by enum value.
                        for (var i = ar.Length - 1; i >= 0; --i)
                        {
                            int temp = (int)ar.GetValue(i);
                            if (temp > val)
                                val = temp;
                        }

                        sIspEncoding = new IspEncoding[val + 1];
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(typeLock);
                }
            }

            // Values above the largest defined language are rejected here.
            if ((int)lang >= sIspEncoding.Length)
            {
                throw new ArgumentOutOfRangeException("lang", lang, Resources.InSight.IspEncodingSpecifiedLanguageNotSupported);
            }

            if (sIspEncoding[(int)lang] == null)
            {
                // A language with no Init case throws NotSupportedException here. Its slot stays
                // null, so every later request throws again.
                sIspEncoding[(int)lang] = new IspEncoding(lang);
            }

            return sIspEncoding[(int)lang];
        }
        #endregion

        #region Local Methods
        private bool IsDbcsFirstByte(int b0)
        {
            // Always false after the 1252 fallback.
            return mDbcsBaseEncoding && (b0 >= mDbcsB0LowerBound && b0 <= mDbcsB0UpperBound);
        }

        private bool IsDbcsCharacter(int b0, int b1)
        {
            // 0x7F is never accepted as a trail byte.
            return mDbcsBaseEncoding && b0 >= mDbcsB0LowerBound && b0 <= mDbcsB0UpperBound &&
                   b1 >= mDbcsB1LowerBound && b1 <= mDbcsB1UpperBound && b1 != 0x7F;
        }
        #endregion
    }
}
