/*
 * Shows the active script editor's current definition in a property grid and keeps it in step. The
 * Editor property moves the ScriptDefinitionChanged subscription from the old editor to the new
 * one. Each editor change, subject change or definition change sets the grid's SelectedObject
 * again.
 */
using System;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting.IDE.Documents.Internal;

namespace ScriptPropertyEditors
{
    internal partial class ScriptPropertiesView : EditorContent
    {
        private IScriptDocumentEditor currentEditor;

        public ScriptPropertiesView(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.InitializeComponent();
        }

        private IScriptDocumentEditor Editor
        {
            get
            {
                return this.currentEditor;
            }

            set
            {
                // Setting the same editor again returns early, so the handler is never subscribed
                // twice to one editor.
                if (this.currentEditor == value)
                    return;

                // Unsubscribing stops the old editor's later changes from overwriting the grid for
                // the new one.
                if (this.currentEditor != null)
                    this.currentEditor.ScriptDefinitionChanged -= this.OnScriptChanged;

                this.currentEditor = value;

                if (this.currentEditor != null)
                    this.currentEditor.ScriptDefinitionChanged += this.OnScriptChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // Without an active editor the grid keeps what it showed before, unlike
            // OnEditorChanged, which clears it.
            if (this.ActiveEditor == null)
                return;

            IScriptDocumentEditor scriptEditor = this.ActiveEditor as IScriptDocumentEditor;
            this.properties.SelectedObject = scriptEditor != null ? scriptEditor.CurrentDefinition : null;
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();
            this.Editor = this.ActiveEditor as IScriptDocumentEditor;

            if (this.Editor != null)
            {
                this.properties.SelectedObject = this.Editor.CurrentDefinition;
            }
            else
            {
                this.properties.SelectedObject = null;
            }
        }

        private void OnScriptChanged(object s, EventArgs args)
        {
            // Editor is not null here, since the handler is attached only while an editor is set.
            this.properties.SelectedObject = this.Editor.CurrentDefinition;
        }
    }

}
