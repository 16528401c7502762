/*
 * Reads a SetTagToCell line and its optional tag binary block, and writes both back. The
 * constructor turns the call's two arguments into a "first:last" cell range. If a "-1" block
 * follows, it drops the block's 4-byte length prefix and builds a SolmetorCellTag from the rest.
 * Write restores that prefix from the tag's current length and writes a fresh block with a new
 * CRC.
 */
using System.IO;
using System.Text;
using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Represents the tagging of a cell in a .job file as created by insight explorer
    /// 
    /// E.g:
    /// 
    /// SetTagToCell("A150","A150");
    /// SetTag("1", None);
    /// </summary>
    public class SnippetToolCellTag
    {
        private readonly SnippetTool mTool;
        private SolmetorCellRange mCellRange = SolmetorCellRange.Invalid;
        private readonly SolmetorCellTag mTag = null;

        /// <summary>
        ///  Represents the tagging of a cell in a .job file as created by insight explorer
        /// 
        /// E.g:
        /// 
        /// SetTagToCell("A150","A150");
        /// SetTag("1", None);
        /// </summary>
        /// <param name="tool"></param>
        /// <param name="firstLine"></param>
        /// <param name="stream"></param>
        public SnippetToolCellTag(SnippetTool tool, string firstLine, Stream stream)
        {
            mTool = tool;
            // Splitting on '(', ',' and ')' puts the two arguments at arr[1] and arr[2]. For
            // SetTagToCell("A150","A151") the range text is "\"A150\":\"A151\"", and the quotes
            // are passed to SolmetorCellRange as they are.
            string[] arr = firstLine.Split(new char[] { '(', ',', ')'});
            string line = String.Format("{0}:{1}", arr[1], arr[2]);

            mCellRange = new SolmetorCellRange(line);

            long binPos = stream.Position;
            // This is the same peek-and-rewind as for cell lines, so a line that is not binary is
            // left in the stream.
            char bin1 = (char)stream.ReadByte();
            char bin2 = (char)stream.ReadByte();

            // see if the binary data is attached
            stream.Position = binPos;
            if (bin1 == '-' && bin2 == '1')
            {
                string tst = SnippetTool.GetString(stream, string.Empty);
                string[] arr1 = tst.Split(' ');
                int byteCount = int.Parse(arr1[1]);
                byte[] tagBin = new byte[byteCount];
                stream.Read(tagBin, 0, tagBin.Length);
                char d = (char)stream.ReadByte();
                char e = (char)stream.ReadByte();
                // remove the 4 byte length prefix used in .job files
                byte[] newBin = new byte[tagBin.Length - 4];
                Array.Copy(tagBin, 4, newBin, 0, newBin.Length);

                mTag = new SolmetorCellTag(mCellRange, newBin);
            }
        }

        internal string EasyTag
        {
            get
            {
                string retVal = null;
                // Returns null when FromTag yields no easy tag.
                SolmetorEasyTag ezTag = SolmetorEasyTag.FromTag(mTag);
                if (ezTag != null)
                {
                    retVal = ezTag.Text;
                }

                return retVal;
            }
        }

        internal SolmetorTag Tag
        {
            get
            {
                return mTag;
            }
        }

        internal SolmetorCellRange CellRange
        {
            get
            {
                return mCellRange;
            }
        }

        internal void Write(Stream stream)
        {
            string line = string.Format("SetTagToCell({0},{1})", mCellRange.Location.ToString(false, false), mCellRange.LastLocation.ToString(false, false));
            SnippetTool.WriteString(stream, line);
            // With no binary block, only the SetTagToCell line is written.
            if (mTag != null)
            {
                SolmetorComment commentTag = SolmetorComment.FromTag(mTag);
                // Non-empty comment text is passed through the owning tool's Translate before the
                // tag bytes are taken.
                if (commentTag != null && commentTag.Text.Length > 0)
                {
                    commentTag.Text = mTool.Translate(commentTag.Text);
                }

                int len;
                // Convert the .bin file into a $$ representation
                byte[] data = mTag.GetBytes(out len);
                // GetBytes may return a buffer longer than len, so only len bytes are copied after
                // the prefix. The prefix is little-endian: len 300 (0x12C) gives 2C 01 00 00, and
                // the block count becomes 304.
                byte[] newData = new byte[len + 4];
                newData[0] = (byte)(len & 0x000000ff);
                newData[1] = (byte)((len & 0x0000ff00) >> 8);
                newData[2] = (byte)((len & 0x00ff0000) >> 16);
                newData[3] = (byte)((len & 0xff000000) >> 24);
                Array.Copy(data, 0, newData, 4, len);

                string binStr = string.Format("-1 {0} BIN {1:X} 0", newData.Length, SnippetTool.GetCrc(newData));
                SnippetTool.WriteString(stream, binStr);
                stream.Write(newData, 0, newData.Length);
                SnippetTool.WriteString(stream, string.Empty);
            }
        }
    }
}
