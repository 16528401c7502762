using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class SymbolicTagListViewColumnSorter : IComparer
	{
        /// <summary>
        /// Index of the sub-item compared for each row. Column 1 gets the prefix-and-number
        /// ordering below.
        /// </summary>
        private int mColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder mSortOrder;
        #region Construction

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public SymbolicTagListViewColumnSorter()
        {
            // Initialize the column to '0'
            mColumnToSort = 0;

            // Initialize the sort order to 'none'
            mSortOrder = SortOrder.None;

        }
        #endregion

        /// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case in
		/// sensitive comparison.
		/// </summary>
		/// <param name="x">The first object to compare.</param>
		/// <param name="y">The second object to compare.</param>
		/// <returns>THe result of comparison System.Math.sign.  'CompareTo' operation.</returns>
        public int Compare(Object x, Object y)
		{
		   // With no order set, every pair compares equal, so the rows are left in no defined
		   // order. The check runs before the casts below.
		   if (SortOrder.None == mSortOrder)
			   return 0;

			int compareResult;
			ListViewItem listViewX, listViewY;
			
			listViewX = (ListViewItem)x;
			listViewY = (ListViewItem)y;
			// An item with fewer sub-items than SortColumn + 1 throws here, because SubItems is
			// indexed directly.
			ListViewItem.ListViewSubItem subItemX = listViewX.SubItems[mColumnToSort];
			ListViewItem.ListViewSubItem subItemY = listViewY.SubItems[mColumnToSort];
               
			if (mColumnToSort != 1)
			{
				//compare the two items
				compareResult = String.Compare(subItemX.Text, subItemY.Text, true, System.Globalization.CultureInfo.CurrentCulture);
			}
			else
			{
                    // Handle index numbers that share a prefix
				string leftString = subItemX.Text;
				string rightString = subItemY.Text;
				// Both texts need a character after the prefix for there to be a number to parse.
				if (leftString.Length > 1 &&
					rightString.Length > 1)
				{
					char [] leftPrefix = leftString.ToCharArray(0, 1);
					char [] rightPrefix = rightString.ToCharArray(0, 1);
					// The prefix match is an exact, case-sensitive character test. This differs
					// from the case-insensitive fallback. With the same prefix, "X9" sorts before
					// "X10" because 9 < 10; a text comparison would put "X10" first.
					if (leftPrefix[0].Equals(rightPrefix[0]))
					{
						//Number after the prefix
						int leftNumber;
						// A suffix that is not an integer counts as 0. For example, "Xab" and "X0"
						// compare equal.
						if (!Int32.TryParse(leftString.Substring(1), NumberStyles.Integer, CultureInfo.CurrentCulture, out leftNumber))
                                    leftNumber = 0;

				        int rightNumber;
						if (!Int32.TryParse(rightString.Substring(1), NumberStyles.Integer, CultureInfo.CurrentCulture, out rightNumber))
						    rightNumber = 0;

						compareResult = Math.Sign(leftNumber - rightNumber);
					}
					else
					{
						//compare the two items
						compareResult = String.Compare(subItemX.Text, subItemY.Text, true, System.Globalization.CultureInfo.CurrentCulture);
					}
				} 
				else
				{
					//compare the two items
					compareResult = String.Compare(subItemX.Text, subItemY.Text, true, System.Globalization.CultureInfo.CurrentCulture);
				}
			}

			// Calculate correct return value based on object comparison
			// Ascending sort is selected, return normal result of compare operation				
			if (SortOrder.Ascending == mSortOrder)
				return compareResult;
				
			// Descending sort is selected, return negative result of compare operation
			else if (SortOrder.Descending == mSortOrder)
				return (-compareResult);

			// Reached only for a SortOrder value outside None, Ascending and Descending, since
			// None has already returned 0.
			return 0;
		}

		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (defaulting to '0').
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
		public SortOrder Order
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

	}
}
