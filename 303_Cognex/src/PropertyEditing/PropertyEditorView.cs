/*
 * Keeps a property grid showing the current definition of the active editor. Subject changes
 * refresh the grid directly. When the editor changes, the CurrentEditor setter moves a
 * script-definition-changed subscription from the old host to the new one, so later definition
 * changes also refresh the grid.
 */
using System;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Explorer;
using System.Windows;
using Cognex.Designer.Core;
using System.Windows.Controls;
using Cognex.Designer.Editor;
using Cognex.Designer.Utils;
using System.Windows.Markup;
using Cognex.Designer.Scripting;

namespace PropertyEditing
{
    internal partial class PropertyEditorView : EditorContent, IComponentConnector
    {
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            if (ActiveEditor == null)
            {
                return;
            }
            // An active editor that is not an EditorHost makes this null, which clears the grid.
            properties.SelectedObject = (ActiveEditor as EditorHost)?.GetCurrentDefinition();
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();
            // Assigning through the property moves the subscription; a non-host editor gives null
            // and clears the grid below.
            CurrentEditor = ActiveEditor as EditorHost;
            if ((object)CurrentEditor == null)
            {
                properties.SelectedObject = null;
                return;
            }
            properties.SelectedObject = CurrentEditor.GetCurrentDefinition();
        }

        private EditorHost CurrentEditor
        {
            get
            {
                return currentEditor;
            }
            set
            {
                // Assigning the same host again returns here, so the handler is never added twice.
                if ((object)currentEditor == (object)value)
                {
                    return;
                }
                if ((object)currentEditor != null)
                {
                    // A new delegate over the same instance method compares equal to the one
                    // added, so this removes it.
                    currentEditor.RemoveScriptDefinitionChangedHandler(new EventHandler(OnEditorSubjectChanged));
                }
                currentEditor = value;
                if ((object)currentEditor != null)
                {
                    currentEditor.AddScriptDefinitionChangedHandler(new EventHandler(OnEditorSubjectChanged));
                }
            }
        }

        private void OnEditorSubjectChanged(object sender, EventArgs e)
        {
            // Runs only while a non-null host is subscribed, so CurrentEditor is set here.
            properties.SelectedObject = CurrentEditor.GetCurrentDefinition();
        }
    }
}
