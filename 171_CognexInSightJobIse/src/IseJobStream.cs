/*
 * Reads a job stream as text lines mixed with binary blocks. ReadLine returns one line and flags
 * it as binary when it is a '-1 <length> <type>' header, recording the length, the type and an
 * optional checksum. ReadBinBlock must then be called before the next ReadLine, because ReadLine
 * clears that state. NextLineIsBinary peeks ahead by stashing the line, and the next read returns
 * it again.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise
{
    public class IseJobStream
    {
        /// <summary>
        /// The full header adds a two-digit hex checksum and the data. For example, '-1 12 BIN 06
        /// ...' declares 12 bytes of type BIN whose byte sum modulo 256 must be 0x06.
        /// </summary>
        private static readonly Regex FullBinaryLineRegex = new Regex(@"-1 ([0-9]+) ([a-zA-Z]{3}) ([0-9A-F]{2}) [0-9A-F]+", RegexOptions.Compiled);
        private static readonly Regex PartialBinaryLineRegex = new Regex(@"-1 ([0-9]+) ([a-zA-Z]{3})", RegexOptions.Compiled);

        public bool Eof { get; private set; }

        private readonly Stream _inStream;
        
        /// <summary>
        /// _binLength is -1 when the last line was not a binary header, and ReadBinBlock counts it
        /// down as bytes are taken.
        /// </summary>
        private int _binLength;
        private string _binType;
        private byte _binChecksum;
        private bool _hasBinChecksum;

        /// <summary>
        /// A BIN payload is raw bytes read directly after the header line. An xxx payload is hex
        /// text spread over one or more lines.
        /// </summary>
        private const string BINARY_BIN = "BIN";
        private const string BINARY_ASC = "xxx";

        public IseJobStream(Stream inStream)
        {
            _inStream = inStream;
            Eof = false;
        }

        public string ReadLine(out bool isBin)
        {
            isBin = false;
            _binLength = -1;

            var line = ReadLinePlain();

            var fullBinaryMatch = FullBinaryLineRegex.Match(line);
            if (fullBinaryMatch.Success)
            {
                // -1 12 BIN 06 6C0100000C0D000000000000
                isBin = true;
                _binLength = int.Parse(fullBinaryMatch.Groups[1].Value);
                _binType = fullBinaryMatch.Groups[2].Value;
                _hasBinChecksum = true;
                _binChecksum = Convert.ToByte(fullBinaryMatch.Groups[3].Value, 16);
            }
            else
            {
                var partialBinaryMatch = PartialBinaryLineRegex.Match(line);
                if (partialBinaryMatch.Success)
                {
                    // -1 4 BIN
                    isBin = true;
                    _binLength = int.Parse(partialBinaryMatch.Groups[1].Value);
                    _binType = partialBinaryMatch.Groups[2].Value;
                    _hasBinChecksum = false;
                }
            }

            // Only BIN and xxx are accepted; any other three-letter type throws as soon as its
            // header is read.
            if (isBin && _binType != BINARY_BIN && _binType != BINARY_ASC)
                throw new JobLoadException($"Unknown binary type {_binType}!");

            return line;
        }

        /// <summary>
        /// Bytes are read one at a time and each is cast to a char, so multi-byte text is not
        /// decoded. Carriage returns are dropped, and a newline on an empty buffer is skipped, so
        /// blank lines never come back. At end of stream it returns whatever was gathered and sets
        /// Eof.
        /// </summary>
        private string ReadLinePlain()
        {
            if (_stashedString != null)
            {
                string stashed = _stashedString;
                _stashedString = null;
                return stashed;
            }
            
            var sb = new StringBuilder();
            while (true)
            {
                var ch = _inStream.ReadByte();
                switch (ch)
                {
                    case -1:
                        Eof = true;
                        return sb.ToString();
                    case '\r':
                        continue;
                    case '\n':
                        if (sb.Length == 0)
                            continue;
                        return sb.ToString();
                    default:
                        sb.Append((char)ch);
                        continue;
                }
            }
        }

        public byte[] ReadBinBlock()
        {
            if (_binLength < 0)
                throw new JobLoadException("The last line did not signal a binary block!");

            byte[] buf;
            if (_binType == BINARY_BIN)
            {
                using (var ms = new MemoryStream())
                {
                    // Stream.Read may return fewer bytes than requested, so the loop keeps reading
                    // chunks of at most 81920 bytes until the declared length is met. A zero
                    // return means the stream ended early.
                    var chunk = new byte[Math.Min(_binLength, 81920)];
                    while (_binLength > 0)
                    {
                        var num = _inStream.Read(chunk, 0, Math.Min(_binLength, chunk.Length));
                        if (num == 0)
                            throw new EndOfStreamException();

                        ms.Write(chunk, 0, num);
                        _binLength -= num;
                    }

                    buf = ms.ToArray();
                }

                // Clearing the length makes a second ReadBinBlock for the same header throw.
                _binLength = -1;
            }
            else if (_binType == BINARY_ASC)
            {
                using (var ms = new MemoryStream())
                {
                    while (_binLength > 0)
                    {
                        // AFAIK, since ASC data isn't newline aligned, we have to use the "Plain" interface.
                        // Fortunately, that doesn't mean we can't use ReadLine on it...
                        var val = ReadLinePlain();
                        if (val.Length == 0)
                            throw new EndOfStreamException();

                        // Each line must hold whole hex pairs and no more bytes than are still
                        // owed. With 3 bytes declared, the lines A1B2 and C3 give A1 B2 C3, while
                        // a line A1B2C3D4 throws.
                        if (val.Length % 2 != 0 || val.Length / 2 > _binLength)
                            throw new JobLoadException("The ASCII binary block does not match its declared length!");

                        for (int n = 0; n < val.Length; n += 2)
                        {
                            ms.WriteByte(byte.Parse(val.Substring(n, 2), NumberStyles.HexNumber));
                            _binLength--;
                        }
                    }

                    buf = ms.ToArray();
                }
            }
            else
            {
                throw new JobLoadException(string.Format("Unknown binary block type {0}", _binType));
            }

            if (_hasBinChecksum)
            {
                // The checksum is the byte sum wrapping at 256. For example, bytes FF and 08 sum
                // to 0x107, which wraps to 0x07.
                byte checksum = 0;
                foreach (var value in buf)
                    checksum += value;

                if (checksum != _binChecksum)
                    throw new JobLoadException("The binary checksum does not match the computed checksum!");

                _binChecksum = 0;
            }

            return buf;
        }

        /// <summary>
        /// Helper method that reads a line and asserts that it's supposed to be attached to a binary block. 
        /// 
        /// Use this for situations where you know a line should have data attached and you don't parse the line itself.
        /// </summary>
        /// <returns>The attached binary data.</returns>
        public byte[] ExplicitReadBin()
        {
            ReadLine(out var isBin);
            if (!isBin)
                throw new JobLoadException("Tried to explicitly read a binary block, but it was not there!");

            return ReadBinBlock();
        }

        /// <summary>
        /// Reads the next line through ReadLine, which also records any binary header, and stashes
        /// it. The following ReadLine, ReadLinePlain or ExplicitReadBin call then gets the same
        /// text.
        /// </summary>
        public bool NextLineIsBinary()
        {
            _stashedString = ReadLine(out var isBinary); // The next call to ReadLine or ReadLinePlain should now return this exact value again
            return isBinary;
        }

        private string _stashedString;
    }
}
