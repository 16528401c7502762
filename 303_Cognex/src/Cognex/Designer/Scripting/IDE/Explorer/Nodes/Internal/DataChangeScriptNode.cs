using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// Explorer control for data change scripts which execute when a data change
    /// occurs.
    /// </summary>
    public partial class DataChangeScriptNode : ScriptNode
    {
        /// <summary>
        /// Returns whether this node can be renamed - overrides base implementation
        /// </summary>
        public override bool CanRename
        {
            // The script's name is the tag it watches, so renaming would detach it from that tag;
            // renaming is disabled and its command is hidden.
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whether this node can be renamed - overrides base implementation
        /// </summary>
        public override bool ShowRename
        {
            get
            {
                return false;
            }
        }

    }
}
