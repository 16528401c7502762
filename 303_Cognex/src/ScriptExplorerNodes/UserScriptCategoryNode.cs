/*
 * Provides the explorer category for user scripts. Adding an item opens a definition dialog,
 * builds a UserScriptItem from its answers, adds it to the container and then opens it for
 * editing. CreateNode wraps each existing item in a ScriptItemNode.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using System;
using UTPrQMEGQSylXmbIbc;

namespace ScriptExplorerNodes
{
  internal class UserScriptCategoryNode : Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptCategoryNode
  {
    public override string HelpTopic => "ScriptDesigner_1_UG_New_Instance";

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      ScriptDefinitionEditorWindow definitionEditorWindow = new ScriptDefinitionEditorWindow();
      // ShowDialog returns a nullable bool, and a null result converts to false, so a cancelled or
      // closed dialog adds nothing.
      if (!Convert.ToBoolean((object) definitionEditorWindow.ShowDialog()))
        return;
      UserScriptItem userScriptItem = new UserScriptItem();
      userScriptItem.Name = definitionEditorWindow.ScriptName;
      userScriptItem.DisplayFolder = pathToFolder;
      userScriptItem.Arguments = definitionEditorWindow.Arguments;
      userScriptItem.ReturnType = definitionEditorWindow.ReturnType;
      this.Container.AddChild((IProjectComponent) userScriptItem);
      Actions.Scripts.Edit((IScriptableObject) userScriptItem, "ScriptEditorService", -1, -1, -1);
    }

    protected override IBaseNode CreateNode(object subject)
    {
      // Null, or any subject that is not a UserScriptItem, lands here.
      if (!(subject is UserScriptItem data))
        throw new ArgumentNullException("data", "data must be of type UserScriptItem");
      return new ScriptItemNode(data);
    }
  }
}
