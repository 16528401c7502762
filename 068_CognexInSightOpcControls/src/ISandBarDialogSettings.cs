/*
 * Dialog settings that can be read or written: a SandBarLayout string plus the dialog's client
 * size, location and window state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Opc.Controls
{
	public interface ISandBarDialogSettings
	{
		string SandBarLayout
		{
			get;
			set;
		}

		Size ClientSize
		{
			get;
			set;
		}

		Point Location
		{
			get;
			set;
		}

		FormWindowState WindowState
		{
			get;
			set;
		}
	}
}
