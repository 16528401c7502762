using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Encapsulates a block of maximum size 10x10 pixels that allow you to perform standard convolutional image processing on the whole image.
	/// </summary>
	[Guid("4036C970-3402-4584-83A2-1A8B8ED26CF1")]
	public class SolmetorKernel
	{
		private short mFlags;
		private readonly SolmetorCellLocation mCellLocation;
		private readonly byte mCellType;
		private byte mNumRows;
		private byte mNumCols;
		private readonly byte mVerticalOffset;
		private readonly byte mHorizontalOffset;
		private int mDivider;
		private readonly short mPixelOffset;
		private short mAbsToggle;
		private readonly int[] mValues;

		internal SolmetorKernel(IspReader br)
		{
			mFlags = br.ReadInt16();
			mCellLocation = br.ReadLocation();
			mCellType = br.ReadByte();
			// Three bytes that are read and not kept.
			br.ReadByte();
			br.ReadByte();
			br.ReadByte();
			// Sizes go through the setters, so values above 10 are limited to 10.
			NumberOfRows = br.ReadByte();
			NumberOfColumns = br.ReadByte();
			mVerticalOffset = br.ReadByte();
			mHorizontalOffset = br.ReadByte();
			mDivider = br.ReadInt32();
			mPixelOffset = br.ReadInt16();
			mAbsToggle = br.ReadInt16();
			// Always 100 values in 10x10 layout, whatever the stated size; the used area is
			// centered in it.
			mValues = new int[10 * 10];
			for (int i = 0; i < mValues.Length; i++)
			{
				mValues[i] = br.ReadInt32();
			}
		}

		internal SolmetorCellLocation CellLocation
		{
			get { return mCellLocation; }
		}

		internal byte CellType
		{
			get { return mCellType; }
		}

		internal byte HorizontalOffset
		{
			get { return mHorizontalOffset; }
		}

		internal byte VerticalOffset
		{
			get { return mVerticalOffset; }
		}

		internal int Divider
		{
			get { return mDivider; }
		}

		internal short PixelOffset
		{
			get { return mPixelOffset; }
		}

		internal short AbsToggle
		{
			get { return mAbsToggle; }
		}

		/// <summary>
		/// The vertical size of the filter, at most 10.
		/// </summary>
		public byte NumberOfRows
		{
			get
			{
				return mNumRows;
			}
			set
			{
				mNumRows = Math.Min(
					(byte)10,
					value);
			}
		}

		/// <summary>
		/// The horizontal size of the filter, at most 10.
		/// </summary>
		public byte NumberOfColumns
		{
			get
			{
				return mNumCols;
			}
			set
			{
				mNumCols = Math.Min(
					(byte)10,
					value);
			}
		}

		/// <summary>
		/// The 10x10 filter values, stored row by row.
		/// </summary>
		public int[] Coefficients
		{
			get
			{
				return mValues;
			}
		}

		/// <summary>
		/// Recalculates the divider and the absolute toggle from the coefficients in the centered area of the kernel.
		/// Negative values add up to the negative sum, positive values to the positive sum;
		/// the divider is the larger of the two, and the absolute toggle is set when there are negative values.
		/// </summary>
		public void Update()
		{
			int absSum = 0;
			int posSum = 0;
			// Centers the used area on index 5: 3 rows start at 5 - 2 = 3 and end at 5; 4 rows
			// start at 3 and end at 6.
			int start_row = 5 - ((NumberOfRows / 2) + (NumberOfRows % 2));
			int start_col = 5 - ((NumberOfColumns / 2) + (NumberOfColumns % 2));
			int end_row = start_row + NumberOfRows - 1;
			int end_col = start_col + NumberOfColumns - 1;

			for (int row = start_row; row <= end_row; row++)
			{
				for (int col = start_col; col <= end_col; col++)
				{
					// Rows are 10 values apart because the table is always 10 wide.
					int val = mValues[row * 10 + col];
					if (val < 0)
					{
						absSum += val;
					}
					else
					{
						posSum += val;
					}
				}
			}
			// make the negative sum positive
			absSum = -absSum;
			if (absSum > 0)
			{
				mAbsToggle = 1;
			}
			else
			{
				mAbsToggle = 0;
			}

			// A kernel of all zeros gives a divider of 0.
			mDivider = System.Math.Max(absSum, posSum);
		}
	}
}
