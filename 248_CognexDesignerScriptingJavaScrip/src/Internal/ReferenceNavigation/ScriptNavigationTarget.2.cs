/*
 * Navigation target for script items: it sets the component path from the script item path
 * resource and builds the full name from the component name and item path.
 */
using Cognex.Designer.IDE.Internal.Search;
using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    /// <summary>
    /// Represents a navigation target for a script item.
    /// </summary>
    public class ScriptNavigationTarget : ProjectComponentNavigationTarget
    {
        public ScriptNavigationTarget(ISystemNavigationService navigationService, ISyntaxNode node) :
            base(navigationService, node)
        {
        }

        /// <summary>
        /// Plain concatenation with no separator between the two parts.
        /// </summary>
        public override string FullName => ComponentName + ItemPath;
        protected override string ComponentPath => Properties.Resources.ScriptItemPath;
    }
}
