/*
 * Shows the current definition of the active script document editor in the `properties` grid and
 * keeps it up to date. `OnEditorChanged` moves the `ScriptDefinitionChanged` subscription to the
 * new editor through `ActiveScriptDocumentEditor`, then fills the grid. `OnSubjectChanged` only
 * re-reads the definition from the editor already active.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using System;
using System.Windows.Markup;

namespace PropertyEditors
{
    internal partial class ScriptPropertyEditor : EditorContent
    {
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (ActiveEditor != null)
            {
                // An active editor that is not a script document editor clears the grid.
                properties.SelectedObject = (ActiveEditor as IScriptDocumentEditor)?.CurrentDefinition;
            }
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();

            // An editor that is not an `IScriptDocumentEditor` casts to null, which detaches the
            // handler from the previous editor and attaches it to none.
            ActiveScriptDocumentEditor = ActiveEditor as IScriptDocumentEditor;

            if (ActiveEditor != null)
            {
                properties.SelectedObject = (ActiveEditor as IScriptDocumentEditor)?.CurrentDefinition;
                return;
            }

            // With no active editor at all, the grid is emptied.
            properties.SelectedObject = null;
        }

        private IScriptDocumentEditor ActiveScriptDocumentEditor
        {
            get => documentEditor;
            set
            {
                // Assigning the same editor again returns early, so the handler is never added
                // twice to one editor.
                if (documentEditor == value)
                    return;

                if (documentEditor != null)
                    documentEditor.ScriptDefinitionChanged -= OnScriptDefinitionChanged;

                documentEditor = value;

                if (documentEditor == null)
                    return;

                documentEditor.ScriptDefinitionChanged += OnScriptDefinitionChanged;
            }
        }

        private void OnScriptDefinitionChanged(object sender, EventArgs e)
        {
            // The handler is attached only to a non-null editor and is removed when that editor is
            // replaced.
            properties.SelectedObject = ActiveScriptDocumentEditor.CurrentDefinition;
        }
    }
}
