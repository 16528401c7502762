/*
 * Reads a kernel record from an ISP reader: header fields, offsets, a divider, a pixel offset, an
 * abs toggle and a fixed 10 by 10 grid of integer coefficients. Row and column counts are capped
 * at 10. Coefficients returns the array itself, so callers edit values in place and then call
 * Update, which recomputes the divider and abs toggle from the centered block that the counts
 * select.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Sensor;
using System.Security.Permissions;
using System.Security;

namespace Cognex.InSight.Internal
{
	[GuidAttribute("4036C970-3402-4584-83A2-1A8B8ED26CF1")]
	public class SolmetorKernel
	{
		const int KernelDimension = 10;
		const int MaximumKernelCells = 100;

		short mFlags;
		readonly SolmetorCellLocation mCellLocation;
		readonly byte mCellType;
		byte mNumRows;
		byte mNumCols;
		byte mVerticalOffset;
		byte mHorizontalOffset;
		int mDivider;
		short mPixelOffset;
		short mAbsToggle;
		readonly int[] mValues;

		internal SolmetorKernel(IspReader br)
		{
			this.mFlags = br.ReadInt16();
			this.mCellLocation = br.ReadLocation();
			this.mCellType = br.ReadByte();
			br.ReadByte(); //reserved
			br.ReadByte(); //reserved
			br.ReadByte(); //reserved
			// Going through the setters caps device values, so a row count of 12 is stored as 10.
			this.NumberOfRows = br.ReadByte();
			this.NumberOfColumns = br.ReadByte();
			this.mVerticalOffset = br.ReadByte();
			this.mHorizontalOffset = br.ReadByte();
			this.mDivider = br.ReadInt32();
			this.mPixelOffset = br.ReadInt16();
			this.mAbsToggle = br.ReadInt16();
			// All 100 values are read, whatever the row and column counts.
			this.mValues = new Int32[MaximumKernelCells];
			for (int i = 0; i < this.mValues.Length; i++)
			{
				this.mValues[i] = br.ReadInt32();
			}
		}

		internal SolmetorCellLocation CellLocation
		{
			get { return this.mCellLocation; }
		}

		internal byte CellType
		{
			get { return this.mCellType; }
		}

		internal byte HorizontalOffset
		{
			get { return this.mHorizontalOffset; }
		}

		internal byte VerticalOffset
		{
			get { return this.mVerticalOffset; }
		}

		internal int Divider
		{
			get { return this.mDivider; }
		}

		internal short PixelOffset
		{
			get { return this.mPixelOffset; }
		}

		internal short AbsToggle
		{
			get { return this.mAbsToggle; }
		}

		public byte NumberOfRows
		{
			get { return this.mNumRows; }

			set
			{
				this.mNumRows = (byte)Math.Min(KernelDimension, (int)value);
			}
		}

		public byte NumberOfColumns
		{
			get { return this.mNumCols; }
			set { this.mNumCols = Math.Min((byte)KernelDimension, value); }
		}

		public int[] Coefficients
		{
			get { return this.mValues; }
		}

		public void Update()
		{
			int neg = 0;
			int pos = 0;
			// M and N are the first row and column of a block centered in the grid. For 3 rows, M
			// is 5 - 1 - 1 = 3 and rows 3 to 5 are used; for 4 rows, M is 3 and rows 3 to 6 are
			// used.
			int M = 5 - (this.NumberOfRows / 2) - (this.NumberOfRows % 2);
			int N = 5 - (this.NumberOfColumns / 2) - (this.NumberOfColumns % 2);
			int imax = M + this.NumberOfRows - 1;
			int jmax = N + this.NumberOfColumns - 1;

			for (int i = M; i <= imax; i++)
			{
				for (int j = N; j <= jmax; j++)
				{
					int value = this.mValues[i * KernelDimension + j];
					if (value < 0)
					{
						neg += value;
					}
					else
					{
						pos += value;
					}
				}

			}
			neg = -neg;

			if (neg > 0)
			{
				this.mAbsToggle = 1;
			}
			else
			{
				this.mAbsToggle = 0;
			}

			// Example: active values -1, -2, -1, 0, 0, 0, 1, 2, 1 give neg 4 and pos 4, so the
			// divider is 4 and the toggle 1; zero rows or columns give a divider of 0.
			this.mDivider = Math.Max(neg, pos);
		}
	}
}
