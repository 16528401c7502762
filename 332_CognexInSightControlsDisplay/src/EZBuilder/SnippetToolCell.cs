/*
 * Reads one cell entry of a snippet from its text line plus an optional binary block, and writes
 * it back out. The constructor splits the first line into a cell location, a state token, an
 * optional brace-prefixed token and the expression. It then checks the stream for a following "-1"
 * block and keeps its raw bytes. Write rebuilds the same layout and translates the expression
 * through SolmetorSnippetLocalization, unless a tag from the owning tool's CellTags that covers
 * this cell is marked do-not-translate.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Represents a result in a .job file as created by insight explorer
    /// 
    /// E.g:
    /// 
    /// SetTagToCell("A150","A150");
    /// SetTag("1", None);
    /// SetTagToCell("A151","A151");
    /// SetTag("3", None);
    /// </summary>
    public class SnippetToolCell
    {
        private readonly SnippetTool mTool;
        private SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;
        private readonly string mCellStateStr = null;
        /// <summary>
        /// Stays null unless the third token starts with "{"; Write uses it to choose between the
        /// four-field and three-field line.
        /// </summary>
        private readonly string mHexStr = null;
        private string mExpression = null;
        /// <summary>
        /// Null when no "-1" block follows the cell line; Write emits a block only when this is
        /// set.
        /// </summary>
        private readonly byte[] mBinaryData = null;

        /// <summary>
        /// Represents a result in a .job file as created by insight explorer
        /// 
        /// E.g:
        /// 
        /// SetTagToCell("A150","A150");
        /// SetTag("1", None);
        /// 
        /// </summary>
        /// <param name="tool"></param>
        /// <param name="firstLine"></param>
        /// <param name="stream"></param>
        public SnippetToolCell(SnippetTool tool, string firstLine, Stream stream)
        {
            mTool = tool;
            // The expression can contain spaces, so only the leading tokens have fixed positions.
            // A line with fewer than two tokens throws here, and so does one with no token after
            // the state or brace token.
            string[] arr = firstLine.Split(' ');
            mCellLocation = new SolmetorCellLocation(arr[0]);
            mCellStateStr = arr[1];

            int next = 2;
            if (arr.Length > 2)
            {
                string subarr = arr[2] ?? "";
                if (subarr.StartsWith("{"))
                {
                    mHexStr = arr[2];
                    next = 3;
                }
            }
            // Rejoining with single spaces restores the original text, because empty tokens from
            // repeated spaces come back too. For example, "A150 1 {3A} Sum(A1, A2)" gives location
            // A150, state "1", brace token "{3A}" and expression "Sum(A1, A2)".
            string expr = arr[next];

            for (int i = next + 1; i < arr.Length; ++i)
            {
                expr = string.Format("{0} {1}", expr, arr[i]);
            }
            mExpression = expr;

            // it's possible that it has binary image data attached as well.
            long binPos = stream.Position;
            char bin1 = (char)stream.ReadByte();
            char bin2 = (char)stream.ReadByte();

            // see if the binary data is attached
            stream.Position = binPos;
            if (bin1 == '-' && bin2 == '1')
            {
                // The header reads "-1 <count> BIN <crc> 0"; only the count in arr1[1] is used,
                // and the CRC is not checked here.
                string tst = SnippetTool.GetString(stream, string.Empty);
                string[] arr1 = tst.Split(' ');
                int byteCount = int.Parse(arr1[1]);
                mBinaryData = new byte[byteCount];
                stream.Read(mBinaryData, 0, mBinaryData.Length);
                // These two bytes after the data are discarded; Write emits an empty string at the
                // same point.
                char d = (char)stream.ReadByte();
                char e = (char)stream.ReadByte();
            }
        }

        internal SolmetorCellLocation Location
        {
            get
            {
                return mCellLocation;
            }
        }

        internal string Expression
        {
            get
            {
                return mExpression;
            }
            set
            {
                mExpression = value;
            }
        }

        internal string CellStateStr
        {
            get
            {
                return mCellStateStr;
            }
        }

        private string TranslateExpression(string expression, SolmetorInSight insight)
        {
            return SolmetorSnippetLocalization.TranslateExpression(expression, insight, mTool.ResourceManager);
        }

        /// <summary>
        /// Localizes tag expressions for this operation and all of its embedded Snippets.
        /// </summary>
        /// <param name="expression"> expression to localize</param>
        /// <param name="tool"> Snippet containing this cell</param>
        /// <param name="insight"> The sensor for which expressions are being localized</param>
        public static string TranslateExpression(string expression, SnippetTool tool, SolmetorInSight insight)
        {
            return SolmetorSnippetLocalization.TranslateExpression(expression, insight, tool.ResourceManager);
        }

        private bool IsDoNotTranslate()
        {
            // Each tool tag is paired with every cell in its range, and only pairs at this cell's
            // location are kept. The result is true if any matching easy tag is do-not-translate;
            // with no matching tags it is false, so the expression is translated.
            return mTool.CellTags.Select(tag => new {tag, ezTag = SolmetorEasyTag.FromTag(tag.Tag)})
                                    .SelectMany(a => a.tag.CellRange.Select(loc => new { a, loc }))
                                    .Where(a => a.loc == Location)
                                    .Select(a => a.a.ezTag)
                                    .Any(t => SolmetorSnippetLocalization.IsDoNotTranslate(t));
        }

        internal void Write(Stream stream, SolmetorInSight insight)
        {
            string expr = mExpression;
            if (!IsDoNotTranslate())
                expr = TranslateExpression(mExpression, insight);
            string line;
            if (mHexStr != null)
                line = string.Format("{0} {1} {2} {3}", mCellLocation.ToString(false, false), mCellStateStr, mHexStr, expr);
            else
                line = string.Format("{0} {1} {2}", mCellLocation.ToString(false, false), mCellStateStr, expr);
            SnippetTool.WriteString(stream, line);

            if (mBinaryData != null)
            {
                // The CRC is recomputed from the stored bytes and formatted as uppercase hex, so
                // edits to the data keep the header consistent.
                string binStr = string.Format("-1 {0} BIN {1:X} 0", mBinaryData.Length, SnippetTool.GetCrc(mBinaryData));
                SnippetTool.WriteString(stream, binStr);
                stream.Write(mBinaryData, 0, mBinaryData.Length);
                SnippetTool.WriteString(stream, string.Empty);
            }
        }
    }
}
