/*
 * Orders ListView rows by one chosen column. SortColumn picks the subitem and Order picks the
 * direction, and Compare reads both on every call. Columns 0, 1, 3 and 5 compare their text
 * case-insensitively under the current culture. Column 2 compares parsed versions, and column 4
 * compares IPv4 addresses byte by byte; either one falls back to plain string comparison if
 * parsing throws.
 */
using System;
using System.Windows.Forms;
using System.Globalization; // used for case-insensitive strings comparisons

namespace Cognex.Explorer
{
	public class HelpAboutColumnSorter : System.Collections.IComparer
	{
		#region Constructor

		public HelpAboutColumnSorter ()
		{
			m_ColumnToSort = 0;
			m_SortOrder = System.Windows.Forms.SortOrder.None;
			// Starts unsorted on column 0, so until Order is set to Ascending or Descending,
			// Compare returns 0 for every pair.
			m_ObjectCompare = new System.Collections.CaseInsensitiveComparer( System.Globalization.CultureInfo.CurrentCulture );
		}

		#endregion

		#region IComparer methods

		public int Compare( object x, object y )
		{
			int compareResult = 0;
			System.Windows.Forms.ListViewItem itemX = ( System.Windows.Forms.ListViewItem )x;
			System.Windows.Forms.ListViewItem itemY = ( System.Windows.Forms.ListViewItem )y;

			ListViewItem.ListViewSubItem subItemX = itemX.SubItems[m_ColumnToSort];
			ListViewItem.ListViewSubItem subItemY = itemY.SubItems[m_ColumnToSort];

			// A column index outside 0 to 5 leaves compareResult at 0, so rows compare as equal on
			// those columns.
			switch( m_ColumnToSort )
			{
				case 0:	// Sensor name
				case 1: // Sensor type (product name)
				case 3:	// Sensor serial number
				case 5: // hardware version
					compareResult = m_ObjectCompare.Compare( subItemX.Text, subItemY.Text );
					break;
				case 2: // Sensor version
				{
					try
					{
						Cognex.InSight.Sensor.SolmetorHostVersion ver1 = Cognex.InSight.Sensor.SolmetorHostVersion.Parse( subItemX.Text );
						Cognex.InSight.Sensor.SolmetorHostVersion ver2 = Cognex.InSight.Sensor.SolmetorHostVersion.Parse( subItemY.Text );
						compareResult = ver1.CompareTo( ver2 );
					}
					catch
					{
						// If either text fails to parse, the rows fall back to string CompareTo on
						// the raw text.
						compareResult = subItemX.Text.CompareTo( subItemY.Text );
					}
				}
					break;
				case 4:	// Sensor IP address
				{
					try
					{
						System.Net.IPAddress ip1 = System.Net.IPAddress.Parse( subItemX.Text );
						System.Net.IPAddress ip2 = System.Net.IPAddress.Parse( subItemY.Text );

						// we only deal with IP v4 addresses
						if( ip1 != null && ip1 != null && ( ip1.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork ) && ( ip2.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork ) )
						{
							byte[] bytes1 = ip1.GetAddressBytes();
							byte[] bytes2 = ip2.GetAddressBytes();
							// dumb way of comparing, but works
							for( int i = 0; i <= 3; i++ )
							{
								if( bytes1[i] != bytes2[i] )
								{
									if( bytes1[i] > bytes2[i] )
										compareResult = 1;
									else
										compareResult = -1;
									break;
								}
							}
						}
					}
					catch
					{
						compareResult = subItemX.Text.CompareTo( subItemY.Text );
					}
				}
					break;
			}

			if( ( m_SortOrder == System.Windows.Forms.SortOrder.Ascending ) )
				return compareResult;
			else if( ( m_SortOrder == System.Windows.Forms.SortOrder.Descending ) )
				return ( -compareResult );
			else
				return 0;	// default: don't sort
		}

		#endregion

		#region Public properties

		public int SortColumn
		{
			get
			{
				return m_ColumnToSort;
			}
			set
			{
				m_ColumnToSort = value;
			}
		}

		public System.Windows.Forms.SortOrder Order
		{
			get
			{
				return m_SortOrder;
			}
			set
			{
				m_SortOrder = value;
			}
		}
		#endregion

		#region Private fields

		private int m_ColumnToSort;
		private System.Windows.Forms.SortOrder m_SortOrder;
		private System.Collections.CaseInsensitiveComparer m_ObjectCompare;
		#endregion
	}
}
