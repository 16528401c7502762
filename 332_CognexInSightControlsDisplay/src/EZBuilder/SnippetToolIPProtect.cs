using System.IO;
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
    public class SnippetToolIPProtect
    {
        private SnippetTool mTool;
        private readonly string mFirstLine;
        private readonly SolmetorCellRange mCellRange = SolmetorCellRange.Invalid;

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
        public SnippetToolIPProtect(SnippetTool tool, string firstLine, Stream stream)
        {
            mTool = tool;
            mFirstLine = firstLine;
            // Only the range is parsed here, for lookups; the line itself is kept so it can be
            // written back exactly as read.
            string[] arr = firstLine.Split(new char[] { '(', ',', ')'});
            string line = String.Format("{0}:{1}", arr[1], arr[2]);

            mCellRange = new SolmetorCellRange(line);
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
            // The original text is written unchanged; nothing in it is translated or rebuilt from
            // the range.
            SnippetTool.WriteString(stream, mFirstLine);
        }
    }
}
