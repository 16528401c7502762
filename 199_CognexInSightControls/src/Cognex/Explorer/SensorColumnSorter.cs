/*
 * Orders ListView items by the text of one sub-item column, ignoring case under the current
 * culture, and negates the result for descending order. Callers set SortColumn and Order before a
 * sort runs; the defaults are column 0 and ascending.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Cognex.Explorer;
using System.Globalization;

namespace Cognex.Explorer
{
	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	internal class SensorColumnSorter : IComparer 
	{
		private int m_ColumnToSort;
		private SortOrder m_SortOrder;

		public SensorColumnSorter()
		{
			m_ColumnToSort = 0;

			m_SortOrder = SortOrder.Ascending;
		}

		public int Compare(Object x, Object y) 
		{
			int nCompareResult;

			ListViewItem listviewX = (ListViewItem) x;
			ListViewItem listviewY = (ListViewItem) y;

			// SortColumn must be a valid sub-item index for both items, or this indexer throws.
			ListViewItem.ListViewSubItem subitemX = listviewX.SubItems[m_ColumnToSort];
			ListViewItem.ListViewSubItem subitemY = listviewY.SubItems[m_ColumnToSort];

			ListView listView= listviewX.ListView;

			nCompareResult =  String.Compare(subitemX.Text, subitemY.Text, true, CultureInfo.CurrentCulture);


			if(m_SortOrder == SortOrder.Ascending)
			{
				return nCompareResult;
			}
			else if (m_SortOrder == SortOrder.Descending)
			{
				return (-nCompareResult);
			}
			else
			{
				// With SortOrder.None every pair compares equal, so a sort imposes no order.
				return 0;
			}

		}

		public int SortColumn
		{
			set
			{
				m_ColumnToSort = value;
			}
			get
			{
				return m_ColumnToSort;
			}
		}

		public SortOrder Order
		{
			set
			{
				m_SortOrder = value;
			}
			get
			{
				return m_SortOrder;
			}
		}
	}
}
