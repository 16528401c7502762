/*
 * Keeps the property grid showing the script definition of the active editor, and refreshes it
 * when that definition changes. OnEditorChanged tracks the active script editor through the
 * ScriptEditor setter, which moves the definition-changed subscription from the old editor to the
 * new one. OnDefinitionChanged then reloads the grid from that editor.
 */
using System;
using Cognex.Designer.IDE.ToolWindows;
using ScriptEditing;

namespace PropertyEditorView
{
  internal partial class PropertyGridEditor : Cognex.Designer.IDE.ToolWindows.EditorContent
  {
    private ScriptDocumentEditor _scriptEditor;

    private ScriptDocumentEditor ScriptEditor
    {
      get
      {
        return this._scriptEditor;
      }
      set
      {
        // Assigning the same editor again returns early, so its handler is never removed and
        // re-added. Unsubscribing before the swap keeps a replaced editor from still reloading the
        // grid.
        if (this._scriptEditor == value)
          return;
        if (this._scriptEditor != null)
          this._scriptEditor.RemoveDefinitionChangedHandler(new EventHandler(this.OnDefinitionChanged));
        this._scriptEditor = value;
        if (this._scriptEditor != null)
          this._scriptEditor.AddDefinitionChangedHandler(new EventHandler(this.OnDefinitionChanged));
      }
    }

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      if (this.ActiveEditor == null)
        return;
      // An active editor that is not a script editor clears the grid.
      this.properties.SelectedObject = (this.ActiveEditor as ScriptDocumentEditor)?.GetScriptDefinition();
    }

    protected override void OnEditorChanged()
    {
      base.OnEditorChanged();
      this.ScriptEditor = this.ActiveEditor as ScriptDocumentEditor;
      if (this.ScriptEditor == null)
        this.properties.SelectedObject = null;
      else
        this.properties.SelectedObject = this.ScriptEditor.GetScriptDefinition();
    }

    private void OnDefinitionChanged(object sender, EventArgs e)
    {
      // This runs only while subscribed, so ScriptEditor is not null here.
      this.properties.SelectedObject = this.ScriptEditor.GetScriptDefinition();
    }
  }
}
