using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// A cell which can contain a settable float.
    /// </summary>
    [Guid("E9C7961C-4DF1-4376-BB19-91F1B513A443")]
    [Serializable]
    public sealed class SolmetorCellEditFloat : SolmetorCell, ISolmetorCellEditNumber<float>
    {
        private float mMinValue;
        private float mMaxValue;
        private float mValue;

        internal SolmetorCellEditFloat()
        {
        }

        internal SolmetorCellEditFloat(SolmetorCellEditFloat cell)
            : base(cell)
        {
            mMinValue = cell.mMinValue;
            mMaxValue = cell.mMaxValue;
            mValue = cell.mValue;
        }

        internal SolmetorCellEditFloat(SolmetorCellLocation cell, float val)
            : base(cell)
        {
            mValue = val;
        }

        /// <summary>
        /// Copies this <see cref="SolmetorCell"/> and returns the new copy as a <see cref="Object"/>.
        /// </summary>
        internal override object InternalClone()
        {
            return new SolmetorCellEditFloat(this);
        }

        /// <summary>
        /// Gets the floating point value from the cell.
        /// </summary>
        public float Value
        {
            get { return mValue; }
        }

        // The following values can be used to control the precision with which
        // floating point values are sent between the host and the device.
        private const float m_Precision = 1000000.0f;

        /// <summary>
        /// Gets the minimum floating point value which this cell can hold.
        /// </summary>
        public float MinValue
        {
            get { return mMinValue; }
        }

        /// <summary>
        /// Gets the maximum floating point value which this cell can hold.
        /// </summary>
        public float MaxValue
        {
            get { return mMaxValue; }
        }

        /// <summary>
        /// Gets the text to display for this spreadsheet cell.
        /// </summary>
        public override string Text
        {
            // Display text goes through the shared number formatter, widened to double. ToString
            // uses plain culture conversion instead, so the two can differ.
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
            // Wire order is minimum, maximum, then value, all single precision. The value is not
            // clamped to the range here.
            mMinValue = br.ReadSingle();
            mMaxValue = br.ReadSingle();
            mValue = br.ReadSingle();
        }

        /// <summary>
        /// The value is optional at the end of the message. If fewer than 4 bytes remain, the
        /// cell's current value is authorized instead.
        /// </summary>
        internal override SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
        {
            // Default to existing value in case nothing is provided in remainder of message.
            float value = mValue;

            // Old data formats may not have the value populated.
            int available = (int)(br.BaseStream.Length - br.BaseStream.Position);
            // The check requires the 4 bytes that the value itself takes.
            if (available >= sizeof(float))
            {
                value = br.ReadSingle();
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
            // Authorization is always allowed for float cells, unlike string cells, which refuse
            // it for passwords.
            get { return true; }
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
