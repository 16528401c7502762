/*
 * Navigation target for a script component, located under the fixed path "//JSScript" and shown as
 * its component name followed by the JSScript resource text.
 */
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.JavaScript.IDE.Properties;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    using Resources = Cognex.Designer.Scripting.JavaScript.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public class ScriptNavigationTarget : ProjectComponentNavigationTarget
	{
		/// <summary>
		/// ComponentName strips '$' only from tag names, so both "$Main" and "Main" give "Main"
		/// before the suffix is added.
		/// </summary>
		public override string FullName => base.ComponentName + Resources.JSScript;

		protected override string ComponentPath => "//JSScript";

		public ScriptNavigationTarget(ISystemNavigationService navigationService, ISyntaxNode node)
			: base(navigationService, node)
		{
		}
	}
}
