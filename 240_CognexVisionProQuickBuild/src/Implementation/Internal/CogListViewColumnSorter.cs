using System.Windows.Forms;
using System.Collections;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class CogListViewColumnSorter : IComparer 
	{
		/// <summary>
		/// Specifies the column to be sorted
		/// </summary>
		private int _columnToSort;
		/// <summary>
		/// Specify whether to compare full first column string or compare only ending number in the first column string
		/// </summary>
		private bool _compareWholeFirstColumnText;
		/// <summary>
		/// Specifies the order in which to sort (i.e. 'Ascending').
		/// </summary>
		private System.Windows.Forms.SortOrder _orderOfSort;
		/// <summary>
		/// Class to compare column 0 by compare whole text or just ending number
		/// </summary>
		private ListViewComparer _firstColumnObjectCompare;
		/// <summary>
		/// Case insensitive comparer object
		/// </summary>
		private ListViewCaseInsensitiveComparer _columnObjectCompare;

		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public CogListViewColumnSorter()
		{
			// Defaults are column 0, ascending, and CompareWholeFirstColumnString false. So column
			// 0 is compared by its last space-separated word unless that property is set.
			_columnToSort = 0;
			_orderOfSort = System.Windows.Forms.SortOrder.Ascending;
			_columnObjectCompare = new ListViewCaseInsensitiveComparer();
			_firstColumnObjectCompare = new ListViewComparer();
		}

		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y, and positive if 'x' is greater than 'y'</returns>
		public int Compare(object x, object y) 
		{
			int compareResult;
			ListViewItem listviewX, listviewY;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			// Both arguments must be ListViewItems, or the casts throw InvalidCastException.
			listviewY = (ListViewItem)y;

			// Column 0 reads the item's Text. Other columns read SubItems[SortColumn], so every
			// item needs more than SortColumn subitems.
			if( SortColumn == 0 )
			{
				// if column to sort is 0 (alias, first column), need to check whether compare for whole first column, or just
				// the number at the end of first column

				if( CompareWholeFirstColumnString )
				{
					// whole first column text comparison
                    compareResult = _columnObjectCompare.Compare(listviewX.Text, listviewY.Text);
                }
				else
				{
					// compare just number at the end of first column
                    compareResult = _firstColumnObjectCompare.Compare((object) listviewX, (object) listviewY);
				}
			}
			else
			{
				// Compare the two items
				compareResult = _columnObjectCompare.Compare(listviewX.SubItems[SortColumn].Text, listviewY.SubItems[SortColumn].Text);
			}

			// Calculate correct return value based on object comparison
			if (Order == System.Windows.Forms.SortOrder.Ascending)
				return compareResult;
			else if (Order == System.Windows.Forms.SortOrder.Descending)
				// Descending sort is selected, return negative result of compare operation
				return (-compareResult);
			else
				// No sort order is selected, treat the items as equal
				return 0;
		}
		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
		/// </summary>
		public int SortColumn 
		{
			// No range check here; an invalid column only fails when items are compared.
			set 
			{
				_columnToSort = value;
			}

			get 
			{
				return _columnToSort;
			}
		}

		/// <summary>
		/// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
		/// </summary>
		public SortOrder Order 
		{
			// SortOrder.None makes every pair compare equal, so this comparer imposes no order at
			// all.
			set 
			{
				_orderOfSort = value;
			}

			get 
			{
				return _orderOfSort;
			}
		}

		/// <summary>
		/// Gets or sets whether to compare full first column(alias) string or just number at the end of the string
		/// </summary>
		public bool CompareWholeFirstColumnString
		{
			// False compares column 0 by its trailing word, which puts "Job 9" before "Job 10".
			set
			{
				_compareWholeFirstColumnText = value;
			}

			get
			{
				return _compareWholeFirstColumnText;
			}
		}
	}
}
