/*
 * Explorer folder for key-press scripts. Adding an item asks the user for a key combination in a
 * modal dialog. It then finds or creates the script item named by that combination's string form
 * and opens it in the script editor with the key-press template. CreateNode turns each child into
 * a KeyPressScriptNode.
 */
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using System;
using System.Windows.Input;

namespace Cognex.Designer.HMI.IDE.Explorer
{
	internal class KeyPressScriptCategoryNode : ScriptCategoryNode
	{
	    public override String Description
        {
            get
            {
                return Resources.GeneralScriptCategoryFolderDescription;
            }
        }

        public override String HelpTopic
        {
            get
            {
                return "Designer_Explorer_Project_KeyPress_scripts_folder";
            }
        }

        public override void AddNewItemToParent(String pathToFolder = null)
        {
            KeyCombinationSelectorWindow dialog = new KeyCombinationSelectorWindow();

            // ShowDialog returns a nullable bool, so both cancel (false) and a closed dialog
            // (null) stop the add.
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            // A combination without a key is ignored, so no script named after an empty
            // combination is created.
            if (dialog.KeyCombination.Key == Key.None)
            {
                return;
            }

            // The combination's string is the child's name, so picking an existing combination
            // reopens its script and does not add a duplicate.
            ScriptItem scriptItem = this.Container.GetChild(dialog.KeyCombination.ToString()) as ScriptItem;

            if (scriptItem == null)
            {
                scriptItem = new KeyPressScriptItem();
                scriptItem.Name = dialog.KeyCombination.ToString();
                this.Container.AddChild(scriptItem);
            }

            global::Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptItem, Resources.ScriptName_TemplateKeyPress, -1, -1, -1);
        }

	    protected override IBaseNode CreateNode(object script)
        {
            KeyPressScriptItem keyPressScript = script as KeyPressScriptItem;
            if (keyPressScript == null)
            {
                // Thrown both for null and for an object that is not a KeyPressScriptItem.
                throw new ArgumentNullException("Script", Resources.Script_SourceArgumentNull_ExceptionMessage);
            }
	        return new KeyPressScriptNode(keyPressScript);
	    }
	}
}
