/*
 * View that accepts each new event log entry as a ListViewItem.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls.Internal
{
	internal interface IEventLogView
	{
		void NewLogEntry(ListViewItem item);
	}
}
