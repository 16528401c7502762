using QWhale.Syntax;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.ReferenceNavigation
{
    /// <summary>
    /// Represents a navigation target for a JavaScript syntax node.
    /// </summary>
    public abstract class JsNavigationTarget
    {
        /// <summary>
        /// The node may be null; Text then throws a NullReferenceException.
        /// </summary>
        private readonly ISyntaxNode _node;

        /// <summary>
        /// Determines whether this navigation target is reachable.
        /// </summary>
        /// <returns>True if the target can be navigated to, false otherwise.</returns>
        public abstract bool CanNavigate();

        /// <summary>
        /// Navigates to this target.
        /// </summary>
        public abstract void Navigate();

        protected JsNavigationTarget(ISyntaxNode node)
        {
            _node = node;
        }

        public ISyntaxNode Node => _node;

        /// <summary>
        /// Retrieves the name of this navigation target.
        /// </summary>
        public string Text => Node.Name;
    }
}
