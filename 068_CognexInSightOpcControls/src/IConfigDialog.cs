/*
 * Declares a dialog contract: a write-only large-icon flag, a readable and writable Subject, and
 * ShowDialog against an owner window.
 */
using System.Windows.Forms;
using Cognex.InSight.Opc.Server;

namespace Cognex.InSight.Opc.Controls
{
	internal interface IConfigDialog
	{
		bool							UseLargeIcons { set; }
		OpcServerConfiguration			Subject { get; set; }
		DialogResult					ShowDialog(IWin32Window owner);
	}
}
