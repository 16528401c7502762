/*
 * Hosts a script editor inside an IDE document window and passes most document behaviour through
 * to it. The constructor builds the inner ScriptEditor and places it in ContentControl. The event
 * and the Editor, Password and CurrentDefinition members forward straight to that editor. The
 * lifecycle overrides keep it in step with the document: subject changes push the Path and Subject
 * down, activation checks for outside changes, closing asks the editor first, and removal disposes
 * it.
 */
namespace ScriptEditing {
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.IDE.Documents.Internal;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.UI.Utils;
    using System;
    using System.Collections.Generic;
    using System.Security;
    using System.Windows;
    using System.Windows.Controls;


    internal partial class ScriptEditorDocument : Cognex.Designer.IDE.Documents.DocumentEditor, Cognex.Designer.Scripting.IDE.Documents.Internal.IScriptDocumentEditor {

        /// <summary>
        /// Created once in the constructor and disposed in Remove; every forwarding member below
        /// depends on it.
        /// </summary>
        private readonly Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor scriptEditor;

        public ScriptEditorDocument(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider, Cognex.Designer.Scripting.IDE.Internal.ScriptEditorBase editor, System.Collections.Generic.IEnumerable<Cognex.Designer.Scripting.IDE.Documents.Internal.IScriptEditorExtensionToolbarProvider> toolbarProviders) :
                base(modeProvider) {
            // Must run before ContentControl is used further down, since that control comes from
            // the markup this call loads.
            this.InitializeComponent();
            base.IconSource = Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(global::Resources.StringTable.zCdnVlyvLD(5642), 0);
            this.scriptEditor = new Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor(modeProvider, editor, toolbarProviders);
            this.ContentControl.Content = this.scriptEditor;
        }

        /// <summary>
        /// Add and remove go straight to the inner editor, so handlers are stored and raised there,
        /// not on this document.
        /// </summary>
        public event System.EventHandler ScriptDefinitionChanged {
            add {
                this.scriptEditor.ScriptDefinitionChanged += value;
            }
            remove {
                this.scriptEditor.ScriptDefinitionChanged -= value;
            }
        }

        /// <summary>
        /// The underlying script editor control.
        /// </summary>
        public Cognex.Designer.Scripting.IDE.Internal.ScriptEditorBase Editor {
            get {
                return this.scriptEditor.Editor;
            }
        }

        /// <summary>
        /// The password that should be used by the editor.
        /// </summary>
        public System.Security.SecureString Password {
            set {
                this.scriptEditor.Password = value;
            }
        }

        /// <summary>
        /// Get the scripting definition for the content in the editor.
        /// </summary>
        public Cognex.Designer.Scripting.Internal.IScriptDefinition CurrentDefinition {
            get {
                return this.scriptEditor.CurrentDefinition;
            }
        }

        /// <summary>
        /// Disposes the inner editor before the base removal, so it is not used again after the
        /// document is gone.
        /// </summary>
        public override void Remove() {
            this.scriptEditor.Dispose();
            base.Remove();
        }

        /// <summary>
        /// The third argument is ignored; the work is queued on the Dispatcher, so activation,
        /// navigation and focus run later rather than inside the caller.
        /// </summary>
        public void ActivateAt(int line, int column, int unused) {
            this.Dispatcher.BeginInvoke(new System.Action(() => {
                this.IsActive = true;
                this.Editor.GoToLine(line, column, -1);
                Cognex.Designer.UI.Utils.WpfApplication.DoEvents();
                this.Editor.Focus();
            }), new object[0]);
        }

        /// <summary>
        /// Calls the base close directly, so the CanClose check in the OnClose override below is
        /// skipped.
        /// </summary>
        public override void ForceClose() {
            base.OnClose();
        }

        protected override void OnDevEnvModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs e) {
            // Editing is enabled only in Program mode; every other mode disables the document.
            this.IsEnabled = e.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program;
        }

        protected override bool GetIsVisibleInTestMode() {
            return true;
        }

        protected override void OnActiveSet() {
            base.OnActiveSet();
            this.scriptEditor.CheckForOutsideModification();
        }

        protected override bool GetHasContentChanged() {
            return this.scriptEditor.HasContentChanged;
        }

        protected override void OnClose() {
            // If the editor refuses, for example when the user cancels, the document stays open.
            if (this.scriptEditor.CanClose(base.Title)) {
                base.OnClose();
            }
        }

        protected override bool SaveChanges() {
            return this.scriptEditor.SaveChanges();
        }

        protected override void OnSubjectChanged() {
            // The base runs first so that base.Path and base.Subject are current before being
            // copied; a subject that is not an IScriptableObject becomes null through the as cast.
            base.OnSubjectChanged();
            this.scriptEditor.Path = base.Path;
            this.scriptEditor.Subject = (base.Subject as Cognex.Designer.Scripting.Internal.IScriptableObject);
        }
    }
}
