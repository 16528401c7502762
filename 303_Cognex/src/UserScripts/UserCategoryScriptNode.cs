/*
 * An explorer category node for user-defined scripts. CreateNode wraps each UserScriptItem child
 * in a UserScriptNode and throws for anything else. AddNewItemToParent shows a centered script
 * definition dialog. When the dialog is confirmed, it builds a UserScriptItem from the dialog's
 * name, arguments and return type, sets the display folder from the argument, adds the item to
 * Container and opens it for editing.
 */
using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using UserScriptNodes;

namespace UserScripts
{
    internal class UserCategoryScriptNode : ScriptCategoryNode, IDefaultExport
    {
        #region Overrides
        #region CreateNode
        protected override IBaseNode CreateNode(object a)
        {
            var script = a as UserScriptItem;
            // A null argument and an object of any other type both end up here and throw.
            if (script == null)
            {
                throw new ArgumentNullException(nameof(script), Resources.ApplicationScriptCategoryNode_CreateNode_ArgumentNullException);
            }

            return new UserScriptNode(script, this.ModeProvider, this.Register);
        }
        #endregion
        #region HelpTopic

        public override string HelpTopic => Resources.UserScriptCategoryNode_HelpTopic;

        #endregion

        #region AddNewItemToParent

        public override void AddNewItemToParent(string a = null)
        {
            ScriptDefinitionEditorWindow w = new ScriptDefinitionEditorWindow();
            // Convert.ToBoolean turns a null result into false, so a dismissed dialog returns
            // without adding anything.
            if (!Convert.ToBoolean(WindowManager.ShowCenteredDialog(w)))
            {
                return;
            }

            UserScriptItem item = new UserScriptItem()
            {
                Name = w.ScriptName,
                Arguments = w.Arguments,
                ReturnType = w.ReturnType,
                DisplayFolder = a
            };
            // The item joins the container before the editor opens, so the editor works on an item
            // that is already part of the tree.
            Container.AddChild(item);

            Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(item, Resources.ScriptNode_CreateEditAction, -1, -1, -1);
        }

        #endregion
        #endregion
    }
}
