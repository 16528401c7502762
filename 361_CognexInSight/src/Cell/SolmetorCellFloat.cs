using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a float, presented in a read-only format.
    /// </summary>
    [Guid("16E95F70-38D7-4935-9EBD-76F050E2E6F3")]
    [Serializable]
    public sealed class SolmetorCellFloat : SolmetorCell, ISolmetorCellText
    {
        private float mValue;

        internal SolmetorCellFloat()
        {
        }

        internal SolmetorCellFloat(SolmetorCellFloat cell)
            : base(cell)
        {
            mValue = cell.mValue;
        }

        internal SolmetorCellFloat(SolmetorCellLocation cell, float val)
            : base(cell)
        {
            mValue = val;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellFloat(this);
        }

        /// <summary>
        /// Gets the floating point value from the cell.
        /// </summary>
        public float Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            // The value is widened to double for the shared formatter, so the display can show
            // float rounding, for example 0.1f as 0.100000001.
            get { return SolmetorCellNumberFormatter.CurrentCulture.Format((double)mValue); }
        }

        /// <summary>
        /// Returns the floating value in a string format.
        /// </summary>
        /// <returns>A string believed to contain the floating value.</returns>
        public override string ToString()
        {
            return Convert.ToString(mValue, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // The payload is a single 4-byte float and nothing more.
            mValue = br.ReadSingle();
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.FloatingPoint; }
        }
    }
}
