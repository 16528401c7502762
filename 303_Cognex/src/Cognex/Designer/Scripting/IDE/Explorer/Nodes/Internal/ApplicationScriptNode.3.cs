/*
 * Explorer node for an application script that hands every constructor argument to the base node
 * and turns off rename and delete.
 */
using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
  public class ApplicationScriptNode : ScriptNode
  {
    public ApplicationScriptNode(ScriptItem script, Type parentType, IDevEnvModeProvider modeProvider, IRegister register):
      base(script, parentType, modeProvider, register)
    {
    }

    public override bool CanRename
    {
      get { return false; }
    }

    public override bool ShowRename
    {
      get { return false; }
    }

    /// <summary>
    /// Returns false in every case, so the node cannot be deleted.
    /// </summary>
    public override bool CanDelete()
    {
      return false;
    }
  }
}
