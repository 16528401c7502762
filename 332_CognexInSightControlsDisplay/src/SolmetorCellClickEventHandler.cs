/*
 * Handler signature for cell click events carrying a SolmetorCellClickEventArgs.
 */
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display
{
    public delegate void SolmetorCellClickEventHandler(object sender, SolmetorCellClickEventArgs e);
}
