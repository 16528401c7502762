/*
 * Lists user scripts in the explorer. Adding an item opens a definition dialog and, only on
 * confirmation, builds a UserScriptItem from the dialog's values, adds it to the container and
 * opens it for editing. Each child subject is wrapped in a UserScriptNode.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal.Model;
using ScriptNodes;

/// <summary>
/// A node listing the user scripts.
/// </summary>
internal class UserScriptCategoryNode : ScriptCategoryNode
{
    public override string HelpTopic
    {
        get
        {
            return ScriptingResources.ScriptNode_HelpTopic;
        }
    }

    public override void AddNewItemToParent(string pathToFolder = null)
    {
        ScriptDefinitionEditorWindow window = new ScriptDefinitionEditorWindow();
        // ShowDialog returns a nullable bool, and Convert.ToBoolean turns a null result into
        // false, so a cancelled or undecided dialog adds nothing.
        if (Convert.ToBoolean(window.ShowDialog()))
        {
            UserScriptItem item = new UserScriptItem();
            // When no folder path is passed, the item gets a null DisplayFolder.
            item.DisplayFolder = (string)pathToFolder;
            item.Arguments = window.Arguments;
            item.ReturnType = window.ReturnType;
            item.Name = window.ScriptName;

            Container.AddChild(item);

            Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(item, Cognex.Designer.Scripting.Internal.ScriptingResources.Description_DefineOperations, -1, -1, -1);
        }
    }

    protected override IBaseNode CreateNode(object subject)
    {
        UserScriptItem userScriptItem = subject as UserScriptItem;
        if (userScriptItem == null)
        {
            // Thrown both for a null subject and for a subject of any other type.
            throw new ArgumentNullException("subject", "must not be null and is required to be an UserScriptItem object");
        }

        return new UserScriptNode(userScriptItem);
    }
}
