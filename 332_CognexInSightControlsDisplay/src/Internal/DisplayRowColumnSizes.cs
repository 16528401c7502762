using System;


namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Contains row heights and column widths adjusted for headers.
    /// </summary>
    internal sealed class DisplayRowColumnSizes : DynamicValueComputed
	{
		/// <summary>
		/// SetRowHeights and SetColumnWidths clamp values to these limits. Values taken from the
		/// job in Update are not clamped.
		/// </summary>
		public const int MaxColumnWidth = 2000;    // largest width allowed in units
		public const int MaxRowHeight = 2000;      // largest height allowed in units

		/// <summary>
		/// Instantiates a new DisplayRowColumnSizes which provides row heights and column widths adjusted for headers.
		/// </summary>
		/// <param name="jobInfoRowColumnSizes">The row and column sizes provided by the job file, not adjusted for headers.</param>
        /// <param name="activeRange">The range of cells that are visible in the sheet.</param>
		public DisplayRowColumnSizes(DisplayJobInfoRowColumnSizes jobInfoRowColumnSizes, DisplayActiveRange activeRange)
            : base(jobInfoRowColumnSizes, activeRange)
		{
			mJobInfoRowColumnSizes = jobInfoRowColumnSizes;
            mActiveRange = activeRange;
		}

		/// <summary>
		/// The unscaled heights of the displayed rows in pixels.
		/// </summary>
		public int[] RowHeights
		{
			get
			{
				Validate();
				return mRowHeights;
			}
		}

		/// <summary>
		/// The unscaled widths of the displayed columns in pixels.
		/// </summary>
        public int[] ColumnWidths
		{
			get
			{
				Validate();
				return mColumnWidths;
			}
		}

		public bool RowColumnSizesConstrained
		{
			get
			{
				Validate();
				return mJobInfoRowColumnSizes.RowColumnSizesConstrained;
			}
		}

        /// <summary>
        /// Sets the heights of the specified range of rows.
        /// Note: Values are limited to DisplayRowColumnSizes.MaxRowHeight.
        /// </summary>
        /// <param name="rowNumber">The row number of the first row in the range to set.</param>
        /// <param name="unscaledHeights">The height of the row in pixels when Zoom is 1.</param>
        public void SetRowHeights(int rowNumber, params int[] unscaledHeights)
        {
            Validate();

			// The caller's array is clamped in place, so the caller sees the capped values after
			// the call.
			for (int i = 0; i < unscaledHeights.Length; i++)
				unscaledHeights[i] = Math.Min(unscaledHeights[i], MaxRowHeight);

            // record provided values
            Array.Copy(unscaledHeights,
                0,
                mRowHeights,
                rowNumber - mActiveRange.Value.Row,
                unscaledHeights.Length);

            // trigger refresh
            OnChanged();
        }

        /// <summary>
        /// Sets the widths of the specified range of columns.
        /// Note: Values are limited to DisplayRowColumnSizes.MaxColumnWidth.
        /// </summary>
        /// <param name="columnNumber">The column number of the first column in the range to set.</param>
        /// <param name="unscaledWidths">The width of the column in pixels when Zoom is 1.</param>
        public void SetColumnWidths(int columnNumber, params int[] unscaledWidths)
        {
            Validate();

			for (int i = 0; i < unscaledWidths.Length; i++)
				unscaledWidths[i] = Math.Min(unscaledWidths[i], MaxColumnWidth);

            // record provided values
            Array.Copy(unscaledWidths,
                0,
                mColumnWidths,
                columnNumber - mActiveRange.Value.Column,
                unscaledWidths.Length);

            // trigger refresh
            OnChanged();
        }

		/// <summary>
		///  Converts the provided unscaled size to a multiple of a row unit pixel size.
		/// </summary>
		/// <param name="sizeUnscaled">
		/// The size (in unscaled pixels), to convert.
		/// </param>
		/// <returns>
		/// The size (in unscaled pixels), as a multiple of a row unit pixel size.
		/// </returns>
		public int ConstrainRowHeightToUnits(int sizeUnscaled)
		{
			Validate();

			if (RowColumnSizesConstrained)
			{
				// Rounds to the nearest whole unit and never below 1 unit, so a size of 0 or one
				// that rounds down to 0 becomes one unit of pixels.
				int newSize =
					Math.Max(1, Convert.ToInt32(SolmetorJobInfo.PixelsToRowUnits(sizeUnscaled)));
				sizeUnscaled = SolmetorJobInfo.RowUnitsToPixels(newSize);
			}
			return sizeUnscaled;
		}

		/// <summary>
		///  Converts the provided unscaled size to a multiple of a column unit pixel size.
		/// </summary>
		/// <param name="sizeUnscaled">
		/// The size (in unscaled pixels), to convert.
		/// </param>
		/// <returns>
		/// The size (in unscaled pixels), as a multiple of a column unit pixel size.
		/// </returns>
		public int ConstrainColumnWidthToUnits(int sizeUnscaled)
		{
			Validate();

			if (RowColumnSizesConstrained)
			{
				int newSize =
					Math.Max(1, Convert.ToInt32(SolmetorJobInfo.PixelsToColumnUnits(sizeUnscaled)));
				sizeUnscaled = SolmetorJobInfo.ColumnUnitsToPixels(newSize);
			}
			return sizeUnscaled;
		}

		// Update to recompute cell sizes:
		protected override void Update()
		{
			int[] jobRowHeights = mJobInfoRowColumnSizes.RowHeights;
			int[] jobColWidths = mJobInfoRowColumnSizes.ColumnWidths;

			// Copies are taken and listeners notified only when the job's sizes actually differ,
			// which avoids rebuild cascades in the objects that depend on this one.
			if (!ArrayComparer.ArraysAreEqual(mRowHeights, jobRowHeights) ||
				!ArrayComparer.ArraysAreEqual(mColumnWidths, jobColWidths))
			{
				// The arrays are cloned so that SetRowHeights and SetColumnWidths edits do not
				// write into the job info's arrays.
				mRowHeights = (int[])jobRowHeights.Clone();
				mColumnWidths = (int[])jobColWidths.Clone();

				OnChanged();
			}
		}

		private readonly DisplayJobInfoRowColumnSizes mJobInfoRowColumnSizes;
        private readonly DisplayActiveRange mActiveRange;

		/// <summary>
		/// The unscaled heights of the displayed rows in pixels.
		/// </summary>
		private int[] mRowHeights;

		/// <summary>
		/// The unscaled widths of the displayed columns in pixels.
		/// </summary>
        private int[] mColumnWidths;
	}
}
