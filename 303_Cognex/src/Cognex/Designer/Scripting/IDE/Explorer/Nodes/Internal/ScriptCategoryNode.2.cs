using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Node that represents the script services category under script explorer
    /// </summary>
    public abstract class ScriptCategoryNode : CategoryNode
    {
        /// <summary>
        /// Expose the ScriptContainer instance.
        /// </summary>
        protected ScriptContainer Container => Subject as ScriptContainer;

        /// <summary>
        /// Defaults to false; subclasses override it to report a fixed set of children.
        /// </summary>
        internal virtual bool ChildrenFixed => false;
    }
}
