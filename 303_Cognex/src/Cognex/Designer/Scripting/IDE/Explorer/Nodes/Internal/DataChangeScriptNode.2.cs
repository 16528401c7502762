/*
 * Script node for data-change scripts that cannot be renamed: CanRename and ShowRename both return
 * false, unlike the ScriptNode defaults.
 */
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    public class DataChangeScriptNode : ScriptNode
    {
        public override bool CanRename => false;

        public override bool ShowRename => false;
    }
}
