using System;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ListViewColumnSorter : System.Collections.IComparer
	{
		/// <summary>
		/// Constructor for ListViewColumnSorter
		/// </summary>
		public ListViewColumnSorter()
		{
			// Initialize the column to '0'
			mColumnToSort = 0;

			// Initialize the sort order to 'none'
			mSortOrder = System.Windows.Forms.SortOrder.None;
		}

		/// <summary>
		/// This method is inherited from the IComparer interface. It compares the two 
		/// objects passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">Object to be compared</param>
		/// <param name="y">Object to be compared</param>
		/// <returns>Negative if 'x' is less than 'y', 0 if 'x' equals 'y', and positive
		/// if 'x' is greater than 'y'.</returns>
		public int Compare(object x, object y)
		{
			// With no order set, every pair compares equal and no cell text is parsed.
			if (mSortOrder == System.Windows.Forms.SortOrder.None)
			{
				return 0;
			}
			int compareResult;
			System.Windows.Forms.ListViewItem listviewX, listviewY;
            string xValue;
            string yValue;
			string xSignal;
			string ySignal;
			int xIndex;
			int yIndex;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (System.Windows.Forms.ListViewItem)x;
			listviewY = (System.Windows.Forms.ListViewItem)y;
            // SubItems[mColumnToSort] throws if a row has fewer sub-items than the sort column.
            string xSigName = listviewX.SubItems[mColumnToSort].Text;
            string ySigName = listviewY.SubItems[mColumnToSort].Text;
            System.Windows.Forms.ListView currentListView = listviewX.ListView;
            System.Windows.Forms.HorizontalAlignment currentAlignment = System.Windows.Forms.HorizontalAlignment.Left;

            // Items not yet in a ListView fall back to left alignment, which means text comparison
            // for columns 2 and up.
            if (currentListView != null)
            {
                currentAlignment = currentListView.Columns[mColumnToSort].TextAlign;
            }
            
            // Column 0 is parsed as Int32 with the current culture. Empty text counts as 0, and
            // non-numeric text throws FormatException out of the sort.
            if (mColumnToSort == 0)
			{
				// Assume we're sorting on the line value column, which contains only numbers.
				if (xSigName.Length > 0)
				{
					xIndex = System.Int32.Parse(xSigName, System.Globalization.CultureInfo.CurrentCulture);
				}
				else xIndex = 0;

				if (ySigName.Length > 0)
				{
					yIndex = System.Int32.Parse(ySigName, System.Globalization.CultureInfo.CurrentCulture);
				}
				else yIndex = 0;
				if (xIndex == yIndex) compareResult = 0;
				else
				{
					if (xIndex > yIndex) compareResult = 1;
					else
					{
						compareResult = -1;
					}
				}
			}
			else
			{
				if (mColumnToSort == 1)
				{
					// Assume we're sorting on the signal type field, which contains alpha numeric data
					xSignal = xSigName;
					ySignal = ySigName;

					// When the leading characters match and both values are at least two
					// characters long, the numeric tails are compared. That puts "I2" before
					// "I10", where text order would put "I10" first. A tail that is not numeric
					// throws.
					if ((xSignal.Length > 1) && (ySignal.Length > 1))
					{
						char[] xchar = xSignal.ToCharArray(0, 1);
						char[] ychar = ySignal.ToCharArray(0, 1);

						if (xchar[0].Equals(ychar[0]))
						{
							int xvalue = System.Int32.Parse(xSignal.Substring(1), System.Globalization.CultureInfo.CurrentCulture);
							int yvalue = System.Int32.Parse(ySignal.Substring(1), System.Globalization.CultureInfo.CurrentCulture);
							compareResult = (xvalue - yvalue);
						}
						else
						{
							compareResult = System.String.Compare(xSigName, ySigName, true, System.Globalization.CultureInfo.CurrentCulture);
						}
					}
					else
					{
						compareResult = System.String.Compare(xSigName, ySigName, true, System.Globalization.CultureInfo.CurrentCulture);
					}

				}
				else
				{
					// Right alignment marks a numeric column. "----" sorts below every number, and
					// empty text counts as 0.0.
					if (currentAlignment == System.Windows.Forms.HorizontalAlignment.Right)
					{
						// Assume we're sorting on a numeric value column.
						if (xSigName == "----")
						{
							if (ySigName == "----")
							{
								compareResult = 0;
							}
							else
							{
								compareResult = -1;
							}
						}
						else
						{
							if (ySigName == "----")
							{
								compareResult = 1;
							}
							else
							{
								xValue = xSigName;
								yValue = ySigName;

								double xDoubleValue;
								double yDoubleValue;
								if (xValue.Length > 0)
								{
									xDoubleValue = System.Double.Parse(xValue, System.Globalization.CultureInfo.CurrentCulture);
								}
								else xDoubleValue = 0.0;

								if (yValue.Length > 0)
								{
									yDoubleValue = System.Double.Parse(yValue, System.Globalization.CultureInfo.CurrentCulture);
								}
								else yDoubleValue = 0.0;
								if (xDoubleValue == yDoubleValue) compareResult = 0;
								else
								{
									if (xDoubleValue > yDoubleValue) compareResult = 1;
									else
									{
										compareResult = -1;
									}
								}
							}
						}
					}
					else
					{
						// Assume we're sorting on the reader event column.
						compareResult = System.String.Compare(xSigName, ySigName, true, System.Globalization.CultureInfo.CurrentCulture);
					}
				}
			}
			// Calculate correct return value based on object comparison
			if (mSortOrder == System.Windows.Forms.SortOrder.Ascending)
			{
				// Ascending sort is selected, return normal result of compare operation
				return compareResult;
			}
			else if (mSortOrder == System.Windows.Forms.SortOrder.Descending)
			{
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			}
			return 0;
		}

		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary>
		public int SortColumn
		{
			set
			{
				mColumnToSort = value;
			}
			get
			{
				return mColumnToSort;
			}
		}

		/// <summary>
		/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
		/// </summary>
		
		public System.Windows.Forms.SortOrder Order
		{
			set
			{
				mSortOrder = value;
			}
			get
			{
				return mSortOrder;
			}
		}

		/// <summary>
		/// Index into SubItems and Columns. It is not range-checked when set.
		/// </summary>
		private int mColumnToSort;

		private System.Windows.Forms.SortOrder mSortOrder;
	}
}
