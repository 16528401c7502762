using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a line graphic.
    /// </summary>
    [Guid("907DA2B2-DCD9-42ba-9434-1FE17BD21CEC")]
    [Serializable]
    public sealed class SolmetorCellEditLine : SolmetorCellEditGraphic
    {
        private SolmetorImageLocation mStartPoint = new SolmetorImageLocation(0.0, 0.0);
        private SolmetorImageLocation mEndPoint = new SolmetorImageLocation(0.0, 0.0);
        private string mText = "";

        internal SolmetorCellEditLine()
        {
        }

        internal SolmetorCellEditLine(SolmetorCellEditLine cell)
            : base(cell)
        {
            mStartPoint = cell.mStartPoint;
            mEndPoint = cell.mEndPoint;
            mText = cell.mText;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditLine(this);
        }

        /// <summary>
        /// Gets the start location of the line in image coordinates.
        /// </summary>
        public SolmetorImageLocation StartPoint
        {
            get { return mStartPoint; }
        }

        /// <summary>
        /// Gets the end location of the line in image coordinates.
        /// </summary>
        public SolmetorImageLocation EndPoint
        {
            get { return mEndPoint; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            get { return mText; }
        }

        /// <summary>
        /// Returns the row1, column1, row2, and column2 of the line which represents this cell.
        /// </summary>
        /// <returns>A string containing a serialized representation of the line geometry.</returns>
        public override string ToString()
        {
            return "EditLine(" + mStartPoint.Row + "," + mStartPoint.Column + "," + mEndPoint.Row + "," + mEndPoint.Column + ")";
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The edit flags are read first, then four floats: start row and column, then end row
            // and column.
            base.Read(br);
            mStartPoint.Row = br.ReadSingle();
            mStartPoint.Column = br.ReadSingle();
            mEndPoint.Row = br.ReadSingle();
            mEndPoint.Column = br.ReadSingle();
            // A length of zero or less means no label follows, and the previous text is kept.
            int textLength = br.ReadInt32();
            if (textLength > 0)
            {
                mText = br.ReadLabel();
            }
        }
    }
}
