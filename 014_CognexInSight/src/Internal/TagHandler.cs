using System;
using Cognex.InSight.Internal.Resources;
using System.IO;
using System.Text;
using Cognex.InSight.Cell;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Implementation;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Tag collections held here are replaced wholesale by GrabAllTags rather than edited in place.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class TagHandler : MarshalByRefObject
    {
        /// <summary>
        /// The client reference is not serialized, so a deserialized copy has no connection to use.
        /// </summary>
        [NonSerialized]
        private readonly SolmetorIspClient mIsp;

        private SolmetorJobTag mJobTag = null;
        private SolmetorCellTagCollection mCellTags=null;
        private SolmetorRowColumnTagCollection mRowTags=null;
        private SolmetorRowColumnTagCollection mColumnTags=null;

        /// <summary>
        /// Returns the SolmetorJobTag object defined in the ResultsHandler
        /// </summary>
        public SolmetorJobTag JobTag
        {
            get 
            {
                return mJobTag;
            }
            set 
            {
                // While disconnected the new value is silently dropped rather than rejected. The
                // support and null checks apply only when connected.
                if (SolmetorIspClient.ConnectionState.DisConnected == mIsp.State)
                {
                    return;
                }

                if (!mIsp.ProcessorConstants.IsJobTagSupported)
                {
                    throw new NotSupportedException(Strings.TagHandlerTagsNotSupportedException());
                }
                else if (null == value)
                {
                    throw new ArgumentNullException(Strings.TagHandlerNullTagNotAllowedException());
                }

                mJobTag = value;
            }
        }

        /// <summary>
        /// When the processor is connected, returns the SolmetorCellTagCollection object defined in the ResultsHandler
        /// </summary>
        public SolmetorCellTagCollection CellTags
        {
            get
            {
                return mCellTags;
            }
        }

        /// <summary>
        /// When the processory is connected, returns the SolmetorRowColumnTagCollection for the Row Tags
        /// </summary>
        public SolmetorRowColumnTagCollection RowTags
        {
            get
            {
                return mRowTags;
            }
        }

        /// <summary>
        /// When the processor is connected, returns the SolmetorRowColumnTagCollection for the Column Tags
        /// </summary>
        public SolmetorRowColumnTagCollection ColumnTags
        {
            get
            {
                return mColumnTags;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TagHandler(SolmetorIspClient ispClient)
        {
            mIsp = ispClient;
        }

        /// <summary>
        /// Initializes the tag collections when the processor connects
        /// </summary>
        public void InitConnectionVariables()
        {
            // preload job tag
            mJobTag = new SolmetorJobTag();

            // preload cell tags
            mCellTags = new SolmetorCellTagCollection();

            // preload row tags
            mRowTags = new SolmetorRowColumnTagCollection(true);

            // preload column tags
            mColumnTags = new SolmetorRowColumnTagCollection(false);

        }

        /// <summary>
        /// Grabs all the Inspection Tags from the processor for the complete Spreadsheet.  Tags are placed in the Results object.
        /// </summary>
        public void GrabAllTags()
        {
            // return immediately if we don't have tags
            if (!mIsp.ProcessorConstants.IsJobTagSupported || (mIsp.State==SolmetorIspClient.ConnectionState.DisConnected))
            {
                // When tags are unsupported or the device is disconnected, all collections are
                // cleared, so the getters return null.
                mCellTags = null;
                mJobTag = null;
                mRowTags = null;
                mColumnTags = null;
                return;
            }

            // Results are built in fresh collections and published only in the finally block. A
            // parse failure therefore leaves whatever was read so far, instead of a mix with the
            // old state.
            SolmetorCellTagCollection cellTags = new SolmetorCellTagCollection();
            SolmetorRowColumnTagCollection rowTags = new SolmetorRowColumnTagCollection(true);
            SolmetorRowColumnTagCollection columnTags = new SolmetorRowColumnTagCollection(false);
            SolmetorJobTag jobTag = new SolmetorJobTag();

            try
            {
                // The whole sheet, including extra rows, is requested in a single transfer.
                byte[] cells = mIsp.UndoHandler.SendCopyTags(new SolmetorCellRange(0, 0, mIsp.ProcessorConstants.SpreadsheetTotalRows, mIsp.ProcessorConstants.SpreadsheetColumns));

                if (null != cells)
                {
                    Stream inputStream = new MemoryStream(cells);
                    inputStream = TelvarenNativeMethods.Decode(inputStream);
                    BinaryReader reader = new BinaryReader(inputStream);

                    string line;
                    while (null != (line = ReadLine(reader)))
                    {
                        if (line.StartsWith(Strings.NL("SetTagTo")))
                        {
                            // Each "SetTagTo" header is followed by a length line. "BIN" in that
                            // line selects the raw framing, otherwise the hex framing is used.
                            string lengthInfo = ReadLine(reader);
                            bool binary = (lengthInfo.IndexOf(Strings.NL("BIN")) != -1);
                            byte[] tag = GetTag(reader, binary);
                            string entityLine = line.Substring(Strings.NL("SetTagTo").Length);
                            if (entityLine.StartsWith(Strings.NL("Job")))
                            {
                                try
                                {
                                    jobTag = new SolmetorJobTag(tag);
                                }
                                catch
                                {
                                }
                            }
                            else if (entityLine.StartsWith(Strings.NL("Row")))
                            {
                                // When the header lacks "(", "," or ")", GetRange returns Empty,
                                // so the tag is recorded at that range's default corner.
                                SolmetorCellRange cellRange = GetRange(line);
                                try
                                {
                                    // Row and column values are cut to 16 bits before use, so a
                                    // value above 32767 wraps to a negative number.
                                    rowTags.Add(new SolmetorRowColumnTag(true, (int)(short)cellRange.Row, (int)(short)cellRange.Rows, tag));
                                }
                                catch
                                {
                                }
                            }
                            else if (entityLine.StartsWith(Strings.NL("Col")))
                            {
                                SolmetorCellRange cellRange = GetRange(line);
                                try
                                {
                                    columnTags.Add(new SolmetorRowColumnTag(false, (int)(short)cellRange.Column, (int)(short)cellRange.Columns, tag));
                                }
                                catch
                                {
                                }
                            }
                            else if (entityLine.StartsWith(Strings.NL("Cell")))
                            {
                                SolmetorCellRange tagRange = GetRange(line);
                                try
                                {
                                    cellTags.Add(new SolmetorCellTag(tagRange, tag));
                                }
                                catch
                                {
                                    // ignore bad tags from the processor
                                }
                            }
                        }
                    }
                }
                // Any exception here or in the parsing is swallowed, and the finally block still
                // publishes the partial collections.
                mIsp.JobInfo.ReadTags(rowTags, columnTags, cellTags);
            }
            catch
            {
            }
            finally
            {
                mCellTags = cellTags;
                mRowTags = rowTags;
                mColumnTags = columnTags;
                mJobTag = jobTag;
            }
        }

        // extract the name somewhere in the line
        private SolmetorCellRange GetRange(string text)
        {
            SolmetorCellRange cellRange = SolmetorCellRange.Empty;
            // Only the first "(", "," and ")" in the line are used. For example, "Cell(A1,B2)"
            // gives the range A1:B2.
            int paren = text.IndexOf(Strings.NL("("));
            int comma = text.IndexOf(Strings.NL(","));
            int close = text.IndexOf(Strings.NL(")"));
            if (paren != -1 && comma != -1 && close != -1)
            {
                SolmetorCellLocation start = new SolmetorCellLocation(text.Substring(paren + 1, comma - paren - 1));
                SolmetorCellLocation end = new SolmetorCellLocation(text.Substring(comma + 1, close - comma - 1));
                cellRange = new SolmetorCellRange(start, end);
            }
            return cellRange;
        }

        private byte[] GetTag(BinaryReader reader, bool binary)
        {
            if (binary)
            {
                // Binary framing is a four-byte little-endian length followed by that many raw
                // bytes.
                int length = reader.ReadInt32();
                return reader.ReadBytes(length);
            }
            else
            {
                // Text framing is an eight-hex-digit length followed by two hex digits per byte.
                // For example, "00000002" then "ABCD" gives 2 bytes.
                int expected = Convert.ToInt32(new string(reader.ReadChars(8)), 16);
                byte[] data = new byte[expected];
                for (int i = 0; i < expected; i++)
                {
                    data[i] = Convert.ToByte(new string(reader.ReadChars(2)), 16);
                }
                return data;
            }
        }

        /// <summary>
        /// sends a collection of tags to the processor and updates the results with the new information
        /// </summary>
        /// <param name="jobTag">new job tag</param>
        /// <param name="cellTags">new cell tags</param>
        /// <param name="rowTags">new row tags</param>
        /// <param name="columnTags">new column tags</param>
        /// <param name="raiseResultsChanged">whether to raise the results changed event after updating</param>
        internal void SendTagsAndGetNewResults(SolmetorJobTag jobTag, SolmetorCellTagCollection cellTags, SolmetorRowColumnTagCollection rowTags, SolmetorRowColumnTagCollection columnTags, bool raiseResultsChanged)
        {
            if (jobTag != null)
            {
                SendTag(jobTag);
            }

            if (cellTags != null)
            {
                foreach (SolmetorCellTag tag in cellTags)
                {
                    SendTag(tag);
                }
            }
            
            if (rowTags != null)
            {
                foreach (SolmetorRowColumnTag tag in rowTags)
                {
                    // The old tag comes from the last grab, so a send must be followed by a fresh
                    // grab before the same diff runs again.
                    SolmetorRowColumnTag oldTag = (mRowTags != null) ? mRowTags.GetTag(tag.First) : null;
                    bool diff = !tag.Equals(oldTag);

                    // skip tags with the same hashcode, but ok to send a tag with 0 bytes 
                    if ((diff && (oldTag != null || tag.Count != 0)) ||
                        (!diff && oldTag != null && tag.Count == 0))
                        SendTag(tag);
                }
            }
            if (columnTags != null)
            {
                foreach (SolmetorRowColumnTag tag in columnTags)
                {
                    SolmetorRowColumnTag oldTag = (mColumnTags != null) ? mColumnTags.GetTag(tag.First) : null;
                    bool diff = !tag.Equals(oldTag);

                    // skip tags with the same hashcode, but ok to send a tag with 0 bytes 
                    if ((diff && (oldTag != null || tag.Count != 0)) ||
                        (!diff && oldTag != null && tag.Count == 0))
                        SendTag(tag);
                }
            }

            // Either way the tags are reread after sending, so the cached collections reflect the
            // device.
            if (raiseResultsChanged)
                mIsp.GrabAllTagsAndFireEvent();
            else
                GrabAllTags();
        }

        /// <summary>
        /// sends a cell tag collection to the processor and updates the results.
        /// </summary>
        /// <param name="tags">new tags</param>
        public void SendTagsAndGetNewResults( SolmetorCellTagCollection tags )
        {
            SendTagsAndGetNewResults( null, tags, 
                                        null, null, true);
        }

        /// <summary>
        /// sends the specified tags to the processor and updates the results.
        /// </summary>
        /// <param name="tags">new tags</param>
        public void SendTagsAndGetNewResults( SolmetorRowColumnTagCollection tags )
        {
            if (tags.mIsRow)
            {
                SendTagsAndGetNewResults( null, null, tags, null, true );
            }
            else
            {
                SendTagsAndGetNewResults( null, null, null, tags, true );
            }
        }

        //**********************************************************************
        /// <Summary>
        /// Changes the specified tag on the processor and updates the results accordingly.
        /// </Summary>
        /// <param name="tag">The new tag.</param>
        //----------------------------
        public void SendTagAndGetNewResults( SolmetorCellTag tag )
        {
            SendTag(tag);
            mIsp.GrabAllTagsAndFireEvent();
        }

        /// <summary>
        /// Changes the specified tag on the processor and updates the results accordingly.
        /// </summary>
        /// <param name="tag">The new tag.</param>
        public void SendTagAndGetNewResults(SolmetorRowColumnTag tag)
        {
            SendTag(tag);
            mIsp.GrabAllTagsAndFireEvent();
        }

        /// <summary>
        /// Changes the specified tag on the processor and updates the results accordingly.
        /// </summary>
        /// <param name="tag">The new tag.</param>
        public void SendTagAndGetNewResults(SolmetorJobTag tag)
        {
            SendTag(tag);
            mIsp.GrabAllTagsAndFireEvent();
        }

        /// <summary>
        /// This function can be useful for manipulating a programs user data using scripting. SetTag can be used to set a tag 
        /// to empty data but create a buffer of a requested length.  The smaller and larger amounts of data are truncated or 
        /// padded to fit a tag of those lengths.
        /// </summary>
        /// <param name="tag">The <see cref="Cognex.InSight.Internal.SolmetorCellTag"/> object containing the tag to be sent.</param>
        public void SendTag(SolmetorCellTag tag)
        {
            int length;
            byte [] data = tag.GetBytes(out length);
            mIsp.SendTagData(tag.CellRange, data, length);
        }

        // sends a tag to the Insight Processor.
        private void SendTag(SolmetorRowColumnTag tag)
        {
            int length;
            byte[] data = tag.GetBytes(out length);
            SolmetorCellRange cellRange;
            if (tag.mIsRow)
            {
                // A row tag covers every column. The -1 column is the device's marker for a row
                // tag.
                cellRange = new SolmetorCellRange(tag.First,
                                             -1,  // column must pass a -1
                                             tag.Total,
                                             mIsp.ProcessorConstants.SpreadsheetColumns);
            }
            else
            {
                // A column tag covers the visible rows only, unlike the job tag, which uses the
                // total row count.
                cellRange = new SolmetorCellRange(-1,  // row must pass a -1
                                             tag.First,
                                             mIsp.ProcessorConstants.SpreadsheetRows,
                                             tag.Total);
            }
            mIsp.SendTagData(cellRange, data, length);
        }

        /// <summary>
        /// Sends the job tag to the Insight Processor.
        /// </summary>
        /// <param name="tag">the tag to send</param>
        private void SendTag(SolmetorJobTag tag)
        {
            int length;
            byte[] data = tag.GetBytes(out length);
            SolmetorCellRange cellRange = new SolmetorCellRange(-1,
                                                      -1,
                                                      mIsp.ProcessorConstants.SpreadsheetTotalRows,
                                                      mIsp.ProcessorConstants.SpreadsheetColumns);
            mIsp.SendTagData(cellRange, data, length);

            // Goes through the JobTag setter, which ignores the value while disconnected and
            // throws if job tags are unsupported.
            JobTag = tag;
        }

        /// <summary>
        /// Bytes are read one at a time from the base stream and widened to char, so multi-byte
        /// characters are not decoded.
        /// </summary>
        private static string ReadLine(BinaryReader reader)
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int c = reader.BaseStream.ReadByte();

                // At the end of the stream, a partial last line is still returned. Only an empty
                // remainder returns null.
                if (c < 0)
                {
                    if (sb.Length > 0)
                    {
                        return sb.ToString();
                    }
                    return null;
                }
                else if (c == '\n')
                {
                    break;
                }
                else if (c == '\r')
                {
                    // A lone '\r' is kept as text. The stream is rewound so the byte after it is
                    // read again as part of the line.
                    long pos = reader.BaseStream.Position;
                    int cc = reader.BaseStream.ReadByte();

                    if (cc == '\n')
                    {
                        break;
                    }
                    reader.BaseStream.Position = pos;

                }
                sb.Append((char)c);
            }

            return sb.ToString();
        }
    }
}
