/*
 * Provides the explorer category for key-press scripts, where each script is named after the key
 * combination that triggers it. AddNewItemToParent asks the user for a combination, reuses the
 * script already stored under that name or creates and adds a new one, then opens it for editing.
 * CreateNode wraps each stored script in a KeyPressScriptNode.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.HMI.IDE.Explorer
{
  [Export(typeof (KeyPressScriptCategoryNode))]
  internal class KeyPressScriptCategoryNode : ScriptCategoryNode
  {
    public override string Description => Resources.AddScriptThatExecutesOnKeyPress;

    public override string HelpTopic => "HMI_IDE_Editing_HMI_Key_Pressed_Scripts";

    public override void AddNewItemToParent(string pathToFolder = null)
    {
      KeyCombinationSelectorWindow keyCombinationSelectorWindow = new KeyCombinationSelectorWindow();
      // A null or false dialog result, as when the dialog is cancelled, ends here with nothing
      // added.
      if (!Convert.ToBoolean((object) WindowManager.ShowDialog2((Window) keyCombinationSelectorWindow)))
        return;
      KeyCombination keyCombination = keyCombinationSelectorWindow.KeyCombination;
      // A selection whose key is Key.None adds nothing.
      if (keyCombination.Key == Key.None)
        return;
      // The combination's string form is the lookup name, so choosing a combination that already
      // has a script opens that script instead of adding a duplicate.
      if (!(((ProjectComponentContainer) this.Container).GetChild(keyCombination.ToString()) is ScriptItem script))
      {
        KeyPressScriptItem keyPressScriptItem = new KeyPressScriptItem(Locator.Current.GetInstance<IRuntime>());
        ((ScriptItem) keyPressScriptItem).Name = keyCombination.ToString();
        script = (ScriptItem) keyPressScriptItem;
        ((ProjectComponentContainer) this.Container).AddChild((IProjectComponent) script);
      }
      Actions.Scripts.Edit((IScriptableObject) script);
    }

    protected override IBaseNode CreateNode(object script)
    {
      // Any subject that is not a KeyPressScriptItem, including null, is rejected with an
      // exception.
      return !(script is KeyPressScriptItem keyPressScriptItem) ? throw new ArgumentNullException(nameof (script), "Script should be of type KeyPressScriptItem.") : (IBaseNode) new KeyPressScriptNode(keyPressScriptItem, this.ModeProvider, this.Register);
    }
  }
}
