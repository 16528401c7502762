/*
 * Defines the explorer category for user scripts. AddNewItemToParent shows a script-definition
 * dialog centered by the window manager. Only when the dialog result converts to true does it
 * build a UserScriptItem from the dialog's name, arguments and return type. It then adds the item
 * to the container under the given folder and opens it for editing. CreateNode wraps a
 * UserScriptItem in a UserScriptNode.
 */
namespace UserScripts
{
    using System;
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Helpers;
    using Cognex.Designer.Runtime;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.IDE.Internal.Windows;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Diagnostics;
    using Cognex.ServiceLocator;
    using Cognex.Designer.UI.Utils;
    using Helpers;
    using Actions = Cognex.Designer.IDE.Internal.Actions;

    /// <summary>
    /// Provides a template for creating the "User Script" category script node.
    /// </summary>
    internal class UserScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        #region Properties

        /// <inheritdoc />
        public override string HelpTopic
        {
            get { return Definitions.HelpUserScriptCategory; }
        }

        #endregion

        #region Interface Implementations

        /// <inheritdoc />
        public override void AddNewItemToParent(string folderPath = null)
        {
            var createWindow = new ScriptDefinitionEditorWindow();
            // If the dialog result is null, Convert.ToBoolean gives false, so that case also
            // returns without creating a script.
            if (!Convert.ToBoolean(WindowManager.ShowCenteredDialog(createWindow)))
            {
                return;
            }

            var newScript = new UserScriptItem();
            newScript.Name = createWindow.ScriptName;
            newScript.DisplayFolder = folderPath;
            // The explicit cast throws InvalidCastException, before anything is added, if
            // Arguments does not hold an ArgumentDescriptor array at runtime; a null value passes
            // through as null.
            newScript.Arguments = (ArgumentDescriptor[])createWindow.Arguments;
            newScript.ReturnType = createWindow.ReturnType;
            // The item is added only after every field from the dialog is set, and it is then
            // handed to the script editor.
            Container.AddChild(newScript);
            Actions.Scripts.Edit(newScript, Definitions.Edit);
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object script)
        {
            // Null and any object that is not a UserScriptItem reach the throw.
            if (!(script is UserScriptItem item))
            {
                throw new ArgumentNullException(Definitions.Dev, "script");
            }

            return new UserScriptNode(item, ModeProvider, Register);
        }

        #endregion
    }
}
