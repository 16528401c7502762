/*
 * Explorer category node for user scripts. AddNewItemToParent shows a script-definition dialog. On
 * confirmation it builds a UserScriptItem from the dialog's name, return type and arguments, adds
 * it to the container and opens it in the editor with a content template. CreateNode wraps each
 * UserScriptItem in a UserScriptNode and rejects any other object.
 */
using System;

using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.IDE.Internal.Explorer.Nodes;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace ScriptCategories
{
    class UserScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic
        {
            get
            {
                return HelpTopics.UserScriptOverview;
            }
        }

        public override void AddNewItemToParent( string folderPath = null )
        {
            ScriptDefinitionEditorWindow window = new ScriptDefinitionEditorWindow( );
            // Convert.ToBoolean yields false for a null or false result, so only a confirmed
            // dialog creates a script.
            if( Convert.ToBoolean( WindowManager.ShowCenteredDialog( window ) ) ) {
                UserScriptItem newItem = new UserScriptItem( );
                newItem.Name = window.ScriptName;
                newItem.ReturnType = window.ReturnType;
                newItem.Arguments = window.Arguments;

                // folderPath is null when the caller passes no folder.
                newItem.DisplayFolder = folderPath;

                // The item joins the container before editing starts, so the editor opens on an
                // item that is already part of the project.
                Container.AddChild( newItem );
                Scripts.Edit(newItem, ScriptAndFunctions.NewItem_ScriptContentTemplate);
            }
        }

        protected override IBaseNode CreateNode( object baseObject )
        {
            UserScriptItem data = baseObject as UserScriptItem;
            if( data != null ) {
                return new UserScriptNode(data, ModeProvider, Register);
            }

            // Any object that is not a UserScriptItem, including null, ends in this exception
            // rather than in a null node.
            throw new ArgumentNullException( "data", "inner object is not ScriptInternalRepresentation" );
        }
    }
}
