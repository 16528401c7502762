/*
 * Node for the user-script category of the script explorer. It adds new user scripts from a
 * definition dialog and opens each one for editing, and it wraps each user script item it is given
 * in a child node.
 */
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.IDE.Internal.Actions;
using ScriptNodes;

using System;

namespace UserScripts
{
    class UserScriptCategoryNode : ScriptCategoryNode
    {
        public override string HelpTopic
        {
            get
            {
                return "IDE.Script-Explorer-UserScripts";
            }
        }

        public override void AddNewItemToParent(string relativeFolder = null)
        {
            ScriptDefinitionEditorWindow scriptDialog = new ScriptDefinitionEditorWindow();
            // Only a true dialog result creates a script; if the dialog is cancelled, nothing is
            // added.
            if (Convert.ToBoolean(scriptDialog.ShowDialog()))
            {
                UserScriptItem userScriptItem = new UserScriptItem();
                userScriptItem.Name = scriptDialog.ScriptName;
                // The folder argument is copied unchanged, so the default null reaches
                // DisplayFolder as null.
                userScriptItem.DisplayFolder = relativeFolder;
                userScriptItem.Arguments = scriptDialog.Arguments;
                userScriptItem.ReturnType = scriptDialog.ReturnType;                
                Container.AddChild(userScriptItem);

                Scripts.Edit(userScriptItem, "cs");
            }            
        }

        protected override IBaseNode CreateNode(object value)
        {
            // The as-cast yields null both for a null value and for any other type, so either case
            // throws ArgumentNullException.
            UserScriptItem userScriptItem = value as UserScriptItem;
            if (userScriptItem == null)
            {
                throw new ArgumentNullException("value", "Trying to create a UserScriptNode with a null UserScriptItem!");
            }

            return new UserScriptNode(userScriptItem);
        }
    }
}
