using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Provides information about an output cell containing an integer.
	/// </summary>
	[Serializable, GuidAttribute("0E66844A-8268-42f3-B8D3-48EC428CFACA")]
	public sealed class SolmetorCellInt : SolmetorCell
	{
		private int mValue;

		internal SolmetorCellInt()
		{
		}

		internal SolmetorCellInt(SolmetorCellInt cell) : base(cell)
		{
			mValue = cell.mValue;
		}

		internal SolmetorCellInt(SolmetorCellLocation cell, int val) : base(cell)
		{
			this.mValue = val;
		}

		internal override object InternalClone()
		{
			return new SolmetorCellInt(this);
		}

		/// <summary>
		/// The integer value of the cell.
		/// </summary>
		public int Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// Returns a string representation of the integer value in the cell.
		/// </summary>
		public override string Text
		{
			// Formats with the current culture, so text can differ from ToString, which uses
			// Convert.ToString.
			get { return string.Format(CultureInfo.CurrentCulture, "{0:D}", mValue); }
		}

		/// <summary>
		/// Returns a string representation of the integer value in the cell.
		/// </summary>
		public override string ToString()
		{
			return Convert.ToString(mValue);
		}

        protected override void Read(IspReader br)
        {
            // The cell payload is one Int32.
            mValue = br.ReadInt32();
        }

        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Integer; }
        }
    }
}
