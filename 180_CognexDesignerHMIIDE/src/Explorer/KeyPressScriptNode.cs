/*
 * Explorer node for a key-press script that cannot be renamed, because its name is the key
 * combination used to find it.
 */
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
  internal class KeyPressScriptNode : ScriptNode
  {
    public override bool CanRename => false;

    public override bool ShowRename => false;
  }
}
