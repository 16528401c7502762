/*
 * Explorer category node for user scripts. Adding an item opens a script definition dialog. Only
 * if the dialog is confirmed does it fill a new UserScriptItem from the dialog's name, arguments
 * and return type, add it to the container and open it in the script editor. Child nodes are
 * ScriptItemNode instances that wrap each UserScriptItem.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;

namespace UserScriptExplorer
{
    internal class UserScriptCategoryNode : Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptCategoryNode, IDefaultExport
    {
        private readonly IDocumentManager _documentManager;

        public override string HelpTopic
        {
            get { return ScriptingHelpLinks.TopicConfigureSystemScripts; }
        }

        public override void AddNewItemToParent(string a = null)
        {
            var scriptDefinitionEditorWindow = new ScriptDefinitionEditorWindow();
            UserScriptItem userScriptItem = new UserScriptItem();
            scriptDefinitionEditorWindow.Subject = userScriptItem;
            // Convert.ToBoolean turns a null dialog result into false, so a cancelled or undecided
            // dialog returns before the container is changed.
            if (!Convert.ToBoolean(WindowManager.ShowCenteredDialog(scriptDefinitionEditorWindow)))
            {
                return;
            }
            // The optional argument becomes the item's display folder, so the default of null
            // gives an item with no folder.
            userScriptItem.DisplayFolder = a;
            userScriptItem.Name = scriptDefinitionEditorWindow.ScriptName;
            userScriptItem.Arguments = scriptDefinitionEditorWindow.Arguments;
            userScriptItem.ReturnType = scriptDefinitionEditorWindow.ReturnType;
            // The item is added to the container before the editor opens, so the script being
            // edited already belongs to it.
            Container.AddChild(userScriptItem);
            Actions.Scripts.Edit((IScriptableObject)userScriptItem, "editor.photometriccalibration.desc", -1, -1, -1);
        }

        protected override IBaseNode CreateNode(object subject)
        {
            UserScriptItem userScriptItem = subject as UserScriptItem;
            // Null and every other type fail this check, since the as-cast above yields null in
            // both cases.
            if (subject is UserScriptItem == false)
            {
                throw new ArgumentNullException("subject", "Must be script item");
            }
            // ModeProvider must implement IDevEnvModeProvider, or this cast throws
            // InvalidCastException.
            return new ScriptItemNodes.ScriptItemNode(userScriptItem, (IDevEnvModeProvider)ModeProvider, base.Register, _documentManager);
        }
    }
}
