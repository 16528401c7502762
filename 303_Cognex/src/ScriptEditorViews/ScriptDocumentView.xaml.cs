using Cognex.Designer.Scripting.IDE.Documents.Internal;

namespace ScriptEditorViews
{
    /// <summary>
    /// Interaction logic for ScriptDocumentView.xaml.
    /// </summary>
    internal partial class ScriptDocumentView
    {
        /// <summary>
        /// The active script editor.
        /// </summary>
        private IScriptDocumentEditor scriptEditor;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptDocumentView"/> class.
        /// </summary>
        public ScriptDocumentView(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.InitializeComponent();
        }

        /// <inheritdoc />
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (this.ActiveEditor is IScriptDocumentEditor)
            {
                this.properties.SelectedObject = ((IScriptDocumentEditor)this.ActiveEditor).CurrentDefinition;
            }
        }

        /// <inheritdoc />
        protected override void OnEditorChanged()
        {
            base.OnEditorChanged();

            // A non-script editor or no editor yields null here, which also detaches the handler
            // from the previous script editor.
            this.ActiveScriptEditor = this.ActiveEditor as IScriptDocumentEditor;
            if (this.ActiveScriptEditor == null)
            {
                // Clearing the grid keeps the previous script's settings from staying on show
                // after a non-script editor becomes active.
                this.properties.SelectedObject = null;
                return;
            }

            this.properties.SelectedObject = this.ActiveScriptEditor.CurrentDefinition;
        }

        /// <summary>
        /// Gets or sets the active script editor.
        /// </summary>
        private IScriptDocumentEditor ActiveScriptEditor
        {
            get
            {
                return this.scriptEditor;
            }

            set
            {
                // Returning on the same editor keeps the handler from being attached twice, which
                // would refresh the grid twice per change.
                if (this.scriptEditor == value)
                {
                    return;
                }

                // Detaching from the previous editor first stops its definition changes from
                // overwriting the grid once another editor is active.
                if (this.scriptEditor != null)
                {
                    this.scriptEditor.ScriptDefinitionChanged -= this.OnScriptDefinitionChanged;
                }

                this.scriptEditor = value;

                if (this.scriptEditor != null)
                {
                    this.scriptEditor.ScriptDefinitionChanged += this.OnScriptDefinitionChanged;
                }
            }
        }

        /// <summary>
        /// Called when the active script definition has changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnScriptDefinitionChanged(object sender, System.EventArgs e)
        {
            // The handler is attached only while ActiveScriptEditor is non-null, so it can be
            // dereferenced here.
            this.properties.SelectedObject = this.ActiveScriptEditor.CurrentDefinition;
        }
    }
}
