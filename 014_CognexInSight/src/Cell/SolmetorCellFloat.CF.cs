using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;


namespace Cognex.InSight.Cell
{
    /// <summary>
    /// Represents a spreadsheet cell having a floating point data type.
    /// </summary>
    [Serializable()]
    [Guid("16E95F70-38D7-4935-9EBD-76F050E2E6F3")]
    public sealed class SolmetorCellFloat : SolmetorCell
    {
        internal SolmetorCellFloat() : base()
        {
        }

        internal SolmetorCellFloat(SolmetorCellFloat cell) : base(cell)
        {
          mValue = cell.mValue;
        }

        internal SolmetorCellFloat(SolmetorCellLocation cell, float val) : base(cell)
        {
            mValue = val;
        }

        internal override object InternalClone()
        {
            return new SolmetorCellFloat(this);
        }

        public float Value
        {
            get { return mValue; }
        }

        /// <summary>
        /// Returns the text representation of the value of the cell.
        /// </summary>
        public override string Text
        {
            // Text always shows three decimals in the current culture; for example, 2.5 displays
            // as "2.500" in en-US. ToString uses the default float formatting instead.
            get { return String.Format(CultureInfo.CurrentCulture, Strings.NL("{0:F3}"), mValue); }
        }

        /// <summary>
        /// Returns a string representation of the value of the cell.
        /// </summary>
        /// <returns>A string representing the value of the cell.</returns>
        public override string ToString()
        {
            return Convert.ToString(mValue, CultureInfo.CurrentCulture);
        }

        protected override void Read(IspReader br)
        {
          // The float is read without any base header.
          mValue = (float)br.ReadSingle();
        }

        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.FloatingPoint; }
        }

        private float mValue;
    }
}
