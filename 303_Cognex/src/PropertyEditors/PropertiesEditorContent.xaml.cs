/*
 * Keeps a property grid showing the script definition of the active script document editor. When
 * the editor changes, the TheScriptEditor setter moves the ScriptChanged subscription from the old
 * editor to the new one. Every script change, subject change and editor change reselects the
 * definition, and a non-script editor leaves the grid empty.
 */
using ScriptEditing;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace PropertyEditors
{
    /// <summary>
    /// Interaction logic for PropertiesEditorContent.xaml
    /// </summary>
    internal partial class PropertiesEditorContent
    {
        /// <summary>
        /// Backing field for TheScriptEditor; only that setter changes it, so event subscriptions
        /// stay balanced.
        /// </summary>
        private ScriptDocumentEditor activeProvider;

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // An active editor other than a ScriptDocumentEditor clears the grid.
            if (base.ActiveEditor != null)
            {
                this.properties.SelectedObject = (base.ActiveEditor as ScriptDocumentEditor)?.ScriptDefinition;
            }
        }

        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();

            this.TheScriptEditor = base.ActiveEditor as ScriptDocumentEditor;

            if (this.TheScriptEditor != null)
            {
                this.properties.SelectedObject = this.TheScriptEditor.ScriptDefinition;
                return;
            }

            this.properties.SelectedObject = null;
        }

        private ScriptDocumentEditor TheScriptEditor
        {
            get { return activeProvider; }
            set
            {
                // Returning early for the same instance stops the handler from being attached
                // twice.
                if (activeProvider == value)
                {
                    return;
                }

                // Unsubscribing the old editor stops its later script changes from overwriting the
                // grid after a switch.
                if (activeProvider != null)
                {
                    activeProvider.ScriptChanged -= TheScriptChanged;
                }

                activeProvider = value;

                if (activeProvider != null)
                {
                    activeProvider.ScriptChanged += TheScriptChanged;
                }
            }
        }

        private void TheScriptChanged(object sender, EventArgs e)
        {
            this.properties.SelectedObject = TheScriptEditor.ScriptDefinition;
        }
    }
}
