#region Using directives

using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Resources = Cognex.Designer.Scripting.IDE.Properties.Resources;

#endregion

namespace ScriptDocuments
{
    /// <summary>
    /// Interaction logic for ScriptEditor.xaml
    /// </summary>
    internal partial class ScriptDocumentEditor : DocumentEditor
    {
        #region Fields

        private ScriptEditorBase editor;
        private IScriptDefinition definition;
        private IScriptableObject scriptableObject;
        private IScriptableObject linkedScriptableObject;
        private bool compileResult;
        private string currentMessage;
        private bool isSaving;
        private bool saveHooked;
        private readonly List<Handle> handleList = new List<Handle>();

        #endregion Fields

        #region Events

        /// <summary>
        /// Gets fired after the editor has been refreshed or its definition changed.
        /// </summary>
        public event EventHandler Refreshed;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the definition shown in this document.
        /// </summary>
        /// <value>The definition.</value>
        public IScriptDefinition Definition
        {
            get { return definition; }

            set
            {
                // The handler is taken off the old definition first, so a replaced definition no
                // longer triggers SetReferences on this pane.
                if (definition != null)
                {
                    definition.ReferencedComponentsChanged -= OnDefinitionChanged;
                }

                definition = value;
                // References are rebuilt before the new definition's event is hooked, so
                // ReferenceNameChanged is wired for the new definition's handles only.
                SetReferences();

                if (definition != null)
                {
                    definition.ReferencedComponentsChanged += OnDefinitionChanged;
                }
            }
        }

        /// <summary>
        /// Gets or sets the ScriptableObject that contains the definition.
        /// </summary>
        /// <value>The ScriptableObject.</value>
        public IScriptableObject ScriptableObject
        {
            get { return scriptableObject; }
            set { scriptableObject = value; }
        }

        /// <summary>
        /// Gets or sets the currently active editor.
        /// </summary>
        /// <value>The editor.</value>
        public ScriptEditorBase Editor
        {
            get { return editor; }

            set
            {
                if (editor != value)
                {
                    if (editor != null)
                    {
                        editor.DefinitionChanged -= OnEditorDefinitionChanged;
                    }

                    editor = value;

                    if (editor != null)
                    {
                        editor.DefinitionChanged += OnEditorDefinitionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the compilation has succeeded.
        /// </summary>
        /// <value>
        /// 	<see langword="true"/> if compilation succeeded; otherwise, <see langword="false"/>.
        /// </value>
        public bool CompileResult
        {
            get { return compileResult; }
            set
            {
                compileResult = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets or sets the current message.
        /// </summary>
        /// <value>The current message.</value>
        public string CurrentMessage
        {
            get { return currentMessage; }
            set
            {
                currentMessage = value;
                RaisePropertyChanged("Status");
            }
        }

        /// <summary>
        /// Goes to the specified line.
        /// </summary>
        /// <param name="linenr">The line number.</param>
        /// <param name="startchar">The start character (not used).</param>
        /// <param name="endchar">The end character (not used).</param>
        public void GoToLine2(int linenr, int startchar, int endchar)
        {
            InternalGoTo(linenr);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Removes this instance.
        /// </summary>
        public override void Remove()
        {
            base.Remove();

            // Clearing Editor and Definition removes this pane's handlers from both, and
            // UnwireDependentScripts releases the name-change handlers. Clearing ScriptObject
            // removes the ScriptsModified handler from the watched object.
            Editor = null;
            Definition = null;
            UnwireDependentScripts();
            ScriptObject = null;
        }

        /// <summary>
        /// Goes to the specified line.
        /// </summary>
        protected virtual void InternalGoTo(int linenr)
        {
            // -1 is passed for both character positions, as GoToLine2 ignores its start and end
            // characters.
            this.Editor.GoToLine(linenr, -1, -1);
        }

        /// <summary>
        /// Called when [dev env mode changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs"/> instance containing the event data.</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Editing is possible only in design mode. In other modes the whole pane is disabled.
            this.IsEnabled = ( e.Mode == DevEnvMode.Program );
        }

        /// <summary>
        /// Determines whether this instance [can get visible in test mode].
        /// </summary>
        /// <returns><c>true</c> if this instance [can get visible in test mode]; otherwise, <c>false</c>.</returns>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Updates only if active and dirty.
        /// </summary>
        protected override void OnActiveSet()
        {
            base.OnActiveSet();

            this.UpdateIfModified();
        }

        /// <summary>
        /// Offers a reload when the script is visible and was modified outside of the editor.
        /// </summary>
        private void UpdateIfModified()
        {
            // The reload is offered only while the pane is visible. A hidden pane keeps the flag
            // until it is shown or activated again.
            if (this.IsVisible
                && this.contentDirty
                && !this.reloadQueued)
            {
                this.reloadQueued = true;
                this.UpdateLazy();
            }
        }

        /// <summary>
        /// Asks asynchronously whether the modified script should be reloaded.
        /// </summary>
        private void UpdateLazy()
        {
            // The question is posted to the dispatcher instead of being shown at once, so the
            // dialog does not open inside the activation or visibility change that caused it.
            Dispatcher.BeginInvoke(new System.Action(() =>
            {
                try
                {
                    if (System.Windows.MessageBox.Show(Resources.TheScriptHasBeenModifiedOutsideOfTheEditorWould,
                                                     Resources.Reload, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        // The definition is read again from the scriptable object by path, which
                        // drops any unsaved edits in the editor.
                        this.Definition = this.ScriptableObject.GetDefinition(this.Path);
                        this.SetEditor();
                    }
                }
                finally
                {
                    // The flag is reset whether the user answers Yes or No, and also if the reload
                    // throws. So an outside change prompts only once until the next change is
                    // reported.
                    contentDirty = false;
                    reloadQueued = false;
                }
            }));
        }
        private bool contentDirty;
        private bool reloadQueued;

        /// <summary>
        /// Adds an event handler for the <see cref="IScriptableObject.ScriptsModified"/> event of the subject
        /// to get notified, when the script has been changed elsewhere.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // The watched object is switched before anything else, so ScriptsModified from the
            // previous subject no longer marks this pane.
            this.ScriptObject = this.Subject as IScriptableObject;
            // Handles from the previous subject's definition are released here. A non-null subject
            // then wires new ones through the Definition setter.
            this.UnwireDependentScripts();

            if (this.Subject != null)
            {
                this.UpdateScriptEditor();
            }
            else
            {
                // With no subject, the editor control is removed from view, but Editor and
                // Definition keep their last values.
                this.editorContent.Child = (UIElement)null;
            }
        }

        /// <summary>
        /// Determines whether [has content changed].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance [has content changed]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool GetHasContentChanged()
        {
            // Content counts as changed when either an outside change is pending or the editor
            // holds unsaved edits.
            return this.contentDirty || (this.Editor != null && this.Editor.HasChanged());
        }

        /// <summary>
        /// Removes the script.
        /// </summary>
        protected virtual void RemoveScript()
        {
            // The editor removes the script before the document manager closes this pane.
            this.Editor.Remove();
            Locator.Current.GetInstance<IDocumentManager>()
                   .CloseEditor(this.Subject, this.Path);
        }

        /// <summary>
        /// Called when this document is closed, so this <see cref="T:DocumentEditor"/> has the option
        /// to do some clean-up.
        /// </summary>
        protected override void OnClose()
        {
            // Closing goes ahead without a prompt when nothing has changed. GoBack keeps the pane
            // open.
            if ( !this.ContentChanged )
            {
                base.OnClose();
                return;
            }

            SaveDialogResult dialogResult = UnsavedChangesDialog.ShowUnsavedChanges(new[] { this.Title });

            if ( dialogResult == SaveDialogResult.GoBack )
            {
                return;
            }

            if ( dialogResult == SaveDialogResult.DontSave )
            {
                // Errors reported under this editor's ID are cleared when changes are discarded,
                // so they do not stay listed for a closed script.
                ProjectErrors.ClearErrors ( this.Editor.ID );
                base.OnClose();
                return;
            }

            // The pane closes only if the save and compile succeed. On failure it stays open with
            // the failure message.
            if ( this.SaveChanges() )
            {
                base.OnClose();
            }
        }

        /// <summary>
        /// Called when [editor definition changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnEditorDefinitionChanged(object sender, System.EventArgs e)
        {
            // A definition replaced inside the editor is taken over here, which also rebuilds the
            // reference subscriptions.
            this.Definition = this.Editor.Definition;

            if (this.Refreshed != null)
            {
                this.Refreshed(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Saves the changes.
        /// </summary>
        /// <returns><c>true</c> if saved changes, <c>false</c> otherwise.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        protected override bool SaveChanges()
        {
            try
            {
                CurrentMessage = this.Editor.ProcessingStateText;
                // DoEvents pumps the dispatcher so the processing text appears before the blocking
                // save and compile.
                WpfApplication.DoEvents();

                // The flag is set only after the status message has been shown, and it is cleared
                // in finally, so a throwing Save cannot leave later outside changes ignored.
                this.isSaving = true;

                this.CompileResult = false;
                this.CompileResult = this.Editor.Save();
            }
            finally
            {
                this.isSaving = false;

                // After an exception, CompileResult is false, so the failure message is shown.
                if (CompileResult)
                {
                    // Only a successful save clears the outside-change flag. After a failure,
                    // GetHasContentChanged may still report changes.
                    this.contentDirty = false;
                    CurrentMessage = this.Editor.SuccesfulProcessingText;
                }
                else
                {
                    CurrentMessage = this.Editor.ProcessingFailedText;
                }
            }

            return CompileResult;
        }

        /// <summary>
        /// Gets or sets the ScriptableObject whose script modifications are watched.
        /// </summary>
        /// <value>The watched ScriptableObject.</value>
        private IScriptableObject ScriptObject
        {
            get { return linkedScriptableObject; }

            set
            {
                if (linkedScriptableObject != value)
                {
                    if (linkedScriptableObject != null)
                    {
                        linkedScriptableObject.ScriptsModified -=
                            new EventHandler<ScriptReferenceModifiedEventArgs>(
                                OnReferenceModified);
                    }

                    linkedScriptableObject = value;

                    if (linkedScriptableObject != null)
                    {
                        linkedScriptableObject.ScriptsModified +=
                            new EventHandler<ScriptReferenceModifiedEventArgs>(
                                OnReferenceModified);
                    }
                }
            }
        }

        /// <summary>
        /// Called when the referenced components of the definition changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnDefinitionChanged(object sender, System.EventArgs e)
        {
            SetReferences();
        }

        /// <summary>
        /// Updates the script editor.
        /// </summary>
        private void UpdateScriptEditor()
        {
            this.ScriptableObject = this.Subject as IScriptableObject;
            this.Definition =
                ( IScriptDefinition )this.ScriptableObject.GetDefinition( this.Path );

            this.SetEditor();
        }

        /// <summary>
        /// Sets up the editor with the current definition.
        /// </summary>
        private void SetEditor()
        {
            // DefaultEditor is used as returned and set up again on each call, including a reload.
            ScriptEditorBase editor = DefaultEditor;

            editor.ScriptableObject = this.ScriptableObject;
            editor.Path = this.Path;
            editor.Definition = this.Definition;
            editor.ScriptPoint = this.ScriptableObject.ScriptPoints.GetScriptPoint ( this.Path );

            // The control is placed in the pane before Update runs, and Editor is assigned before
            // Update so its DefinitionChanged is already handled.
            this.editorContent.Child = editor;
            this.Editor = editor;
            this.Editor.Update();

            // The header is read after Update, so it reflects the definition that was just loaded.
            this.HeaderTextBox.Text = this.Editor.Header;

            if (this.Refreshed != null)
            {
                this.Refreshed(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Sets the references.
        /// </summary>
        private void SetReferences()
        {
            // Old handles are released first, so a second call never leaves double subscriptions,
            // and a null definition ends with no handles wired.
            UnwireDependentScripts();

            if (this.Definition == null)
            {
                return;
            }

            // -1 serves as the "no previous handle" marker, so the first reference is never
            // skipped.
            int lastPtr = -1;
            // Handles are sorted by Ptr so that repeats sit next to each other; comparing with the
            // previous Ptr then subscribes each handle only once. Example: Ptr values 7, 3, 7 are
            // ordered to 3, 7, 7, and the second 7 is skipped.
            var referencedComponents = this.Definition.ReferencedComponents.OrderBy(r => r.Handle.Ptr);
            foreach (ScriptObjectReference reference in referencedComponents)
            {
                if (reference.Handle.Ptr == lastPtr)
                {
                    continue;
                }

                reference.Handle.NameChanged += ReferenceNameChanged;
                handleList.Add(reference.Handle);
                lastPtr = reference.Handle.Ptr;
            }
        }

        /// <summary>
        /// Called when [reference name changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.Designer.Core.NameChangedEventArgs"/> instance containing the event data.</param>
        private void ReferenceNameChanged(object sender, NameChangedEventArgs e)
        {
            // A renamed referenced component marks the script as changed outside the editor, so a
            // reload is offered next time the pane is shown or activated.
            this.contentDirty = true;
        }

        /// <summary>
        /// Unwires the dependent scripts.
        /// </summary>
        private void UnwireDependentScripts()
        {
            foreach (Handle handle in this.handleList)
            {
                handle.NameChanged -= ReferenceNameChanged;
            }

            this.handleList.Clear();
        }

        /// <summary>
        /// Saves the changes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnSaveChanges(object sender, RoutedEventArgs e)
        {
            this.SaveChanges();
        }

        /// <summary>
        /// Called when the referenced script is modified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Cognex.Designer.Scripting.Internal.ScriptReferenceModifiedEventArgs"/> instance containing the event data.</param>
        private void OnReferenceModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            // Changes reported while this pane is saving come from its own save. They are ignored
            // so the pane does not offer to reload what it just wrote.
            if (!this.isSaving
                && string.Compare(e.ScriptID, this.Path, true) == 0
                && e.Action == ScriptReferenceModifiedEventArgs.ActionType.Changed)
            {
                this.contentDirty = true;
            }
        }

        /// <summary>
        /// Called when this editor is loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Removes the script after confirmation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnRemoveScript(object sender, RoutedEventArgs e)
        {
            // The script is deleted only when the user explicitly answers Yes.
            if (MessageBoxHelper.ShowQuestion(Resources.AreYouSureYouWishToDeleteThisScript,
                                              Resources.DeleteScript) == MessageBoxResult.Yes)
            {
                this.RemoveScript();
            }
        }

        /// <summary>
        /// Wires the control events.
        /// </summary>
        private void WireConrolEvents()
        {
            // The guard keeps handlers from being added twice, which would make one click save or
            // delete twice.
            if (this.saveHooked)
            {
                return;
            }

            this.saveHooked = true;

            this.Loaded += new RoutedEventHandler(this.OnLoaded);

            this.SaveButton.Click += new RoutedEventHandler(this.OnSaveChanges);
            this.DeleteButton.Click += new RoutedEventHandler(this.OnRemoveScript);
            this.IsVisibleChanged +=
                new System.Windows.DependencyPropertyChangedEventHandler(
                    OnIsVisibleChanged);
        }

        /// <summary>
        /// Called when [is visible changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnIsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            UpdateIfModified();
        }

        /// <summary>
        /// Called when [key up].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // F6 saves and compiles the script in design mode
            if (e.Key == Key.F6 && this.DevEnvModeProvider.Mode == DevEnvMode.Program)
            {
                this.SaveChanges();
                e.Handled = true;
            }
        }
        #endregion Methods
    }
}
