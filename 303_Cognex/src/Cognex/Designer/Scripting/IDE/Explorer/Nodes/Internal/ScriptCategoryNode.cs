using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Base Script that other categories of script nodes inherit for common functionality.
    /// </summary>
    public abstract class ScriptCategoryNode : CategoryNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayName"></param>
        /// <param name="modeProvider"></param>
        /// <param name="register"></param>
        protected ScriptCategoryNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register)
            : base(displayName, modeProvider, register)
        {
        }

        /// <summary>
        /// Specialized container
        /// </summary>
        protected ScriptContainer Container
        {
            get
            {
                // Null when Subject is not a ScriptContainer, so subclasses that use Container
                // depend on the subject being one.
                return Subject as ScriptContainer;
            }
        }

        /// <summary>
        /// Indicates whether this category Node is fixed (this is used for Application Scripts node)
        /// </summary>
        internal virtual bool ChildrenFixed
        {
            // Subclasses whose children must not be added or removed override this to return true.
            get
            {
                // Default value for children fixed is false.
                return false;
            }
        }
    }
}
