/*
 * Explorer category node that lists user scripts and creates new ones. AddNewItemToParent shows
 * the definition dialog for a fresh UserScriptItem, copies the dialog's values into it, adds it to
 * the container and opens it in the editor. An unconfirmed dialog leaves the container untouched.
 * CreateNode wraps each child in a UserScriptNode that shares this node's mode provider, register
 * and document manager.
 */
namespace UserScriptExplorer
{
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Scripting.IDE.Internal.Windows;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Documents;
    using ScriptNodes;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.ServiceLocator;

    internal class UserScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        /// <summary>
        /// Held only to pass on to each UserScriptNode this category creates.
        /// </summary>
        private readonly IDocumentManager documentManager;

        [System.Composition.ImportingConstructor]
        public UserScriptCategoryNode(IDevEnvModeProvider modeProvider, Cognex.Designer.Core.Internal.IRegister register, IDocumentManager documentManager)
            : base(Cognex.Designer.Scripting.IDE.Properties.Resources.UserScripts, modeProvider, register)
        {
            this.documentManager = documentManager;
        }

        public override string HelpTopic
        {
            get { return "Work_With_Scripts.html"; }
        }

        public override void AddNewItemToParent(string name = null)
        {
            var dialog = new ScriptDefinitionEditorWindow();
            var script = new UserScriptItem();
            dialog.Subject = script;
            // Only a true dialog result counts as confirmation; any other result returns before
            // anything is added.
            if (WindowManager.ShowCenteredDialog(dialog) == true)
            {
                // The name argument becomes the display folder, so the default null leaves the
                // script without a folder.
                script.DisplayFolder = name;
            }
            else
            {
                return;
            }

            script.Name = dialog.ScriptName;
            script.Arguments = dialog.Arguments;
            script.ReturnType = dialog.ReturnType;
            // The script is added only after its name, arguments and return type are set, and the
            // editor opens only after it is in the container.
            Container.AddChild(script);

            Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script, ScriptItem.ScriptPointName, -1, -1, -1); // a script item's one script point
        }

        protected override IBaseNode CreateNode(object item)
        {
            var script = item as UserScriptItem;
            if (script == null)
            {
                // A null item and an item of another type both raise this exception.
                throw new System.ArgumentNullException("item", "The item is not a user script.");
            }

            return new UserScriptNode(script, ModeProvider, base.Register, this.documentManager);
        }
    }
}
