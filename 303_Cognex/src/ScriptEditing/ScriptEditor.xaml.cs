/*
 * Hosts the script editor for one script, identified by Path, of a scriptable subject, and keeps
 * it in step with outside changes. When the subject changes, LoadScript fetches the script
 * definition and SetupScriptEditor configures the embedded editor with it. Renames of referenced
 * component handles and outside modifications of this script set isDirty. When the editor becomes
 * active or visible, a dirty flag leads to a deferred prompt asking whether to reload. SaveChanges
 * compiles through the editor and reports status text, and OnClose prompts for unsaved changes
 * before detaching every subscription.
 */
namespace ScriptEditing
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Cognex.Designer.Core;
    using Cognex.Designer.Editor;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.UI.Utils;
    using System.Windows.Controls;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.ServiceLocator;
    using Cognex.Designer.IDE.Internal.Windows;
    using System.Collections.Generic;

    using ScriptingResources = Cognex.Designer.Scripting.IDE.Properties.Resources;

    /// <summary>
    /// Interaction logic for ScriptEditor.xaml
    /// </summary>
    internal partial class ScriptDocumentEditor : DocumentEditor
    {
        /// <summary>
        /// Custom accessors route subscriptions to the private definitionChanged delegate, which is
        /// raised both after setup and whenever the embedded editor reports a new definition.
        /// </summary>
        public event EventHandler DefinitionChanged
        {
            add
            {
                this.definitionChanged += value;
            }

            remove
            {
                this.definitionChanged -= value;
            }
        }

        #region Members

        private EventHandler definitionChanged;
        private ScriptEditorBase editor;
        private IScriptDefinition scriptDefinition;
        private IScriptableObject scriptableObject;
        /// <summary>
        /// Backing field for ObservedScriptableObject, the object whose ScriptsModified event is
        /// subscribed; kept apart from scriptableObject, which is only assigned and never
        /// subscribed.
        /// </summary>
        private IScriptableObject scriptableObjectField;
        private bool compileResult;
        private string currentMessage;
        /// <summary>
        /// True only while Editor.Save runs, so that OnScriptsModified ignores modifications raised
        /// during this editor's own save.
        /// </summary>
        private bool compileInProgress;
        /// <summary>
        /// Set by a handle rename or an outside modification of this script; cleared after a
        /// successful save or once the reload prompt has run.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Guards against queuing a second reload prompt when activation and a visibility change
        /// both arrive before the first prompt has run.
        /// </summary>
        private bool reloadQueued;
        private bool handlersWired;
        /// <summary>
        /// Distinct handles whose NameChanged event is subscribed, kept so UnSetup can detach
        /// exactly those.
        /// </summary>
        private readonly List<Handle> referencedHandles = new List<Handle>();
        #endregion Members

        #region Properties

        public ScriptEditorBase Editor
        {
            get
            {
                return this.editor;
            }

            set
            {
                // Rewiring happens only on an actual change, so assigning the same editor again
                // does not add a second DefinitionChanged handler.
                if (this.editor != value)
                {
                    if (this.editor != null)
                    {
                        this.editor.DefinitionChanged -= this.EditorOnDefinitionChanged;
                    }

                    this.editor = value;

                    if (this.editor != null)
                    {
                        this.editor.DefinitionChanged += this.EditorOnDefinitionChanged;
                    }
                }
            }
        }

        public IScriptDefinition ScriptDefinition
        {
            get
            {
                return this.scriptDefinition;
            }

            set
            {
                // The old definition is detached before InternalSetup runs, and InternalSetup
                // clears the previously observed handles and observes those of the new value, so a
                // null assignment leaves nothing subscribed.
                if (this.scriptDefinition != null)
                {
                    this.scriptDefinition.ReferencedComponentsChanged -=
                        this.DefinitionOnReferencedComponentsChanged;
                }

                this.scriptDefinition = value;
                this.InternalSetup();

                if (this.scriptDefinition != null)
                {
                    this.scriptDefinition.ReferencedComponentsChanged +=
                        this.DefinitionOnReferencedComponentsChanged;
                }
            }
        }

        public bool CompileResult
        {
            get
            {
                return this.compileResult;
            }

            // Raises the change notification on every assignment, even when the value is
            // unchanged.
            set 
            {
                this.compileResult = value;
                this.RaisePropertyChanged(nameof(this.CompileResult));
            }
        }

        public string CurrentMessage
        {
            get
            {
                return this.currentMessage;
            }

            set
            {
                this.currentMessage = value;
                this.RaisePropertyChanged(nameof(this.CurrentMessage));
            }
        }

        public IScriptableObject ScriptableObject
        {
            get
            {
                return this.scriptableObject;
            }

            set
            {
                this.scriptableObject = value;
            }
        }

        private IScriptableObject ObservedScriptableObject
        {
            get
            {
                return this.scriptableObjectField;
            }

            // Moves the ScriptsModified subscription from the old object to the new one; null
            // detaches it completely.
            set
            {
                if (this.scriptableObjectField != value)
                {
                    if (this.scriptableObjectField != null)
                    {
                        this.scriptableObjectField.ScriptsModified -= this.OnScriptsModified;
                    }

                    this.scriptableObjectField = value;

                    if (this.scriptableObjectField != null)
                    {
                        this.scriptableObjectField.ScriptsModified += this.OnScriptsModified;
                    }
                }
            }
        }

        #endregion Properties

        #region Public members

        /// <summary>
        /// Only the line is passed on, and InternalGoTo asks the editor for that line with -1 for
        /// both remaining arguments.
        /// </summary>
        public void GoToLineNumber(int line, int index1, int index2)
        {
            this.InternalGoTo(line);
        }

        #endregion Public members

        #region DocumentEditor

        protected virtual void InternalGoTo(int line) {
            this.Editor.GoToLine(line, -1, -1);
        }

        protected override void OnDevEnvModeChanged(
            object sender,
            DevEnvModeChangedEventArgs args)
        {
            // The editor can be used only in development mode; in any other mode the whole control
            // is disabled.
            this.IsEnabled = args.Mode == DevEnvMode.Development;
        }
        /// <summary>
        ///     Returns weather this function is visible in test mode or not.
        /// </summary>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }
    
        protected override void OnActiveSet()
        {
            base.OnActiveSet();

            this.ReleaseOrSetupCompiler();
        }

        private void ReleaseOrSetupCompiler()
        {
            // Nothing happens while hidden; the check is repeated from OnIsVisibleChanged once the
            // editor is shown.
            if (this.IsVisible)
            {
                if (!this.isDirty || this.reloadQueued)
                {
                    return;
                }

                this.reloadQueued = true;
                // The prompt is deferred through the dispatcher rather than shown inside the
                // activation or visibility callback.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        if (MessageBox.Show(ScriptingResources.TheScriptHasBeenModifiedOutsideOfTheEditorWould, ScriptingResources.Reload, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // Answering Yes discards the editor contents: the definition is
                            // fetched again and the editor rebuilt. The finally block clears
                            // isDirty for either answer, so after No the outside change no longer
                            // counts toward GetHasContentChanged.
                            this.ScriptDefinition = this.ScriptableObject.GetDefinition(this.Path);
                            this.SetupScriptEditor();
                        }
                    }
                    finally
                    {
                        this.isDirty = false;
                        this.reloadQueued = false;
                    }
                }));
            }
        }

        /// <summary>
        /// If a new subject is being set, you might want to reset your object
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // Observation moves to the new subject, or stops if it is not an IScriptableObject,
            // before the old handle subscriptions are cleared.
            this.ObservedScriptableObject = this.Subject as IScriptableObject;
            this.UnSetup();

            if (this.Subject != null)
            {
                this.LoadScript();
            }
            else
            {
                this.editorContent.Child = null;
            }
        }
        /// <summary>
        ///     Returns wether the subject of this editor has unsaved changed
        /// </summary>
        protected override bool GetHasContentChanged()
        {
            // Outside changes count as unsaved content, so a renamed handle or a modified script
            // triggers the save prompt on close even if the text is untouched.
            return this.isDirty ||
                   (this.Editor != null &&
                    this.Editor.HasChanged());
        }

        /// <summary>
        /// Deletes script from editor and subject using the Toolbar Button
        /// </summary>
        protected virtual void RemoveScript()
        {
            // The script is removed through the editor first, then the document manager closes
            // this editor for the same subject and path.
            this.Editor.Remove();
            var handle = Locator.Current.GetInstance<IDocumentManager>(null);
            handle.CloseEditor(this.Subject, this.Path);
        }

        /// <summary>
        /// Closes the editor, asking whether unsaved changes are to be saved
        /// </summary>
        protected override void OnClose()
        {
            // Cancel and a failed save both return early, leaving every subscription in place so
            // the editor stays usable.
            if (this.ContentChanged)
            {
                var result = UnsavedChangesDialog.ShowUnsavedChanges(new[] { this.Title });
                if (result == SaveDialogResult.Cancel)
                {
                    return;
                }

                if (result == SaveDialogResult.DontSave)
                {
                    base.OnClose();
                    // Discarding changes also clears the project errors recorded under the
                    // editor's ID.
                    ProjectErrors.ClearErrors(this.Editor.ID);
                }
                else if (this.SaveChanges())
                {
                    base.OnClose();
                }
                else
                {
                    return;
                }
            }
            else
            {
                base.OnClose();
            }

            // Teardown order: Editor = null detaches DefinitionChanged, ScriptDefinition = null
            // detaches ReferencedComponentsChanged and clears the handle subscriptions, and
            // ObservedScriptableObject = null detaches ScriptsModified.
            this.Editor = null;
            this.ScriptDefinition = null;
            this.UnSetup();
            this.ObservedScriptableObject = null;
        }


        /// <summary>
        /// Saves the script and shows the processing result in the control.
        /// <seealso cref="Cognex.Designer.Scripting.Internal.IScriptDefinition"/>.
        /// </summary>
        /// <returns>Whether the script could be saved or not.</returns>
        protected override bool SaveChanges()
        {
            try
            {
                // The processing text is set, and DoEvents lets it render, before the save blocks
                // the UI thread.
                this.CurrentMessage = this.Editor.ProcessingStateText;

                // Allow the user to get a warm fuzzy as compiling takes some time.
                WpfApplication.DoEvents();

                this.compileInProgress = true;

                // Resetting to false first means that if Save throws, the finally block still sees
                // false and shows the failure text before the exception propagates.
                this.CompileResult = false;
                this.CompileResult = this.Editor.Save();
            }
            finally
            {
                // The flag is cleared in finally so that later outside modifications are noticed
                // again even after a failed or throwing save.
                this.compileInProgress = false;

                if (this.CompileResult)
                {
                    this.isDirty = false;
                    this.CurrentMessage = this.Editor.SuccesfulProcessingText;
                }
                else
                {
                    this.CurrentMessage = this.Editor.ProcessingFailedText;
                }
            }

            return this.CompileResult;
        }

        #region Setup

        /// <summary>
        /// Clears all handles of the referenced components
        /// </summary>
        private void UnSetup()
        {
            // Detaches every handle recorded by InternalSetup; the list holds each handle only
            // once, so one removal per entry is enough.
            foreach (var handle in this.referencedHandles)
            {
                handle.NameChanged -=
                    this.OnHandleNameChanged;
            }
            this.referencedHandles.Clear();
        }

        /// <summary>
        /// Observes the handles of the components referenced by the script definition
        /// </summary>
        private void InternalSetup()
        {
            this.UnSetup();
            if (this.ScriptDefinition == null)
            {
                return;
            }
            int oldPtr = -1;
            // Sorting by Ptr puts references to the same handle next to each other, so comparing
            // with the previous Ptr skips duplicates. For example, Ptrs 7, 3, 7 sort to 3, 7, 7,
            // and handles 3 and 7 are each subscribed once.
            foreach (var item in this.ScriptDefinition.ReferencedComponents.OrderBy(r => r.Handle.Ptr))
            {
                if (item.Handle.Ptr == oldPtr)
                {
                    continue;
                }
                item.Handle.NameChanged +=
                    this.OnHandleNameChanged;
                this.referencedHandles.Add(item.Handle);
                oldPtr = item.Handle.Ptr;
            }
        }

        /// <summary>
        /// Is called, when a handles name changes.
        /// </summary>
        /// <param name="sender">Handle.</param>
        /// <param name="e">Argument of renaming.</param>
        private void OnHandleNameChanged(object sender, NameChangedEventArgs e)
        {
            // Only marks the editor dirty; the reload prompt follows on the next activation or
            // visibility change.
            this.isDirty = true;
        }

        private void WireEventHandlers()
        {
            // Makes wiring idempotent, so repeated calls do not subscribe the buttons and events
            // twice.
            if (this.handlersWired)
            {
                return;
            }

            this.handlersWired = true;
            this.Loaded += this.OnLoaded;
            this.SaveButton.Click += this.SaveButtonOnClick;
            this.DeleteButton.Click += this.DeleteButtonOnClick;
            this.IsVisibleChanged += this.OnIsVisibleChanged;
        }
        #endregion Setup

        private void SaveButtonOnClick(object sender, RoutedEventArgs e)
        {
            this.SaveChanges();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }


        private void DeleteButtonOnClick(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.ShowQuestion(ScriptingResources.AreYouSureYouWishToDeleteThisScript,
                ScriptingResources.DeleteScript) == MessageBoxResult.Yes)
            {
                RemoveScript();
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.ReleaseOrSetupCompiler();
        }

        /// <summary>
        /// Saves the script when F6 is pressed in development mode.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Acts only on F6 in development mode; any other key is left unhandled for further
            // processing.
            if (e.Key != Key.F6)
            {
                return;
            }

            if (this.DevEnvModeProvider.Mode != DevEnvMode.Development)
            {
                return;
            }

            this.SaveChanges();
            e.Handled = true;
        }

        private void EditorOnDefinitionChanged(object sender, EventArgs e)
        {
            // Taking the editor's definition through the property setter re-observes its
            // referenced handles before external listeners are notified.
            this.ScriptDefinition = this.Editor.Definition;
            this.definitionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Performs Setup of ScriptEditor
        /// </summary>
        private void SetupScriptEditor()
        {
            // The XAML-declared editor is reused. Its subject, path, definition and script point
            // are assigned before Update, and the Editor setter attaches DefinitionChanged.
            ScriptEditorBase se = this.scriptEditor;
            se.ScriptableObject = this.ScriptableObject;
            se.Path = this.Path;
            se.Definition = this.ScriptDefinition;
            se.ScriptPoint = this.ScriptableObject.ScriptPoints.GetScriptPoint(this.Path);
            this.editorContent.Child = se;
            this.Editor = se;
            this.Editor.Update();
            // The header is read after Update, so it reflects the newly assigned definition.
            this.HeaderTextBox.Text = this.Editor.Header;
            this.definitionChanged?.Invoke(this, new EventArgs());
        }
        #region Eventhandlers

        private void DefinitionOnReferencedComponentsChanged(object sender, EventArgs e)
        {
            // The set of referenced components changed, so observed handles are rebuilt from the
            // current definition.
            this.InternalSetup();
        }
        /// <summary>
        /// Called when scripts of Scriptable are modified outside of the editor. Compares name and own script number.
        /// </summary>
        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // Compares the script ID with Path ignoring case; events for other scripts of the same
            // object are ignored.
            if (string.Compare(e.ScriptID, this.Path, true) != 0)
            {
                return;
            }

            // Only Modified actions mark the editor dirty; other actions on this script ID leave
            // it unchanged.
            if (e.Action != ScriptReferenceModifiedEventArgs.ActionType.Modified)
            {
                return;
            }

            if(this.compileInProgress)
            {
                return;
            }

            this.isDirty = true;
        }

        /// <summary>
        /// Loads the script of the subject and sets up the editor for it.
        /// </summary>
        private void LoadScript()
        {
            // Requires a subject implementing IScriptableObject, because GetDefinition is called
            // on the result of the cast.
            this.ScriptableObject = this.Subject as IScriptableObject;
            this.ScriptDefinition = this.ScriptableObject.GetDefinition(this.Path);
            this.SetupScriptEditor();
        }
        #endregion Eventhandlers
        #endregion DocumentEditor
    }
}
