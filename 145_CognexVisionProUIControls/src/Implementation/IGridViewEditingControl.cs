/*
 * Editing control contract that exposes its host DataGridView as read-only, while its row and
 * column indexes are settable.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation;

public interface IGridViewEditingControl
{
	int EditingControlColumnIndex
	{
		get;
		set;
	}

	int EditingControlRowIndex
	{
		get;
		set;
	}

	DataGridView EditingControlDataGridView
	{
		get;
	}
}
