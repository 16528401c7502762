/*
 * Renaming is neither allowed nor shown for data change script nodes, whose scripts are named
 * after the tag picked when the category node creates them.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
  public partial class DataChangeScriptNode : ScriptNode
  {
    public override bool CanRename
    {
      get { return false; }
    }

    public override bool ShowRename
    {
      get { return false; }
    }
  }
}
