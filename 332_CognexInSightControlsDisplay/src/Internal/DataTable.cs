/*
 * Declares the handler signature for events carrying DataGridDisableCellEventArgs.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	public delegate void DataGridDisableCellHandler(object sender, DataGridDisableCellEventArgs e);
}
