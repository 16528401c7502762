/*
 * Declares a generic numeric-entry proxy wrapper on the single-control wrapper base, with a
 * generator typed by the same T.
 */
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
	public class CjsNumericEntryProxyWrapper<T> : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
	{
		/// <summary>
		/// As a static field of a generic class, each closed type, such as int or double, gets its
		/// own generator.
		/// </summary>
		private static readonly CjsNumericEntryProxyGenerator<T> sProxyGenerator = new CjsNumericEntryProxyGenerator<T>();
	}
}
