using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which will cause a dialog range to display when selected.
    /// </summary>
    [Guid("42ED89DA-2DF7-4d1b-9D1C-10CB9E6E2DC1")]
    [Serializable]
    public sealed class SolmetorCellDialog : SolmetorCell
    {
        private string mText = "";
        /// <summary>
        /// The default is an invalid range, which stays in place when the device omits the range
        /// data.
        /// </summary>
        private SolmetorCellRange mDialogRange = new SolmetorCellRange(SolmetorCellLocation.Invalid);

        internal SolmetorCellDialog()
        {
        }

        internal SolmetorCellDialog(SolmetorCellDialog cell)
            : base(cell)
        {
            mText = cell.mText;
            mDialogRange = cell.mDialogRange;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellDialog(this);
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the text contained within this spreadsheet cell as a
        /// string.
        /// </summary>
        /// <returns>The text contained within this spreadsheet cell.</returns>
        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// Gets the dialog range associated with this cell.
        /// </summary>
        /// <remarks>
        /// This data is optional, and may not be present in all communications
        /// with the device.  The SolmetorCellRange's Invalid field will be used otherwise.
        /// </remarks>
        public SolmetorCellRange DialogRange
        {
            get { return mDialogRange; }
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The leading word is skipped. The text starts after it, and ReadPadding then realigns
            // before the optional tail.
            br.ReadInt32();     // unused field
            mText = br.ReadLabel();
            br.ReadPadding();   // extra bytes in the AcqFifo are undefined

            // old devices did not send the dialog range information.
            int available = (int)(br.BaseStream.Length - br.BaseStream.Position);
            if (available >= 12)
            {
                int dialogRangePacket = br.ReadInt32();
                // Only a block whose length word is exactly 12 is parsed; any other value leaves
                // the range invalid.
                if (dialogRangePacket == 12)
                {
                    int gridRow = br.ReadInt16();
                    int gridColumn = br.ReadInt16();
                    int gridSheet, column;
                    // The wire column packs a sheet and a column. Only the column part is used,
                    // and the sheet is taken from this cell's own location.
                    SolmetorCellLocation.SplitSheetColumn(gridColumn, out gridSheet, out column);

                    int rows = br.ReadInt16();
                    int columns = br.ReadInt16();

                    mDialogRange = new SolmetorCellRange(Location.Sheet, gridRow, column, rows, columns);
                }
            }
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
            get { return SolmetorCellDataType.Action; }
        }

    }
}
