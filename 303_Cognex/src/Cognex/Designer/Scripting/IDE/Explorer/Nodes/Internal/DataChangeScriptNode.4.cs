/*
 * Explorer node for a single data-change script, whose name is the tag it was created for. Both
 * properties below keep that name unchanged by refusing a rename and hiding the rename command.
 */
namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Scripting.Internal.Model;

    /// <summary>
    /// The DataChangeScriptNode class.
    /// </summary>
    /// <seealso cref="Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptNode" />
    public class DataChangeScriptNode : ScriptNode
    {
        /// <inheritdoc />
        public override bool CanRename
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public override bool ShowRename
        {
            get
            {
                return false;
            }
        }
    }
}
