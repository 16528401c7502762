using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Provides information about an output cell containing a multi-status indicator.
	/// </summary>
	[Serializable, GuidAttribute("1710EA30-6DA2-46cb-B2BA-0852598487EB")]
	public sealed class SolmetorCellMultiStatus : SolmetorCell
	{
		private int mValue;
		private int mStartBit;
		private int mNumBits;
		private bool mReverseOrder;
		private int mColor0;
		private int mColor1;

		internal SolmetorCellMultiStatus()
		{
		}

		internal SolmetorCellMultiStatus(SolmetorCellMultiStatus cell) : base(cell)
		{
			mValue = cell.mValue;
			mStartBit = cell.mStartBit;
			mNumBits = cell.mNumBits;
			mReverseOrder = cell.mReverseOrder;
			mColor0 = cell.mColor0;
			mColor1 = cell.mColor1;
		}

        internal SolmetorCellMultiStatus(SolmetorCellLocation cell, int val)
            : base(cell)
        {
			this.mValue = val;
		}

		internal override object InternalClone()
		{
			return new SolmetorCellMultiStatus(this);
		}

		/// <summary>
		/// The integer value representing the set of bits to interpret.
		/// </summary>
		public int Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// The least significant bit to include in the multi-status.
		/// </summary>
		public int StartBit
		{
			get { return mStartBit; }
		}

		/// <summary>
		/// The number of consecutive bits to interpret.
		/// </summary>
		public int NumBits
		{
			get { return mNumBits; }
		}

		/// <summary>
		/// True indicates the order of the bits should be from the least 
		/// significant bit to the most significant bit. Otherwise, from
		/// the most significant bit to the least significant bit.
		/// </summary>
		public bool ReverseOrder
		{
			get { return mReverseOrder; }
		}

		/// <summary>
		/// Returns the foreground color to draw for a zero bit.
		/// </summary>
		[ComVisible(false)]
		public Color Color0
		{
			get { return SolmetorColorHelper.InSightToARGB(mColor0); }
		}

		/// <summary>
		/// Returns the foreground color to draw for a one bit.
		/// </summary>
		[ComVisible(false)]
		public Color Color1
		{
			get { return SolmetorColorHelper.InSightToARGB(mColor1); }
		}

		/// <summary>
		/// Returns the string representation of the multi-status in this cell.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(16);
			// StartBit is read from a byte, so 32 or more wraps the shift in C#. Bits above 31 are
			// not detected.
			int single = 1 << mStartBit;
			if (mReverseOrder)
			{
				// Appends from StartBit upward; for example, value 0b110 with start 1 and 2 bits
				// gives "11".
				for (int i = 0; i < mNumBits; i++)
				{
					if ((mValue & single) != 0)
					{
						sb.Append("1");
					}
					else
					{
						sb.Append("0");
					}
					single <<= 1;
				}
			}
			else
			{
				// Inserting at the front puts the highest bit first; for example, value 0b010 with
				// start 0 and 3 bits gives "010".
				for (int i = 0; i < mNumBits; i++)
				{
					if ((mValue & single) != 0)
					{
						sb.Insert(0, "1");
					}
					else
					{
						sb.Insert(0, "0");
					}
					single <<= 1;
				}
			}
			return "MultiStatus: " + sb.ToString();
		}

        protected override void Read(IspReader br)
        {
            // The layout is an Int32 value, bytes for the start bit and bit count, an Int16 order
            // flag, then two Int16 colours.
            mValue = br.ReadInt32();
			mStartBit = br.ReadByte();
			mNumBits = br.ReadByte();
			// Any nonzero order flag means reverse order.
			if (br.ReadInt16() == 0)
			{
				mReverseOrder = false;
			}
			else
			{
				mReverseOrder = true;
			}
			mColor0 = br.ReadInt16();
			mColor1 = br.ReadInt16();
		}

        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Integer; }
        }
    }
}
