using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a settable int.
    /// </summary>
    [Guid("045238BA-7D52-4b0c-8263-8D1936B475AD")]
    [Serializable]
    public sealed class SolmetorCellEditInt : SolmetorCell, ISolmetorCellEditNumber<int>
    {
        private int mMinValue;
        private int mMaxValue;
        private int mValue;

        internal SolmetorCellEditInt()
        {
        }

        internal SolmetorCellEditInt(SolmetorCellEditInt cell)
            : base(cell)
        {
            mMinValue = cell.mMinValue;
            mMaxValue = cell.mMaxValue;
            mValue = cell.mValue;
        }

        internal SolmetorCellEditInt(SolmetorCellLocation cell, int val)
            : base(cell)
        {
            mValue = val;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditInt(this);
        }

        /// <summary>
        /// Gets the int value from the cell.
        /// </summary>
        public int Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Gets the minimum int value which this cell can hold.
        /// </summary>
        public int MinValue
        {
            get { return mMinValue; }
        }

        /// <summary>
        /// Gets the maximum int value which this cell can hold.
        /// </summary>
        public int MaxValue
        {
            get { return mMaxValue; }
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
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            // Text uses the shared number formatter, while ToString uses plain culture conversion.
            get { return SolmetorCellNumberFormatter.CurrentCulture.Format(mValue); }
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // Wire order is minimum, maximum, then value, all 32-bit. The bounds are stored but
            // not enforced here.
            mMinValue = br.ReadInt32();
            mMaxValue = br.ReadInt32();
            mValue = br.ReadInt32();
        }

        /// <summary>
        /// Short messages fall back to the current value, so an authorization can still be built
        /// from an older packet.
        /// </summary>
        internal override SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
        {
            // Default to existing value in case nothing is provided in remainder of message.
            int value = mValue;

            // Old data formats may not have the value populated.
            int available = (int)(br.BaseStream.Length - br.BaseStream.Position);
            // Four bytes must remain before the 4-byte value is read.
            if (available >= 4)
            {
                value = br.ReadInt32();
            }

            // Add the value to the list of values to authorize.
            return new SolmetorAuthorizedValue(this.Location, value);
        }

        /// <summary>
        /// Gets a value indicating whether the cell is in edit mode or view mode.
        /// </summary>
        public override bool IsEditCell
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the cell's value may be externally authorized.
        /// </summary>
        public override bool SupportsAuthorization
        {
            get { return true; }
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
