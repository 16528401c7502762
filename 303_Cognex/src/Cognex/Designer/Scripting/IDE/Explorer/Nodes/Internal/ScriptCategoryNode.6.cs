namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.Internal.Model;

    /// <summary>
    /// The ScriptCategoryNode class.
    /// </summary>
    /// <seealso cref="Cognex.Designer.IDE.Explorer.Nodes.Internal.CategoryNode" />
    public abstract class ScriptCategoryNode : CategoryNode
    {
        /// <summary>
        /// Gets the container.
        /// </summary>
        /// <value>
        /// The container.
        /// </value>
        protected ScriptContainer Container => this.Subject as ScriptContainer;

        /// <summary>
        /// CategoryNode children are Alterable or Fixed, children are alterable by default.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [children alterable]; otherwise, <c>false</c>.
        /// </value>
        internal virtual bool ChildrenFixed
        {
            get
            {
                // Defaults to false so categories allow adding and removing children unless a
                // subclass overrides it.
                return false;
            }
        }
    }
}
