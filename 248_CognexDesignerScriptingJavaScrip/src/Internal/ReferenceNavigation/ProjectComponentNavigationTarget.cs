/*
 * Builds a project component's navigation names from its syntax node name, treating a leading '$'
 * as a tag prefix.
 */
using Cognex.Designer.IDE.Internal.Search;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
	public abstract class ProjectComponentNavigationTarget : JsIDENavigationTarget
	{
		/// <summary>
		/// Always drops the first character, whether or not it is '$'; a null name gives null.
		/// </summary>
		public override string FullName => base.Node.Name?.Substring(1);

		public bool NodeIsTag => (base.Node.Name ?? string.Empty).StartsWith("$");

		protected override string ComponentName
		{
			get
			{
				if (!NodeIsTag)
				{
					return base.Node.Name;
				}
				return base.Node.Name?.Substring(1);
			}
		}

		public ProjectComponentNavigationTarget(ISystemNavigationService service, ISyntaxNode node)
			: base(service, node)
		{
		}
	}
}
