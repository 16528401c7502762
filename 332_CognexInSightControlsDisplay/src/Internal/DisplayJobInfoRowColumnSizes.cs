using Cognex.InSight;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Holds the row heights and column widths per sheet defined by the designer.
	/// </summary>
	internal sealed class DisplayJobInfoRowColumnSizes : DynamicValueComputed
	{
      private readonly DisplayActiveRange mActiveRange;
	  private readonly DisplayJobInfo mJobInfo;
		
		private int[] mRowHeights;
		private int[] mColumnWidths;
		private bool mRowColumnSizesConstrained;

		/// <summary>
		/// Initializes a new instance of the DisplayJobInfoRowColumnSizes class.
		/// </summary>
		public DisplayJobInfoRowColumnSizes(DisplayActiveRange activeRange, DisplayJobInfo jobInfo)
			: base(activeRange, jobInfo)
		{
			mActiveRange = activeRange;
			mJobInfo = jobInfo;
		}

		/// <summary>
		/// Holds the row heights for the current sheet.
		/// </summary>
		public int[] RowHeights
		{
			get { Validate(); return mRowHeights; }
		}

		/// <summary>
		/// Holds the column widths for the current sheet.
		/// </summary>
		public int[] ColumnWidths
		{
			get { Validate(); return mColumnWidths; }
		}

		/// <summary>
		/// True if row heights and column widths are constrained.
		/// </summary>
		public bool RowColumnSizesConstrained
		{
			get { Validate(); return mRowColumnSizesConstrained; } 
		}

		/// <summary>
		/// Updates the value of this variable.
		/// </summary>
		protected override void Update()
		{
			if (mJobInfo.Value != null)
			{
				mRowColumnSizesConstrained = mJobInfo.Value.RowColumnSizesConstrained;
			}
			else
			{
				mRowColumnSizesConstrained = false;
			}

			int[] rowHeights, columnWidths;
			if (mJobInfo.Value != null)
			{
				rowHeights = mJobInfo.Value.GetRowHeights(mActiveRange.Value);
				columnWidths = mJobInfo.Value.GetColumnWidths(mActiveRange.Value);
			}
			else
			{
                // With no job, the sizes are arrays of zeros matching the active range's
                // dimensions.
                rowHeights = new int[mActiveRange.Value.Rows];
                columnWidths = new int[mActiveRange.Value.Columns];
			}
			// Both arrays are swapped together when either one differs, so heights and widths
			// always describe the same range.
			if (!ArrayComparer.ArraysAreEqual(mRowHeights, rowHeights)
				|| !ArrayComparer.ArraysAreEqual(mColumnWidths, columnWidths))
			{
				mRowHeights = rowHeights;
				mColumnWidths = columnWidths;
				OnChanged();
			}
		}
	}
}
