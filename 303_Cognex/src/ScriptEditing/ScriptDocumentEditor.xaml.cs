/*
 * Hosts a script editor as an IDE document. The document wraps the given ScriptEditorBase in a
 * ScriptEditor placed in its content area. It forwards the definition-changed event, password,
 * current definition, change tracking, saving and the close check to that wrapper. Subject and
 * path changes are copied into the wrapper. Mode changes enable editing only in Design mode.
 */
namespace ScriptEditing {
    
    
    /// <summary>
    /// ScriptDocumentEditor
    /// </summary>
    internal partial class ScriptDocumentEditor : Cognex.Designer.IDE.Documents.DocumentEditor, Cognex.Designer.Scripting.IDE.Documents.Internal.IScriptDocumentEditor {
        
        /// <summary>
        /// Owned by this document and disposed in Remove.
        /// </summary>
        private readonly Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor mScriptEditor;
        
        /// <summary>
        /// ScriptDocumentEditor Constructor
        /// </summary>
        public ScriptDocumentEditor(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider, Cognex.Designer.IDE.Internal.IDevEnvViewManager viewManager, Cognex.Designer.Scripting.IDE.Internal.ScriptEditorBase editor, System.Collections.Generic.IEnumerable<Cognex.Designer.Scripting.IDE.Documents.Internal.IScriptEditorExtensionToolbarProvider> toolbarExtensions) : 
                base(modeProvider, viewManager) {
            this.InitializeComponent();
            this.IconSource = Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage("ScriptingEditor16x16.png");
            this.mScriptEditor = new Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor(modeProvider, editor, toolbarExtensions);
            this.ContentControl.Content = this.mScriptEditor;
        }
        
        /// <summary>
        /// Handlers attach directly to the inner editor's event, so they are raised with the inner
        /// editor as sender.
        /// </summary>
        public event System.EventHandler ScriptDefinitionChanged {
            add {
                this.mScriptEditor.ScriptDefinitionChanged += value;
            }
            remove {
                this.mScriptEditor.ScriptDefinitionChanged -= value;
            }
        }
        
        public Cognex.Designer.Scripting.IDE.Internal.ScriptEditorBase Editor {
            get {
                return this.mScriptEditor.Editor;
            }
        }
        
        public System.Security.SecureString Password {
            set {
                this.mScriptEditor.Password = value;
            }
        }
        
        public Cognex.Designer.Scripting.Internal.IScriptDefinition CurrentDefinition {
            get {
                return this.mScriptEditor.CurrentDefinition;
            }
        }
        
        public override void Remove() {
            // The inner editor is disposed before the base removal runs.
            this.mScriptEditor.Dispose();
            base.Remove();
        }
        
        /// <summary>
        /// Deferred through the dispatcher so activation and navigation run after pending UI work.
        /// </summary>
        public void ActivateAt(int lineNumber, int startIndex, int length) {
            this.Dispatcher.BeginInvoke(new System.Action(() => {
                this.IsActive = true;
                this.Editor.GoToLine(lineNumber, startIndex, length);
                // Lets pending UI work finish between moving to the line and focusing, so the
                // focus lands on the updated view.
                global::Cognex.Designer.UI.Utils.WpfApplication.DoEvents();
                this.Editor.Focus();
            }));
        }
        
        public override void ForceClose() {
            // Calls the base close directly, skipping the CanClose check in the OnClose override
            // below, so unsaved changes are not asked about.
            base.OnClose();
        }
        
        protected override void OnDevEnvModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs e) {
            // Any mode other than Design disables the editor. It stays visible in test mode
            // through GetIsVisibleInTestMode, but it is read-only there.
            this.IsEnabled = (e.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Design);
        }
        
        protected override bool GetIsVisibleInTestMode() {
            return true;
        }
        
        protected override void OnActiveSet() {
            // Each activation checks for edits made outside the editor before giving the editor
            // keyboard focus.
            this.mScriptEditor.CheckForOutsideModification();
            this.Editor.Focus();
        }
        
        protected override bool GetHasContentChanged() {
            return this.mScriptEditor.HasContentChanged;
        }
        
        protected override void OnClose() {
            // When CanClose returns false, for example when the user cancels, the document stays
            // open.
            if (this.mScriptEditor.CanClose(this.Title)) {
                base.OnClose();
            }
        }
        
        protected override bool SaveChanges() {
            return this.mScriptEditor.SaveChanges();
        }
        
        protected override void OnSubjectChanged() {
            // The base runs first so that Path and Subject already hold their new values when they
            // are copied.
            base.OnSubjectChanged();
            this.mScriptEditor.Path = this.Path;
            // A subject that is not an IScriptableObject reaches the inner editor as null.
            this.mScriptEditor.Subject = (this.Subject as Cognex.Designer.Scripting.Internal.IScriptableObject);
        }
    }
}
