using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can hold a VerifyLink.
    /// </summary>
    [Guid("345A7524-FADE-4b94-A700-51D08A7237C1")]
    [Serializable]
    public sealed class SolmetorCellLink : SolmetorCell
    {
        private int mValue;
        private int mAccess;
        private string mText = "";
        private string mHostName = "";
        private string mDialogLabel = "";
        private string mCursorPosition = "";

        internal SolmetorCellLink()
        {
        }

        internal SolmetorCellLink(SolmetorCellLink cell)
            : base(cell)
        {
            mValue = cell.mValue;
            mAccess = cell.mAccess;
            mText = cell.mText;
            mHostName = cell.mHostName;
            mDialogLabel = cell.mDialogLabel;
            mCursorPosition = cell.mCursorPosition;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellLink(this);
        }

        /// <summary>
        /// Gets a value indicating whether the cell is in edit mode or view mode.
        /// </summary>
        public override bool IsEditCell
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            // A link is reported as Action, like dialogs and graphics, rather than by its stored
            // integer.
            get { return SolmetorCellDataType.Action; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// IPAddress of the remote unit.
        /// </summary>
        public string HostName
        {
            get { return mHostName; }
        }

        /// <summary>
        /// DialogLabel of the remote unit.
        /// </summary>
        public string DialogLabel
        {
            get { return mDialogLabel; }
        }

        /// <summary>
        /// Name of the cell to display.
        /// </summary>
        public string CursorPosition
        {
            get { return mCursorPosition; }
        }

        /// <summary>
        /// Returns the literal value of the cell as a string.
        /// </summary>
        /// <returns>A string believed to contain the literal text in the cell.</returns>
        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // Wire order is two integers, a skipped word, then four labels read one after another.
            // Each label must be consumed in this order.
            mValue = br.ReadInt32();
            mAccess = br.ReadInt32();
            // Skips four bytes so that the text starts at the correct position.
            br.ReadInt32();                 // Extraneous 4 bytes of data, text has additional buffer space
            mText = br.ReadLabel();
            mHostName = br.ReadLabel();
            mDialogLabel = br.ReadLabel();
            mCursorPosition = br.ReadLabel();
        }
    }
}
