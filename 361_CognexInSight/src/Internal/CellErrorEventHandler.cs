using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Defines the event handler for the Error event injected into Spreadsheet mirroring.
	/// </summary>
	[ComVisible(false)]
	public delegate void CellErrorEventHandler(object sender, CellErrorEventArgs e);
}
