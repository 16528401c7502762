namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Common;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Helpers;
    using Cognex.Designer.Runtime;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Diagnostics;
    using Properties;

    /// <summary>
    /// Provides a base template for creating script category nodes.
    /// </summary>
    public abstract class ScriptCategoryNode : CategoryNode
    {
        #region Properties

        /// <summary>
        /// The script container that this category represents.
        /// </summary>
        protected ScriptContainer Container
        {
            // This is null when the subject is not a ScriptContainer, and members that read
            // Container then fail.
            get { return Subject as ScriptContainer; }
        }

        /// <summary>
        /// Gets whether or not the children can change relative to the available editors.
        /// </summary>
        internal virtual bool ChildrenFixed
        {
            // Derived categories override this to return true when their children stay the same
            // whatever the editors.
            get
            {
                return false;
            }
        }

        #endregion
    }
}
