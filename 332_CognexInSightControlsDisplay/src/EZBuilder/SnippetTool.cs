using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Cognex.Telvaren.Implementation;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Telvaren.Net;
using Cognex.Explorer.Diagnostics;
using System.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.FirmwareUpdate.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// A tool for loading and manipulating InSight tool snippets. The snippet tool and its
    /// contents can then be written to a stream in a format compatible with the InSight ".tool" file format.
    /// </summary>
    public class SnippetTool
    {
        /// <summary>
        /// Constructor intended for use by subclasses.
        /// </summary>
        protected SnippetTool() { }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="fileName">The name of a tool snippet file to initialize from.</param>
        public SnippetTool(string fileName, System.Resources.ResourceManager resourceManager)
            : this(File.OpenRead(fileName), true, resourceManager)
        {
        }

        /// <summary>
        /// To be called from the constructor to parse the tool snippet.
        /// </summary>
        /// <param name="stream">A <see cref="System.IO.Stream"/> of snippet data.</param>
        /// <param name="closeStream">True to close the stream on completion.</param>
        internal SnippetTool(Stream stream, bool closeStream, System.Resources.ResourceManager resourceManager)
        {
            mResourceManager = resourceManager;
            try
            {
                ReadSnippet(stream);
            }
            finally
            {
                // The stream is closed only when the caller asks. The file-name constructor passes
                // true so its own file handle is released.
                if (closeStream) stream.Close();
            }
        }

        /// <summary>
        /// The tool version
        /// </summary>
        public int Version
        {
            // This expects a 14-character prefix of "'VERSION:   " followed by two digits. For
            // example, "'VERSION:   12" gives 12. Any other prefix gives -1.
            get { int ver = -1; String subs = mVersionStr.Substring(0, 14); if (subs.StartsWith("'VERSION:   ")) { ver = Int32.Parse(subs.Substring(12)); } return ver; }
        }

        /// <summary>
        /// The ResourceManger of this snippet, used for localization.
        /// </summary>
        public System.Resources.ResourceManager ResourceManager
        {
            get { return mResourceManager; }
        }

        /// <summary>
        /// Gets the number of cells in this tool snippet, which doesn't include Sensor cells.
        /// </summary>
        public int CellCount
        {
            get { return mCells.Count; }
        }

        /// <summary>
        /// Returns true if the snippet contains any licensing information.
        /// </summary>
        public bool ContainsLicensing
        {
            get { return mIPProtect.Count > 0; }
        }

        /// <summary>
        /// Returns an enumeration of all of the cells in this snippet.
        /// </summary>
        public IEnumerable<SnippetToolCell> Cells
        {
            get { return mCells; }
        }

        /// <summary>
        /// Returns an enumeration of all of the cell tags in this snippet.
        /// </summary>
        internal IEnumerable<SnippetToolCellTag> CellTags
        {
            get { return mCellTags; }
        }

        /// <summary>
        /// Returns true if the stream contains an indication that the blowfish encoded data is actually
        /// fast encrypted blowfish data.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private bool IsFastEncrypted(Stream stream)
        {
            long origPos = stream.Position;

            try
            {
                // The FAST_ENCRYPT_LOCKED associated string will be within four reads from
                // the start of the data that was passed in.
                for (int i = 0; i < 4; i++)
                {
                    string readText = GetString(stream, string.Empty);
                    if (readText.StartsWith("'FAST_ENCRYPT_LOCKED:"))
                    {
                        return true;
                    }
                }
            }
            finally
            {
                // The position is restored even on return or exception, so the caller can re-read
                // the same lines.
                stream.Position = origPos;
            }

            return false;
        }

        /// <summary>
        /// Decodes binary data using the 'snippet' blowfish key.
        /// </summary>
        /// <param name="stream">Stream to be decoded.</param>
        /// <returns>array of bytes decoded.</returns>
        private byte[] DecodeBlowfish(Stream stream)
        {
            long remainingLength = stream.Length - stream.Position;
            byte[] temp = new byte[remainingLength];
            stream.Read(temp, 0, temp.Length);
            return Telephone.Pickup(temp);
        }

        /// <summary>
        /// Returns a stream filled with the blowfish decoded text of the given input stream.
        /// The input stream should have FAST_ENCRYPT_LOCKED indications meaning it is actually
        /// fast encoded.
        /// </summary>
        /// <param name="input">Input stream to decode.</param>
        private Stream DecodeFastEncryption(Stream input)
        {
            // If the data is not fast encrypted then we are done.
            if (!this.IsFastEncrypted(input))
            {
                return input;
            }

            Stream output = new MemoryStream();
            StreamWriter sw = new StreamWriter(output);
            
            // The FAST_ENCRYPT_LOCKED associated string will be within four reads from
            // the start of the data that was passed in.
            for (int i = 0; i < 4; i++)
            {
                string readText = GetString(input, string.Empty);
                if (readText == null)
                {
                    continue;
                }

                // Once we find the token indicating a fast encryption, read until
                // the end of the data
                if(readText.StartsWith("'FAST_ENCRYPT_LOCKED:"))
                {
                    // After the fast-encryption marker, lines are skipped up to the first blank
                    // line. The bytes after that line are the encoded block.
                    while (input.Position < input.Length)
                    {
                        readText = GetString(input, string.Empty);
                        if (string.IsNullOrEmpty(readText))
                        {
                            break;
                        }
                    }

                    // The writer is flushed first so any plain lines already buffered land in
                    // output ahead of the decoded bytes.
                    sw.Flush();
                    byte[] data = DecodeBlowfish(input);
                    output.Write(data, 0, data.Length);
                    break;
                }

                // Otherwise, write the line and continue.
                sw.WriteLine(readText);
            }

            // The caller reads the returned stream from the start.
            output.Position = 0;
            return output;
        }

        /// <summary>
        /// Reads snippet stream
        /// </summary>
        /// <param name="stream">The snippet stream</param>
        /// <param name="skipRange">Flag specifying whether to read the range line.</param>
        protected void ReadSnippet(Stream stream, bool skipRange = false)
        {
            byte[] hdr = new byte[4];
            stream.Read(hdr, 0, hdr.Length);
            String hdrStr = enc.GetString(hdr);

            if (hdrStr.Equals("JALMEBEX"))
            {
                mCrc = new byte[4];
                stream.Read(mCrc, 0, mCrc.Length);
                // The header stores the CRC little-endian in bytes 4 to 7. For example, the bytes
                // 0x78 0x56 0x34 0x12 give 0x12345678.
                int crcInFile = ((mCrc[3] << 24) | (mCrc[2] << 16) | (mCrc[1] << 8) | mCrc[0]);
                byte[] temp = new byte[stream.Length - stream.Position];
                stream.Read(temp, 0, temp.Length);
                int calculatedCrc = SolmetorFileManager.ComputeCRC(temp);
                // A CRC mismatch does not stop loading. It only clears mCognexSnippet, and Write
                // then leaves out the JALMEBEX header.
                mCognexSnippet = (crcInFile == calculatedCrc);
                // The CRC pass read to the end of the stream, so this rewinds to just after the
                // 8-byte header before the text lines are parsed.
                stream.Position = 8;
            }
            else
            {
                // Without a JALMEBEX header, the 4 bytes just read belong to the first text line, so
                // parsing must restart at 0.
                stream.Position = 0;
            }

            // Check if we should read the range line. This isn't done if the range has been setup initially
            if (!skipRange)
            {
                mRangeStr = GetString(stream, string.Empty);
            }

            mVersionStr = GetString(stream, string.Empty);
            mCharSetStr = GetString(stream, string.Empty);

            if (IsFastEncrypted(stream))
            {
                // From here on, parsing reads the decoded stream. The constructor's closeStream
                // applies only to the stream that was passed in.
                stream = DecodeFastEncryption(stream);
            }
            else
            {
                stream = TelvarenNativeMethods.Decode(stream);
            }

            ParseState parseState = ParseState.Cells;
            string readText;
            do
            {
                readText = GetString(stream, string.Empty);
                if (!string.IsNullOrEmpty(readText))
                {
                    switch (parseState)
                    {
                        case ParseState.Cells:
                            if (readText.StartsWith("'LOCKED:"))
                            {
                                // This is an ip protected snippit, re-read the snippit into a string buffer.
                                readText = GetString(stream, string.Empty);
                                // Two more lines are read and discarded, and the remaining bytes
                                // are then decoded and parsed in place of the current stream.
                                readText = GetString(stream, string.Empty);
                                stream = TelvarenNativeMethods.Decode(stream);
                            }
                            else if (readText.StartsWith("'FAST_ENCRYPT_LOCKED:"))
                            {
                                // Do nothing, already read block above.
                            }
                            else if (readText.StartsWith("'IPPROTLOCKED:"))
                            {
                                // Skip the following line.
                                readText = GetString(stream, string.Empty);
                            }
                            else if (readText.StartsWith("'MACADDR:"))
                            {
                                // Do nothing, not used.
                            }
                            else if (readText.StartsWith("'IPPROT:"))
                            {
                                mIPProtectStr = readText;
                                parseState = ParseState.IPProtection;
                            }
                            else if (readText.StartsWith("'CELLTAG:"))
                            {
                                mCellTagStr = readText;
                                parseState = ParseState.CellTags;
                            }
                            else
                            {
                                if (IsCell(readText))
                                {
                                    // The cell constructor is given the stream and may consume
                                    // further lines belonging to that cell.
                                    SnippetToolCell cell = new SnippetToolCell(this, readText, stream);
                                    mCells.Add(cell);
                                }
                            }
                            break;
                        case ParseState.IPProtection:
                            if (readText.StartsWith("'IPPROTEND:"))
                            {
                                mIPProtectEndStr = readText;
                            }
                            else if (readText.StartsWith("'CELLTAG:"))
                            {
                                mCellTagStr = readText;
                                parseState = ParseState.CellTags;
                            }
                            else if (readText.StartsWith("SetIPProtect"))
                            {
                                // Like cells, each entry may read its own continuation lines from
                                // the stream.
                                SnippetToolIPProtect ipProtect = new SnippetToolIPProtect(this, readText, stream);
                                mIPProtect.Add(ipProtect);
                            }
                            break;
                        case ParseState.CellTags:
                            if (readText.StartsWith("'CELLTAGEND:"))
                            {
                                mCellTagEndStr = readText;
                                parseState = ParseState.End;
                            }
                            else if (readText.StartsWith("SetTagToCell"))
                            {
                                SnippetToolCellTag cell = new SnippetToolCellTag(this, readText, stream);
                                mCellTags.Add(cell);
                            }
                            break;
                    }
                }
            } while (parseState != ParseState.End && stream.Position < stream.Length);

            // Whatever follows the cell tag end marker is kept as raw bytes and written back
            // unchanged by Write.
            mSuffix = new byte[stream.Length - stream.Position];
            stream.Read(mSuffix, 0, mSuffix.Length);
        }

        /// <summary>
        /// Overridable method to perform (sub)class specific operations before deciding whether the current cell is useful.
        /// </summary>
        /// <param name="str">The string being considered</param>
        /// <returns>True if the string should be taken as a cell command.</returns>
        protected virtual bool IsCell(string str)
        {
            return true;
        }

        /// <summary>
        /// Writes modifications to the snippets to a stream in snippet format.
        /// </summary>
        /// <param name="stream"></param>
        public virtual void Write(Stream stream, SolmetorInSight insight)
        {
            using (SolmetorTrace.EasyBuilder.Tool.TraceFunction("SnippetTool.Write"))
            {
                // Eight zero bytes reserve room for the header. They are overwritten once the CRC
                // of everything after them is known, so the stream must be seekable.
                byte[] mCrcHint = null;
                if (mCrc != null && mCognexSnippet)
                {
                    // Write the CRC information as place holders for later.
                    mCrcHint = new byte[8];
                    stream.Write(mCrcHint, 0, mCrcHint.Length);
                }

                WriteString(stream, mRangeStr);
                WriteString(stream, mVersionStr);
                WriteString(stream, mCharSetStr);
                //
                // Keep the cells together.
                foreach (SnippetToolCell c in mCells)
                {
                    c.Write(stream, insight);
                }

                //
                // Write ip protection.
                if (mIPProtectStr != null && mIPProtectEndStr != null)
                {
                    WriteString(stream, mIPProtectStr);
                    // An empty line follows each section marker. On reading, blank lines are
                    // skipped, so this round-trips.
                    WriteString(stream, String.Empty);
                    foreach (SnippetToolIPProtect c in mIPProtect)
                    {
                        c.Write(stream);
                    }
                    WriteString(stream, mIPProtectEndStr);
                }

                //
                // Keep cell tags together.
                WriteString(stream, mCellTagStr);
                WriteString(stream, String.Empty);
                foreach (SnippetToolCellTag t in mCellTags)
                {
                    t.Write(stream);
                }
                WriteString(stream, mCellTagEndStr);

                //
                // Write any suffix.
                stream.Write(mSuffix, 0, mSuffix.Length);

                if (mCrcHint != null)
                {
                    // The CRC covers every byte after the 8-byte header, the same span that
                    // ReadSnippet checks.
                    stream.Position = 8;
                    int crc = SolmetorFileManager.ComputeCRC(stream);
                    mCrcHint[0] = (byte)'C';
                    mCrcHint[1] = (byte)'G';
                    mCrcHint[2] = (byte)'N';
                    mCrcHint[3] = (byte)'X';
                    // The CRC is stored low byte first, mirroring the read side. For example,
                    // 0x12345678 is written as 78 56 34 12.
                    mCrcHint[4] = (byte)(crc & 0xff);
                    mCrcHint[5] = (byte)((crc >> 8) & 0xff);
                    mCrcHint[6] = (byte)((crc >> 16) & 0xff);
                    mCrcHint[7] = (byte)((crc >> 24) & 0xff);
                    stream.Position = 0;
                    stream.Write(mCrcHint, 0, mCrcHint.Length);
                }
            }
        }

        /// <summary>
        /// Finds the cell with the given location and sets its expression.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="expression"></param>
        public void SetExpression(SolmetorCellLocation location, string expression)
        {
            // Only the first cell at the location is changed. An unmatched location is silently
            // ignored.
            foreach (SnippetToolCell cell in mCells)
            {
                if (cell.Location.Equals(location))
                {
                    cell.Expression = expression;
                    return;
                }
            }
        }

        /// <summary>
        /// Disables histograms by surrounding them with comments.
        /// </summary>
        public void CommentOutHistograms()
        {
            foreach (SnippetToolCell cell in mCells)
            {
                var expr = cell.Expression.ToLower();
                if (expr.StartsWith("extracthistogram"))
                {
                    // A leading apostrophe turns the cell into text, so the histogram function is
                    // no longer evaluated.
                    cell.Expression = string.Format(@"'{0}", cell.Expression);
                }
                else if (expr.StartsWith("histthresh") || expr.StartsWith("histcontrast"))
                {
                    // The thresholding cells are replaced outright with the fixed expression "1/0"
                    // rather than commented out.
                    cell.Expression = "1/0";
                }
            }
        }

        /// <summary>
        /// Sets the Enable and EnabledStatus cell expressions.  If an EnableExpression cell is present
        /// the expression option is offered as well.
        /// </summary>
        /// <param name="inputs">If inputs are available we create an input select menu item.</param>
        public void SetEnableExpressions(DiscreteInputsSnippet inputs)
        {
            SolmetorCellLocation enableLoc = FindEasyTag("Enable");
            SolmetorCellLocation enabledStatusLoc = FindEasyTag("EnabledStatus");
            SolmetorCellLocation enableExprLoc = FindEasyTag("EnableExpression");

            // Nothing is changed unless both the Enable and EnabledStatus tags exist in this
            // snippet.
            if (enableLoc.IsValid && enabledStatusLoc.IsValid)
            {
                string enableStr;
                string enabledStatusStr;

                if (enableExprLoc.IsValid)
                {
                    if (inputs != null)
                    {
                        string whaleInputSignalNames = inputs.SignalNamesRange.ToString(true, true, true, true);
                        string whaleInputSignalValues = inputs.ValueWithForceRange.ToString(true, true, true, true);
                        enableStr = string.Format(@"ListBox(""{0}"",""{1}"",""{2}"",{3})", InSightDisplay.EnableOff, InSightDisplay.EnableOn, InSightDisplay.EnableExpression, whaleInputSignalNames);
                        // ListBox entries 0, 1 and 2 are off, on and expression, and entries from
                        // 3 onward are the input signals. The enable index minus 3 therefore
                        // selects within the input value range, index 2 uses the expression cell,
                        // and 0 and 1 map to themselves.
                        enabledStatusStr = string.Format(@"Switch({0},choose({0}-3,{1}),0,0,1,1,2,{2})", enableLoc.ToString(true, true), whaleInputSignalValues, enableExprLoc.ToString(true, true));
                    }
                    else
                    {
                        enableStr = string.Format(@"ListBox(""{0}"",""{1}"",""{2}"")", InSightDisplay.EnableOff, InSightDisplay.EnableOn, InSightDisplay.EnableExpression);
                        // With no inputs the list has only three entries. Index 2 takes the
                        // expression cell's value, and 0 and 1 pass through.
                        enabledStatusStr = string.Format(@"Switch({0},0,0,0,1,1,2,{1})", enableLoc.ToString(true, true), enableExprLoc.ToString(true, true));
                    }
                }
                else
                {
                    if (inputs != null)
                    {
                        string whaleInputSignalNames = inputs.SignalNamesRange.ToString(true, true, true, true);
                        string whaleInputSignalValues = inputs.ValueWithForceRange.ToString(true, true, true, true);
                        enableStr = string.Format(@"ListBox(""{0}"",""{1}"",{2})", InSightDisplay.EnableOff, InSightDisplay.EnableOn, whaleInputSignalNames);
                        // Without an expression entry the inputs start at index 2, so indices
                        // above 1 select an input and 0 and 1 pass through.
                        enabledStatusStr = string.Format(@"if({0}>1,choose({0}-2,{1}),{0})", enableLoc.ToString(true, true), whaleInputSignalValues);
                    }
                    else
                    {
                        enableStr = string.Format(@"ListBox(""{0}"",""{1}"")", InSightDisplay.EnableOff, InSightDisplay.EnableOn);
                        // With only off and on, the status equals the ListBox index itself.
                        enabledStatusStr = enableLoc.ToString(true, true);
                    }

                }

                SetExpression(enableLoc, enableStr);
                SetExpression(enabledStatusLoc, enabledStatusStr);
            }
        }

        public void SetResetCountersButton(JobPassFailSnippet jobPassFail)
        {
            if (jobPassFail != null)
            {
                SolmetorCellLocation resetSignalLoc = jobPassFail.ResetCountersSignalLocation;
                if (resetSignalLoc.IsValid)
                {
                    SolmetorCellLocation resetCountersLoc = FindEasyTag("ResetCounters");
                    if (resetCountersLoc.IsValid)
                    {
                        SetExpression(resetCountersLoc, resetSignalLoc.ToString(true, true));
                    }
                }
            }
        }

        public void SetCalibration(ICalibrationSnippet calibration)
        {
            SolmetorCellLocation outputCalibrationLocation = SolmetorCellLocation.Invalid;
            SolmetorCellLocation outputUnitsStringLocation = SolmetorCellLocation.Invalid;

            if (calibration != null)
            {
                outputCalibrationLocation = calibration.OutputCalibrationLocation;
                outputUnitsStringLocation = calibration.OutputUnitsStringLocation;
            }

            // This fixed calibration is used when no calibration snippet supplies an output cell.
            // The units then default to text "pixels".
            string calibrateExpr = @"Calibrate(40,40,40,40,40,600,600,40,440,40,40,440,440,600,600,440,0)";
            if (outputCalibrationLocation.IsValid)
            {
                calibrateExpr = outputCalibrationLocation.ToString(true, true);
            }

            string unitsExpr = @"'pixels";
            if (outputUnitsStringLocation.IsValid)
            {
                unitsExpr = outputUnitsStringLocation.ToString(true, true);
            }

            SolmetorCellLocation inputCalibrationLocation = this.FindEasyTag("Input:Calibration");
            if (inputCalibrationLocation.IsValid)
            {
                SetExpression(inputCalibrationLocation, calibrateExpr);
            }

            SolmetorCellLocation UnitsTag = this.FindEasyTag("Units");
            if (UnitsTag.IsValid)
            {
                SetExpression(UnitsTag, unitsExpr);
            }
        }

        public void SetFixtureSourceCellRange(SolmetorCellRange range)
        {
            SolmetorCellLocation fixture = this.FindEasyTag("Input:Fixture");
            if (fixture.IsValid)
            {
                // zero out when value is empty
                if (range.IsEmpty)
                {
                    // Even for an empty range, one "0" is written per column of the range into
                    // consecutive columns to the right of the fixture tag.
                    for (int c = 0; c < range.Columns; ++c)
                    {
                        this.SetExpression(fixture, "0");
                        fixture.Column += 1;
                    }
                }
                else
                {
                    // when value is set fill in column references
                    SolmetorCellLocation l = range.Location;
                    // Source and destination advance together. Column c of the range goes into the
                    // tagged cell's column plus c.
                    for (int c = 0; c < range.Columns; ++c)
                    {
                        this.SetExpression(fixture, l.ToString(true, true));
                        l.Column += 1;
                        fixture.Column += 1;
                    }
                }
            }
        }

        public void SetEventInput(DiscreteInputsSnippet inputs, bool tuneButtonSupported = false)
        {
            SolmetorCellLocation eventInputLoc = FindEasyTag("EventInput");
            SolmetorCellLocation eventInputEventLoc = FindEasyTag("EventInputEvent");

            if (eventInputLoc.IsValid && eventInputEventLoc.IsValid)
            {
                // The list and event expressions both refer to the EventInput cell location, so
                // they are built as a pair and set together.
                var eventInputStr = EasyBuilderTool.GetEventInputListBoxExpression(eventInputLoc, inputs, tuneButtonSupported);
                var eventInputEventStr = EasyBuilderTool.GetEventInputEventExpression(eventInputLoc, eventInputEventLoc, inputs, tuneButtonSupported);
                SetExpression(eventInputLoc, eventInputStr);
                SetExpression(eventInputEventLoc, eventInputEventStr);
            }
        }

        /// <summary>
        /// Translates the given text using the InSight localized strings and the locale
        /// of this tool snippet, trimming any leading/trailing whitespace.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal string Translate(string text)
        {
            return SolmetorSnippetLocalization.Translate(text, mResourceManager, true);
        }

        /// <summary>
        /// Translates the given using the InSight localized strings and the locale of this tool snippet.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="trim">True to trim leading and trailing whitespace, if present</param>
        /// <returns></returns>
        internal string Translate(string text, bool trim)
        {
            return SolmetorSnippetLocalization.Translate(text, mResourceManager, trim);
        }

        /// <summary>
        /// The break exits only the inner loop, so when several cell tags carry the same easy tag,
        /// the last one wins. Returns Invalid when none match.
        /// </summary>
        internal SolmetorCellLocation FindEasyTag(string easyTagToFind)
        {
            SolmetorCellLocation loc = SolmetorCellLocation.Invalid;

            // Use the tag list to find the easy tag we need
            foreach (SnippetToolCellTag cellTag in mCellTags)
            {
                string easyTag = cellTag.EasyTag;
                if (!string.IsNullOrEmpty(easyTag))
                {
                    // One cell tag may carry several easy tags, separated by CRLF.
                    string[] tags = easyTag.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tag in tags)
                    {
                        if (!string.IsNullOrEmpty(tag) && tag.Equals(easyTagToFind))
                        {
                            loc = cellTag.CellRange.Location;
                            break;
                        }
                    }
                }
            }

            return loc;
        }

        /// <summary>
        /// Returns a single line of text from the given <see cref="System.IO.Stream"/>
        /// </summary>
        /// <param name="stream">The input Stream.</param>
        /// <param name="init">Initial characters to prepend to the returned string.</param>
        /// <returns>A string containing the first line in the stream.</returns>
        internal static string GetString(Stream stream, string init)
        {
            var sb = new System.Text.StringBuilder();
            sb.Append(init);

            do
            {
                if (stream.Position >= stream.Length) break;
                // Each byte becomes one char with no decoding, so multi-byte text is not
                // reassembled here.
                sb.Append((char)stream.ReadByte());
            }
            while (!sb.ToString().EndsWith("\r\n"));

            var tmp = sb.ToString();
            // This drops the two-character CRLF terminator. The returned text never includes the
            // line ending.
            if (!tmp.EndsWith("\r\n")) return tmp;
            return tmp.Substring(0, tmp.Length - 2);
        }

        /// <summary>
        /// Computes a CRC for the given data.
        /// </summary>
        /// <param name="data">The data used to compute the CRC.</param>
        /// <returns></returns>
        internal static byte GetCrc(byte[] data)
        {
            // This is a plain byte sum kept to 8 bits. For example, bytes 200 and 100 give 300 &
            // 0xff = 44.
            int crc = 0;
            for (int i = 0; i < data.Length; i++)
            {
                crc += data[i];
            }
            return (byte)(crc & 0xff);
        }

        /// <summary>
        /// Writes the given string to the given stream, adding a trailing newline.
        /// </summary>
        /// <param name="stream">The destination stream.</param>
        /// <param name="str">The string to write.</param>
        internal static void WriteString(Stream stream, string str)
        {
            // The line ends in CRLF because GetString splits on exactly that terminator.
            str = str + "\r\n";
            byte[] bytes = enc.GetBytes(str);
            stream.Write(bytes, 0, bytes.Length);
        }

        private readonly List<SnippetToolCell> mCells = new List<SnippetToolCell>();
        private readonly List<SnippetToolCellTag> mCellTags = new List<SnippetToolCellTag>();
        private readonly List<SnippetToolIPProtect> mIPProtect = new List<SnippetToolIPProtect>();
        private readonly System.Resources.ResourceManager mResourceManager;
        private byte[] mCrc;
        private bool mCognexSnippet;
        /// <summary>
        /// The same encoding is used for the header check and for WriteString, so the written text
        /// matches the bytes that were read.
        /// </summary>
        private static readonly Encoding enc = IspEncoding.GetEncoding();
        private string mRangeStr;
        private string mVersionStr;
        private string mCharSetStr;
        private string mCellTagStr;
        private string mCellTagEndStr;
        private string mIPProtectStr;
        private string mIPProtectEndStr;
        private byte[] mSuffix;

        private enum ParseState
        {
            Cells,
            IPProtection,
            CellTags,
            End
        }
    }
}
