using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain an int, in a read-only format.
    /// </summary>
    [Guid("0E66844A-8268-42f3-B8D3-48EC428CFACA")]
    [Serializable]
    public sealed class SolmetorCellInt : SolmetorCell, ISolmetorCellText
    {
        private int mValue;

        internal SolmetorCellInt()
        {
        }

        internal SolmetorCellInt(SolmetorCellInt cell)
            : base(cell)
        {
            mValue = cell.mValue;
        }

        internal SolmetorCellInt(SolmetorCellLocation cell, int val)
            : base(cell)
        {
            mValue = val;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellInt(this);
        }

        /// <summary>
        /// Gets the int value from the cell.
        /// </summary>
        public int Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            // Display goes through the shared formatter, while ToString uses plain culture
            // conversion, so their output may differ.
            get { return SolmetorCellNumberFormatter.CurrentCulture.Format(mValue); }
        }

        /// <summary>
        /// Returns the int value in a string format.
        /// </summary>
        /// <returns>A string believed to contain the int value.</returns>
        public override string ToString()
        {
            return Convert.ToString(mValue, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The payload is a single 32-bit integer.
            mValue = br.ReadInt32();
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Integer; }
        }

    }
}
