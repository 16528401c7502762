/*
 * Keeps a property grid showing the script definition of the active editor when that editor is a
 * script document editor, and clears it otherwise. Editor changes go through CurrentEditor, which
 * moves the definition-changed subscription to the new editor so the grid refreshes whenever the
 * tracked editor reports a new definition. Subject changes only re-read the definition and leave
 * the grid as it is when no editor is active.
 */
using System;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting.IDE.Documents.Internal;

namespace ScriptPropertyPane
{
	internal partial class ScriptEditorPane : EditorContent
	{
		public ScriptEditorPane(IDevEnvModeProvider modeProvider) : base(modeProvider)
		{
			this.InitializeComponent();
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			// With no active editor the grid keeps its previous object; clearing it is left to
			// OnEditorChanged.
			if (base.ActiveEditor != null)
			{
				this.properties.SelectedObject = (base.ActiveEditor is IScriptDocumentEditor) ? ((IScriptDocumentEditor)base.ActiveEditor).CurrentDefinition : null;
				return;
			}
		}

		protected override void OnEditorChanged()
		{
			base.OnEditorChanged();
			this.CurrentEditor = (base.ActiveEditor as IScriptDocumentEditor);
			if (this.currentEditor != null)
			{
				this.properties.SelectedObject = this.currentEditor.CurrentDefinition;
				return;
			}
			this.properties.SelectedObject = null;
		}

		private IScriptDocumentEditor CurrentEditor
		{
			get
			{
				return this.currentEditor;
			}
			set
			{
				// Returning on the same editor stops the handler from being subscribed twice,
				// which would refresh the grid twice per change.
				if (this.currentEditor == value)
				{
					return;
				}
				// Unsubscribing first stops a replaced editor from still driving this pane's grid.
				if (this.currentEditor != null)
				{
					this.currentEditor.ScriptDefinitionChanged -= this.OnCurrentEditorDefinitionChanged;
				}
				this.currentEditor = value;
				if (this.currentEditor != null)
				{
					this.currentEditor.ScriptDefinitionChanged += this.OnCurrentEditorDefinitionChanged;
				}
			}
		}

		private void OnCurrentEditorDefinitionChanged(object sender, EventArgs e)
		{
			this.properties.SelectedObject = this.currentEditor.CurrentDefinition;
		}

		private IScriptDocumentEditor currentEditor;
	}
}
