/*
 * Lets users create user scripts from the script category and reopen their settings from script
 * nodes. Adding a script shows a definition dialog for a fresh item. Only if the dialog returns
 * true does the item get its folder, name, arguments and return type, join the container and open
 * for editing. Child nodes are built only for UserScriptItem objects.
 */
using System;
using System.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.UI.Utils;
using ScriptNodeViews;

namespace ScriptExplorerNodes
{
  /// <summary>
  /// Tree node for display in the script category node.
  /// </summary>
  internal class UserScriptCategoryNode : Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptCategoryNode, Cognex.ServiceLocator.IDefaultExport
  {
    /// <inheritdoc/>
    public override string HelpTopic => "Scripting/SCS_Scripting_UserScripts_Intro.htm";

    /// <inheritdoc/>
    public override void AddNewItemToParent(string displayFolder = null)
    {
      var dialog = new ScriptDefinitionEditorWindow();
      var item = new UserScriptItem();
      dialog.Subject = item;
      // ShowCenteredDialog yields a nullable bool, so false or null both drop the item without
      // adding it.
      if (WindowManager.ShowCenteredDialog(dialog) == true)
      {
        item.DisplayFolder = displayFolder;
        item.Name = dialog.ScriptName;
        item.Arguments = dialog.Arguments;
        item.ReturnType = dialog.ReturnType;
        ((ProjectComponentContainer) Container).AddChild(item);
        Scripts.Edit(item, Resources._NewScript, -1, -1, -1);
      }
    }

    /// <inheritdoc/>
    protected override IBaseNode CreateNode(object o)
    {
      // Null or any other type both raise ArgumentNullException.
      var script = o as UserScriptItem ?? throw new ArgumentNullException(nameof(o), "Object is not UserScriptItem");
      return new UserScriptNode(script, ModeProvider, Register, ImageLookup);
    }
  }
}

namespace ScriptNodeViews
{
  internal partial class UserScriptNode : Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptNode
  {
    protected override void ExecuteOpenProperties()
    {
      var script = (UserScriptItem) Subject;
      string password = null;
      if (script.IsProtected)
      {
        // True when some open document's subject is this script; with no documents open it is
        // false.
        var isScriptDocOpen = !DocumentRegistry.CurrentDocuments.All(doc => doc.Subject != script);
        // A protected script that is not open in an editor needs its password; if getting it
        // fails, nothing is reconfigured.
        if (!isScriptDocOpen && !ProtectionHelper.TryGetComponentPassword(script, out password))
          return;
      }
      // The password stays null when the script is unprotected or already open.
      Scripts.ReconfigureScript(script, Resources._NewScript, password);
    }
  }
}
