/*
 * Declares a selection-box proxy wrapper on the single-control wrapper base.
 */
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
	public class CjsSelectionBoxProxyWrapper : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
	{
		/// <summary>
		/// One selection-box generator, built when the type initializes and shared by every wrapper
		/// instance.
		/// </summary>
		private static readonly CjsSelectionBoxProxyGenerator sProxyGenerator = new CjsSelectionBoxProxyGenerator();
	}
}
