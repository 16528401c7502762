/*
 * Declares a label proxy wrapper on the single-control wrapper base, holding one shared label
 * proxy generator.
 */
namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
	public class CjsLabelProxyWrapper : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
	{
		/// <summary>
		/// Because it is static readonly, it is created once for the type and shared by all
		/// instances.
		/// </summary>
		private static readonly Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators.CjsLabelProxyGenerator sProxyGenerator = new Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators.CjsLabelProxyGenerator();
	}
}
