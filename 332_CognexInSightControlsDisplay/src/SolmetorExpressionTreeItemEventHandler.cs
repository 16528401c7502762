/*
 * Handler signature for expression tree item events carrying SolmetorExpressionTreeItemEventArgs.
 */
using Cognex.InSight.Cell;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display
{
	public delegate void SolmetorExpressionTreeItemEventHandler(object sender, SolmetorExpressionTreeItemEventArgs e);	
}
