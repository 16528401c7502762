/*
 * Converts text to and from a byte format that mixes single-byte symbols, two-byte color codes and
 * the multibyte code page chosen per language. When encoding, characters with a direct mapping are
 * written straight out. Runs of other characters are gathered and passed to the base code page in
 * one call, placed so the output keeps the input order. Decoding mirrors this, and a streaming
 * Decoder holds back a trailing lead byte between buffers. IspReader builds on BinaryReader with
 * the same encoding to read zero-terminated labels, color-prefixed labels, packed locations,
 * padding and fixed-length arrays.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Globalization;

using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal {
#region Private Static Symbol Table
    /// <summary>
    /// Shared lookup tables for the single-byte symbol set and the Shift-JIS symbols that start
    /// with byte 129, plus their inverse used for encoding.
    /// </summary>
    internal class SymbolTable
    {
        /// <summary>
        /// Rows are (byte, char) pairs and must stay sorted ascending by byte, because the
        /// constructor walks them with one pointer. A second column of 0 makes that byte decode to
        /// '?' and gives it no encoding.
        /// </summary>
        private static readonly int[,] m_SymbolMap = new int[,] {
            { 2,0},{ 3,57345},{ 4,0},{ 5,0},{ 6,0},{ 7,57346},{ 8,0},{ 14,0},{ 15,57347},{ 16,57348},{ 17,57349},{ 18,57350},
            { 19,57351},{ 20,57352},{ 21,57353},{ 22,57354},{ 23,0},{ 24,0},{ 25,0},{ 26,57355},{ 27,57356},{ 28,57357},{ 29,0x25BA},
            {128,0x20AC},{154,57358},{155,57359},{156,57360},
            {160,0x2122},
            {171,57361},{172,0x25CF},{173,0x25CB},
            {178,0x2190},{179,0x2192},{183,0xD7},
            {184,0x2193},{185,0x2191},
            {215,183},
        };

        /// <summary>
        /// Decode table for every single byte value; unlisted bytes map to the char with the same
        /// value.
        /// </summary>
        private readonly char[] m_InSightSymbolTable = new char[256];

        /// <summary>
        /// Indexed by the second byte minus 0x41, which gives 142 slots. Slots stay '?' when code
        /// page 932 is unavailable.
        /// </summary>
        private readonly char[] m_SjisSymbolTable = new char[0xCE - 0x41 + 1];

        /// <summary>
        /// Two-level inverse table keyed by the char's high byte and then its low byte. A null
        /// entry at either level means the char has no symbol encoding.
        /// </summary>
        private readonly byte[][][] m_UnicodeSymbolTable = new byte[256][][];

        public SymbolTable()
        {
            // Prepare Inverse Tables for Encode & Decode
            int smc = -1;
            // The single pointer smc advances only when the next row's byte equals i. For an
            // unlisted byte such as 9, i is greater than smc's row byte, so 9 decodes to itself.
            for ( int i = 0; i < 256; i++ )
            {
                if ( ( smc + 1 < m_SymbolMap.GetLength(0) )&&( m_SymbolMap[smc + 1,0] == i ) )
                    smc++;
                if ( ( smc < 0 )||( i > m_SymbolMap[smc,0] ) )
                    m_InSightSymbolTable[i] = (char)i;
                else if ( m_SymbolMap[smc,1] > 0 ) {
                    char ch = (char)m_SymbolMap[smc,1];
                    m_InSightSymbolTable[i] = ch;
                    AddSymbolUnicodeChar(new byte[] { (byte)i }, ch);
                }
                else
                    m_InSightSymbolTable[i] = '?';
            }

            // Prepare Sjis decode table
            for (int i = 0; i < m_SjisSymbolTable.Length; ++i)
                m_SjisSymbolTable[i] = '?';

            // Prepare InSight SJIS special symbol table
            try
            {
                // If code page 932 cannot be loaded, the exceptions below are swallowed, so the
                // Shift-JIS symbols simply stay '?' instead of failing construction.
                Encoding jencoding = Encoding.GetEncoding(932);
                byte[] sbs = new byte[2];
                sbs[0] = 129;
                char[] ca = new char[1];

                // Only the lead byte 129 is covered, with second bytes 0x41 through 0xCE. Byte 127
                // is skipped and keeps its '?'.
                for (int i = 0x41; i <= 0xCE; ++i)
                {
                    if (i != 127)
                    {
                        sbs[1] = (byte)i;
                        jencoding.GetChars(sbs, 0, 2, ca, 0);
                        m_SjisSymbolTable[i - 0x41] = ca[0];
                        // Only chars at or above 256 get an encoding entry, so a symbol never
                        // shadows the plain single-byte path for Latin-1 characters.
                        if (ca[0] >= 256)
                            AddSymbolUnicodeChar(new byte[] { sbs[0], sbs[1] }, ca[0]);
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

        /// <summary>
        /// The first registration for a char wins. Single-byte symbols are added before the
        /// Shift-JIS ones, so they take precedence when both yield the same char.
        /// </summary>
        private void AddSymbolUnicodeChar(byte[] symbol, char ch)
        {
            int msB = ch >> 8;
            if (m_UnicodeSymbolTable[msB] == null)
                m_UnicodeSymbolTable[msB] = new byte[256][];
            if (m_UnicodeSymbolTable[msB][ch & 0xFF] == null)
                m_UnicodeSymbolTable[msB][ch & 0xFF] = symbol;
        }

        /// <summary>
        /// The value must be in 0 to 255, or indexing throws.
        /// </summary>
        public char Decode(short b0)
        {
            return m_InSightSymbolTable[b0];
        }

        /// <summary>
        /// Returns '?' for any pair outside lead byte 129 with a second byte from 0x41 to 0xCE.
        /// </summary>
        public char DecodeSjisSymbol(short b0, short b1)
        {
            char ch = '?';
            if (b0 == 129 && 0x41 <= b1 && b1 <= 0xCE)
                ch = m_SjisSymbolTable[b1 - 0x41];
            return ch;
        }

        /// <summary>
        /// Returns null when the char has no symbol encoding. The caller then tries other paths.
        /// </summary>
        public byte[] Encode(char ch)
        {
            byte[] b = null;
            int msB = ch >> 8;
            if (m_UnicodeSymbolTable[msB] != null)
                b = m_UnicodeSymbolTable[msB][ch & 0xFF];
            return b;
        }
    }
    #endregion

    [Serializable]
    [ComVisibleAttribute(false)]
    public sealed class IspEncoding : Encoding
    {
        /// <summary>
        /// Built once and shared by every IspEncoding instance, since the tables do not depend on
        /// language.
        /// </summary>
        private static readonly SymbolTable sSymbolTable = new SymbolTable();

        private const char sInvalidChar = '?';

        /// <summary>
        /// Fixed at construction; GetBytes switches its Japanese-specific rules on this value.
        /// </summary>
        private SolmetorInSightLanguage mLanguage;
        private Encoding mBaseEncoding;
        /// <summary>
        /// False after a fallback to code page 1252; IsDbcsFirstByte and IsDbcsCharacter then
        /// always return false.
        /// </summary>
        private bool mDbcsBaseEncoding;
        /// <summary>
        /// These four bounds give the inclusive lead-byte and trail-byte ranges that GetChars uses
        /// to route byte pairs to the base encoding.
        /// </summary>
        private int mDbcsB0LowerBound;
        private int mDbcsB0UpperBound;
        private int mDbcsB1LowerBound;
        private int mDbcsB1UpperBound;
        /// <summary>
        /// Left false for Korean and Simplified Chinese, which makes GetBytes drop symbol encodings
        /// that start with 129.
        /// </summary>
        private bool mSjisSymbolsSupported;

        public IspEncoding(SolmetorInSightLanguage language)
        {
            Init(language);
        }

        private void Init(SolmetorInSightLanguage language)
        {
            mLanguage = language;
            // English, the Western European languages and Japanese all share code page 932
            // (Shift-JIS). The 932 lead range ends at 0x98, so the color lead bytes 153 and 159
            // fall outside every configured lead range.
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
                    // Any language not listed throws, so GetEncoding(lang) propagates this for
                    // unsupported enum values below its cache size.
                    throw new NotSupportedException(Strings.IspEncodingLanguageNotSupported());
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
                // Fall back to English
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
            catch (NotSupportedException)
            {
                // Fall back to English
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
        }

        /// <summary>
        /// If the code page is unavailable it falls back to 1252 with multibyte handling off. The
        /// bounds are then not set, and mSjisSymbolsSupported is still set by the caller.
        /// </summary>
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
                // Fall back to English
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
            catch (NotSupportedException)
            {
                // Fall back to English
                mBaseEncoding = GetEncoding(1252);
                mDbcsBaseEncoding = false;
            }
        }

        public SolmetorInSightLanguage Language
        {
            get
            {
                return mLanguage;
            }
        }

        /// <summary>
        /// Passing a null output array puts GetBytes into counting mode, so the count and the bytes
        /// come from the same logic.
        /// </summary>
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return GetBytes(chars, index, count, null, 0);
        }

        /// <summary>
        /// mixedStart marks the first char of a pending run that must go through the base encoding,
        /// or -1 when none is pending. For the input x, y, 'A', where x and y have no direct
        /// mapping, the run starts at 0. At 'A' the chars 0 and 1 are flushed through the base
        /// encoding first, then 'A' is written.
        /// </summary>
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            int outputStart = byteIndex;

            int end = charIndex + charCount;

            int mixedStart = -1;

            for (int inputIndex = charIndex; inputIndex < end; ++inputIndex)
            {
                char c = chars[inputIndex];
                short b0 = -1, b1 = -1;
                GetBytes(c, out b0, out b1);
                if (b0 >= 0)
                {
                    // The pending run is flushed before this character's bytes are written, so the
                    // output keeps the input order.
                    EncodeDbcs(chars, ref mixedStart, inputIndex, bytes, ref byteIndex);
                    if (bytes != null)
                    {
                        // Only the directly written bytes are checked here; space for flushed runs
                        // is handled by the base encoding's own GetBytes.
                        if (byteIndex >= bytes.Length)
                            throw new ArgumentException(Strings.IspEncodingConversionOverflow(), Strings.NL("bytes"));
                        bytes[byteIndex] = (byte)b0;
                    }
                    ++byteIndex;
                    if (b1 >= 0)
                    {
                        if (bytes != null)
                        {
                            if (byteIndex >= bytes.Length)
                                throw new ArgumentException(Strings.IspEncodingConversionOverflow(), Strings.NL("bytes"));
                            bytes[byteIndex] = (byte)b1;
                        }
                        ++byteIndex;
                    }
                }
                else if (mixedStart < 0)
                    mixedStart = inputIndex;
            }

            // Flushes a run that reaches the end of the input; without this, trailing unmapped
            // characters would be lost.
            EncodeDbcs(chars, ref mixedStart, end, bytes, ref byteIndex);

            // Returns the number of bytes produced from byteIndex onward, not the final index.
            return byteIndex - outputStart;
        }

        /// <summary>
        /// Sets b0, and b1 for two-byte codes, to the direct encoding, or leaves b0 at -1 so the
        /// caller routes the char through the base encoding.
        /// </summary>
        private void GetBytes(char ch, out short b0, out short b1)
        {
            b0 = -1;
            b1 = -1;

            // A char in this 256-char block becomes lead byte 153 followed by its low byte. Decode
            // reverses this by adding the second byte back to the block base.
            if ((ch & 0xFF00) == 57856)
            {
                // Encodable color code
                b0 = 153; // 0x99
                b1 = (short)(ch & 0xFF);
            }
            else if ((ch & 0xFF00) == 58112)
            {
                // Encodable color code
                b0 = 159; // 0x9F
                b1 = (short)(ch & 0xFF);
            }
            else
            {
                byte[] b = sSymbolTable.Encode(ch);
                if (b != null)
                {
                    // For Japanese, a char the base code page already writes as two bytes goes
                    // through it instead of the symbol table. The exception is chars whose high
                    // byte is 224.
                    if (mLanguage == SolmetorInSightLanguage.Japanese &&
                        (ch >> 8) != 224 &&
                        mBaseEncoding.GetByteCount(new char[] { ch }) == 2)
                    {
                        // No need to convert Japanese text to Symbols when we are using Japanese base encoding
                        // since those characters can be converted by Japanese code page.
                    }
                    else if (!mSjisSymbolsSupported && b.Length == 2 && b[0] == 129)
                    {
                        // SJIS special symbol not supported
                    }
                    else
                    {
                        b0 = b[0];
                        if (b.Length == 2)
                            b1 = b[1];
                    }
                }
                else if (ch < 256)
                {
                    // Symbols can collide with ISO-8859-1 characters, so only allow characters
                    // less than 256 if they do not get converted as DBCS characters.
                    if (mLanguage != SolmetorInSightLanguage.Japanese ||
                        mBaseEncoding.GetByteCount(new char[] { ch }) == 1)
                    {
                        b0 = (byte)(ch & 0xFF);
                    }
                }
            }
        }

        /// <summary>
        /// Encodes or counts chars from start up to end through the base encoding, then resets
        /// start to -1. It does nothing when no run is pending.
        /// </summary>
        private void EncodeDbcs(char[] chars,
                                ref int start,
                                int end,
                                byte[] bytes,
                                ref int byteIndex)
        {
            if (start >= 0)
            {
                if (bytes != null)
                    byteIndex += mBaseEncoding.GetBytes(chars, start, end - start, bytes, byteIndex);
                else
                    byteIndex += mBaseEncoding.GetByteCount(chars, start, end - start);
                start = -1;
            }
        }

        /// <summary>
        /// Passing null output switches GetChars into counting mode.
        /// </summary>
        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return GetChars(bytes, index, count, null, 0);
        }

        /// <summary>
        /// Byte pairs that form a valid base multibyte character are gathered into a pending run.
        /// Any other byte flushes the run and is decoded on its own by Decode, which may consume a
        /// second byte.
        /// </summary>
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount,
                                     char[] chars, int charIndex)
        {
            int outputStart = charIndex;

            int end = byteIndex + byteCount;

            int mixedStart = -1;

            for (int inputIndex = byteIndex; inputIndex < end; ++inputIndex)
            {
                // The last byte of the range can never start a pair here. A lone trailing lead
                // byte therefore reaches Decode and becomes '?'.
                if (inputIndex < end - 1 && IsDbcsCharacter((int)(bytes[inputIndex] & 0xff), (int)(bytes[inputIndex + 1] & 0xff)))
                {
                    if (mixedStart < 0)
                        mixedStart = inputIndex;
                    // Skips the trail byte of the pair; the loop increment then moves past the
                    // lead byte.
                    ++inputIndex;
                }
                else
                {
                    DecodeDbcs(bytes, ref mixedStart, inputIndex, chars, ref charIndex);
                    if (chars != null)
                    {
                        if (charIndex >= chars.Length)
                            throw new ArgumentException(Strings.IspEncodingConversionOverflow(), Strings.NL("chars"));
                        chars[charIndex++] = Decode(bytes, ref inputIndex, end);
                    }
                    else
                    {
                        // Decode is still called in counting mode because it advances inputIndex
                        // past a consumed second byte.
                        Decode(bytes, ref inputIndex, end);
                        ++charIndex;
                    }
                }
            }

            // Flushes a run of multibyte pairs that reaches the end of the input.
            DecodeDbcs(bytes, ref mixedStart, end, chars, ref charIndex);
            return charIndex - outputStart;
        }

        public override System.Text.Decoder GetDecoder()
        {
            return new Decoder(this);
        }

        /// <summary>
        /// Stateful decoder for data split across buffers. It holds back a trailing lead byte and
        /// joins it with the first byte of the next call.
        /// </summary>
        private sealed class Decoder : System.Text.Decoder
        {
            private readonly IspEncoding mEncoding;
            /// <summary>
            /// -1 when nothing is held; otherwise the held lead byte from the previous call.
            /// </summary>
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

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount,
                                         char[] chars, int charIndex)
            {
                int count = 0;

                // Decodes the held byte together with the first new byte as one two-byte chunk
                // before handling the rest.
                if (mLastByte >= 0 && byteCount > 0)
                {
                    mTemp[0] = (byte)(mLastByte & 0xff);
                    mTemp[1] = bytes[byteIndex];
                    count += mEncoding.GetChars(mTemp, 0, 2, chars, charIndex);
                    // In counting mode the state is left untouched, so GetCharCount does not
                    // change what a later GetChars sees.
                    if (chars != null)
                        mLastByte = -1;
                    ++byteIndex;
                    --byteCount;
                    charIndex += count;
                }

                // An odd number of trailing lead-capable bytes means the last one has no partner
                // yet. For a buffer ending in one such byte the count is 1, so that byte is held
                // back; for two such bytes the count is 2 and they are decoded as a pair.
                if ((GetEndLeadByteCount(bytes, byteIndex, byteCount) & 1) != 0)
                {
                    --byteCount;
                    if (chars != null)
                        mLastByte = bytes[byteIndex + byteCount] & 0xff;
                }

                return count + mEncoding.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
            }

            /// <summary>
            /// Counts how many consecutive bytes at the end of the range satisfy IsDbcsLeadByte.
            /// </summary>
            private int GetEndLeadByteCount(byte[] bytes, int index, int count)
            {
                int end = index + count;
                int i;
                for (i = end; i > index && IsDbcsLeadByte(bytes[i - 1]); --i)
                {
                }
                return end - i;
            }

            /// <summary>
            /// Treats the base lead range and the special leads 153, 159 and 129 as possible first
            /// bytes of a pair.
            /// </summary>
            private bool IsDbcsLeadByte(int b0)
            {
                return (mEncoding.IsDbcsFirstByte(b0) ||
                        b0 == 153 || b0 == 159 || b0 == 129);
            }
        }

        /// <summary>
        /// Decodes one character at byteIndex and advances byteIndex by one extra when a second
        /// byte is consumed. end limits how far it may look ahead.
        /// </summary>
        private char Decode(byte[] bytes, ref int byteIndex, int end)
        {
            char ch;

            byte b0 = bytes[byteIndex];
            short b1 = (byteIndex < end - 1) ? (short)bytes[byteIndex + 1] : (short)-1;

            // A color lead with a following byte maps into one of two 256-char blocks, matching
            // the encoding in GetBytes.
            if (b1 >= 0 && (b0 == 153 || b0 == 159))
            {
                ch = (char)((b0 == 153 ? 57856 : 58112) + b1);
                ++byteIndex;
            }
            else if (IsDbcsFirstByte(b0))
            {
                // A base lead byte that did not form a valid pair in GetChars has no meaning
                // alone.
                ch = sInvalidChar;
            }
            else if (b0 == 129 && b1 >= 0)
            {
                ch = sSymbolTable.DecodeSjisSymbol(b0, b1);
                ++byteIndex;
            }
            else
            {
                ch = sSymbolTable.Decode(b0);
            }

            return ch;
        }

        /// <summary>
        /// Decodes or counts bytes from start up to end through the base encoding, then resets
        /// start to -1. It does nothing when no run is pending.
        /// </summary>
        private void DecodeDbcs(byte[] bytes,
                                ref int start,
                                int end,
                                char[] chars,
                                ref int charIndex)
        {
            if (start >= 0)
            {
                if (chars != null)
                    charIndex += mBaseEncoding.GetChars(bytes, start, end - start, chars, charIndex);
                else
                    charIndex += mBaseEncoding.GetCharCount(bytes, start, end - start);
                start = -1;
            }
        }

        /// <summary>
        /// Assumes each char produces at most two bytes.
        /// </summary>
        public override int GetMaxByteCount(int charCount)
        {
            return charCount * 2;
        }

        /// <summary>
        /// Each byte produces at most one char, so the byte count is an upper bound.
        /// </summary>
        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }

        /// <summary>
        /// Chooses a language from the current culture's two-letter code, using English for any
        /// other culture.
        /// </summary>
        public static IspEncoding GetEncoding()
        {
            switch (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName)
            {
                case "ja": return GetEncoding(SolmetorInSightLanguage.Japanese);
                case "ko": return GetEncoding(SolmetorInSightLanguage.Korean);
                case "zh": return GetEncoding(SolmetorInSightLanguage.SimplifiedChinese);
                default: return GetEncoding(SolmetorInSightLanguage.English);
            }
        }

        /// <summary>
        /// Lazily allocated cache with one instance per language, indexed by the enum value.
        /// </summary>
        private static IspEncoding[] sIspEncoding;

        /// <summary>
        /// Values of 10 or more throw ArgumentOutOfRangeException. Values within range that Init
        /// rejects throw NotSupportedException from the constructor.
        /// </summary>
        public static IspEncoding GetEncoding(SolmetorInSightLanguage lang)
        {
            if (sIspEncoding == null)
            {
                lock (typeof (IspEncoding))
                {
                    if (sIspEncoding == null)
                    {
                        const int languageCount = 10;
                        sIspEncoding = new IspEncoding[languageCount];
                    }
                }
            }
            // Only the array allocation is under the lock; each instance is created on the first
            // request for its slot.
            if ((int)lang >= sIspEncoding.Length)
                throw new ArgumentOutOfRangeException("Specified Language Not Supported");
            if (sIspEncoding[(int)lang] == null)
                sIspEncoding[(int)lang] = new IspEncoding(lang);
            return sIspEncoding[(int)lang];
        }

        /// <summary>
        /// Tests only the lead-byte range, so this is true for any byte in range even without a
        /// valid trail byte.
        /// </summary>
        private bool IsDbcsFirstByte(int b0)
        {
            return (mDbcsBaseEncoding &&
                    mDbcsB0LowerBound <= b0 &&
                    b0 <= mDbcsB0UpperBound);
        }

        /// <summary>
        /// The trail byte 0x7F is always rejected, even when it lies inside the configured trail
        /// range.
        /// </summary>
        private bool IsDbcsCharacter(int b0, int b1)
        {
            return (mDbcsBaseEncoding &&
                    mDbcsB0LowerBound <= b0 &&
                    b0 <= mDbcsB0UpperBound &&
                    mDbcsB1LowerBound <= b1 &&
                    b1 <= mDbcsB1UpperBound &&
                    b1 != 0x7F);
        }
    }

    /// <summary>
    /// BinaryReader whose string decoding uses the IspEncoding for the given language.
    /// </summary>
    [Serializable]
    [ComVisibleAttribute(false)]
    public sealed class IspReader
        : BinaryReader, IDisposable
    {
        private readonly SolmetorInSightLanguage mLanguage;
        private readonly Encoding mEncoding;
        private readonly Cognex.Telvaren.Serialization.Implementation.TelvarenMemoryStream mTelvarenMemoryStream;

        public IspReader(Stream ms, SolmetorInSightLanguage lang) : base(ms, IspEncoding.GetEncoding(lang))
        {
            // Null for any other stream type, which makes ReadLabel use its own zero-terminated
            // loop.
            mTelvarenMemoryStream = ms as Cognex.Telvaren.Serialization.Implementation.TelvarenMemoryStream;
            mLanguage = lang;
            mEncoding = IspEncoding.GetEncoding(mLanguage);
        }

        void IDisposable.Dispose()
        {
        }

        public SolmetorInSightLanguage Language
        {
            get
            {
                return mLanguage;
            }
        }

        /// <summary>
        /// Without a terminator, ReadByte throws EndOfStreamException at end of stream. The zero
        /// byte is consumed but not included in the result.
        /// </summary>
        public string ReadLabel()
        {
            if ( mTelvarenMemoryStream != null )
            {
                // An TelvarenMemoryStream reads the label itself. Other streams use the
                // zero-terminated loop below.
                return mTelvarenMemoryStream.ReadString(mEncoding);
            }
            else
            {
                List<byte> bytes = new List<byte>();
                while (true)
                {
                    byte b = ReadByte();
                    if (b == 0)
                        break;
                    bytes.Add(b);
                }
                return mEncoding.GetString(bytes.ToArray(), 0, bytes.Count);
            }
        }

        /// <summary>
        /// Both colors stay Color.Empty when the label has no color prefix.
        /// </summary>
        public string ReadColorLabel(out Color foreColor, out Color backColor)
        {
            foreColor = Color.Empty;
            backColor = Color.Empty;

            string label = ReadLabel();

            int i = 0;
            // At most the first two chars are checked, and the loop stops at the first char that
            // is not a color code. A label made of one back-color char followed by "Hi" returns
            // "Hi" with only backColor set, and a repeated kind overwrites the earlier color.
            for (; i < 2 && i < label.Length; i++)
            {
                char ch = label[i];
                if (57856 <= ch && ch <= 58111)
                    backColor = SolmetorColorHelper.InSightToARGB((InSightColors)(ch & 0xff));
                else if (58112 <= ch && ch <= 58367)
                    foreColor = SolmetorColorHelper.InSightToARGB((InSightColors)(ch & 0xff));
                else
                    break;
            }
            if (i > 0)
                label = label.Substring(i);

            return label;
        }

        /// <summary>
        /// The low 16 bits are passed as a short and the high 16 bits by arithmetic shift, so they
        /// are sign-extended.
        /// </summary>
        public SolmetorCellLocation ReadLocation()
        {
            int i = ReadInt32();
            return new SolmetorCellLocation((short)i, i >> 16);
        }

        /// <summary>
        /// Moves the stream to the next multiple of four; for example, position 6 gives r = 2 and
        /// lands on 8. This needs a seekable stream.
        /// </summary>
        public void ReadPadding()
        {
            int r = (int)(BaseStream.Position & 0x3);
            if (r != 0)
            {
                BaseStream.Position += (4 - r);
            }
        }

        /// <summary>
        /// Fills the whole array with one byte or one Int32 per element, as readBytes selects. It
        /// returns false only for a null array.
        /// </summary>
        public bool FillIntBuff(int[] intBuffer, bool readBytes)
        {
            if (intBuffer == null)
                return false;

            if (readBytes)
            {
                for (int i = 0; i < intBuffer.Length; i++)
                {
                    intBuffer[i] = ReadByte();
                }
            }
            else
            {
                for (int i = 0; i < intBuffer.Length; i++)
                {
                    intBuffer[i] = ReadInt32();
                }
            }
            return true;
        }

        public bool FillBoolBuff(bool[] array)
        {
            if (array == null)
                return false;
            for (int i = 0; i < array.Length; ++i)
            {
                // Only the value 1 reads as true; any other value, including 2, reads as false.
                array[i] = (ReadInt32() == 1 ? true : false);
            }
            return true;
        }

        /// <summary>
        /// Each element consumes exactly len bytes through ReadString(len).
        /// </summary>
        public bool FillStringBuff(string[] array, int len)
        {
            if (array == null)
                return false;
            for (int i = 0; i < array.Length; ++i)
            {
                array[i] = ReadString(len);
            }
            return true;
        }

        /// <summary>
        /// All len bytes are consumed, but only those before the first zero byte are decoded.
        /// ReadBytes may return fewer bytes at end of stream.
        /// </summary>
        public string ReadString(int len)
        {
            byte[] azBuff = ReadBytes(len);
            int i = 0;
            while (i < azBuff.Length && azBuff[i] != 0)
                ++i;
            return mEncoding.GetString(azBuff, 0, i);
        }
    }
}
