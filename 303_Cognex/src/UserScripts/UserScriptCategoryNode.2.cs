/*
 * Explorer category node for user scripts. AddNewItemToParent shows a script definition dialog
 * and, on confirmation, builds a UserScriptItem from the dialog's name, arguments and return type,
 * adds it to the container in the given display folder and opens it in the script editor.
 * CreateNode wraps each child UserScriptItem in a UserScriptNode.
 */
using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace UserScripts
{
    #region UserScriptCategoryNode

    internal class UserScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic
        {
            get
            {
                return "NewScriptHelpTopic";
            }
        }

        public override void AddNewItemToParent(string argument = null)
        {
            ScriptDefinitionEditorWindow scriptWindow = new ScriptDefinitionEditorWindow();
            // Convert.ToBoolean turns a null dialog result into false, so only an explicit true
            // creates a script.
            if (Convert.ToBoolean(WindowManager.ShowCenteredDialog(scriptWindow)))
            {
                var script = new UserScriptItem();
                script.Name = scriptWindow.ScriptName;
                // The optional argument, which may be null, is the display folder that the new
                // script is placed in.
                script.DisplayFolder = argument;
                script.Arguments = scriptWindow.Arguments;
                script.ReturnType = scriptWindow.ReturnType;
                // The script is added before Edit opens it.
                Container.AddChild(script);
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script, Resources.Script, -1, -1, -1);
            }
        }

        protected override IBaseNode CreateNode(object script)
        {
            var userScriptItem = script as UserScriptItem;

            // A null argument or any type other than UserScriptItem throws, so userScriptItem is
            // non-null past this check.
            if (!(script is UserScriptItem))
            {
                throw new ArgumentNullException("item", string.Format("Item should be type of: {0}", typeof(UserScriptCategoryNode)));
            }

            return new UserScriptNode(userScriptItem, ModeProvider, Register);
        }
    }

    #endregion
}
