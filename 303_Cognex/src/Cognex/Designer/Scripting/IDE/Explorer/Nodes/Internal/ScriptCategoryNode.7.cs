/*
 * Base for explorer category nodes whose subject is a script container, with a hook that lets a
 * category forbid new children.
 */
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    public abstract class ScriptCategoryNode : CategoryNode
    {
        /// <summary>
        /// Null when the node's Subject is not a ScriptContainer.
        /// </summary>
        protected ScriptContainer Container
        {
            get { return Subject as ScriptContainer; }
        }

        internal virtual bool ChildrenFixed
        {
            get { return false; }
        }
    }
}
