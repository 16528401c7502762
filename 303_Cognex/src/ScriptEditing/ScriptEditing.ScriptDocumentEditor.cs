namespace ScriptEditing
{
    using Cognex.Designer.Core;
    using Cognex.Launcher.Sdk.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Windows;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.ServiceLocator;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;


    /// <summary>
    /// Interaction logic for ScriptDocumentEditor.xaml
    /// </summary>
    internal partial class ScriptDocumentEditor : DocumentEditor, IComponentConnector
    {
        #region Event handlers

        public event EventHandler DocumentChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                EventHandler eventHandler = this.documentChanged;
                while (true)
                {
                    EventHandler previous = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(previous, value);
                    eventHandler = Interlocked.CompareExchange(ref this.documentChanged, value2, previous);
                    if ((object)eventHandler == (object)previous)
                    {
                        break;
                    }
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                EventHandler eventHandler = this.documentChanged;
                while (true)
                {
                    EventHandler previous = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(previous, value);
                    eventHandler = Interlocked.CompareExchange(ref this.documentChanged, value2, previous);
                    if ((object)eventHandler == (object)previous)
                    {
                        break;
                    }
                }
            }
        }

        #endregion

        #region Private variables

        EventHandler documentChanged;
        IScriptDefinition scriptDefinition;
        IScriptableObject scriptableObject;
        IScriptableObject scriptHost;
        ScriptEditorBase editor;
        bool compileResult;
        string currentMessage;
        List<Handle> trackedHandles = new List<Handle>();
        bool contentChanged;
        bool reloadQueued;
        bool isSaving;
        bool areEventsWired;
        SecureString password;
        bool isComponentInitialized;
        IProtectable subjectProtectable;

        internal Button SaveButton;
        internal Button DeleteButton;
        internal TextBox HeaderTextBox;
        internal Border editorContent;

        #endregion

        #region Properties

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScriptDocumentEditor()
        {
            this.InitializeComponent();
        }

        public IScriptDefinition ScriptDefinition
        {
            get
            {
                return this.scriptDefinition;
            }
            set
            {
                if (this.scriptDefinition != null)
                {
                    this.scriptDefinition.ReferencedComponentsChanged -= new EventHandler(this.ScriptDefinition_ReferencedComponentsChanged);
                }
                this.scriptDefinition = value;
                this.NotifyScriptModified();
                if (this.scriptDefinition != null)
                {
                    this.scriptDefinition.ReferencedComponentsChanged += new EventHandler(this.ScriptDefinition_ReferencedComponentsChanged);
                }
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

        public ScriptEditorBase Editor
        {
            get
            {
                return this.editor;
            }
            set
            {
                if (this.editor == value)
                {
                    return;
                }
                if (this.editor != null)
                {
                    this.editor.DefinitionChanged -= new EventHandler(this.Editor_DefinitionChanged);
                }
                this.editor = value;
                if (this.editor != null)
                {
                    this.editor.DefinitionChanged += new EventHandler(this.Editor_DefinitionChanged);
                }
            }
        }

        public bool CompileResult
        {
            get
            {
                return this.compileResult;
            }
            set
            {
                this.compileResult = value;
                base.RaisePropertyChanged((string)ScriptDocumentEditor.GetResourceString(2958));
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
                base.RaisePropertyChanged((string)ScriptDocumentEditor.GetResourceString(2988));
            }
        }

        #endregion

        #region Protected methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NavigateToLine(int lineNumber, int startIndex = -1, int length = -1)
        {
            base.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.IsActive = true;
                this.Editor.GoToLine(lineNumber, startIndex, length);
                WpfApplication.DoEvents();
                this.Editor.Focus();
            }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoToLine(int lineNumber, int startIndex, int length)
        {
            this.InternalGoTo(lineNumber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Remove()
        {
            base.Remove();
            this.Editor = null;
            this.ScriptDefinition = null;
            this.ScriptHost = null;
            if (this.subjectProtectable != null)
            {
                this.subjectProtectable.ProtectionChanged -= new ProtectionChangedEventHandler(this.ScriptDocumentEditor_ProtectionChanged);
                this.subjectProtectable = null;
            }
            this.DetachAllModifierHandles();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void InternalGoTo(int line)
        {
            this.Editor.GoToLine(line, -1, -1);
        }

        // DocumentEditor overrides.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs eventArgs)
        {
            base.IsEnabled = (eventArgs.Mode == DevEnvMode.Program);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnActiveSet()
        {
            base.OnActiveSet();
            this.UpdateFormatButtonState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFormatButtonState()
        {
            if (base.IsVisible)
            {
                if (this.contentChanged && !this.reloadQueued)
                {
                    this.reloadQueued = true;
                    this.UpdateFromScriptable();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptDocumentEditor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.UpdateFormatButtonState();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateFromScriptable()
        {
            base.Dispatcher.BeginInvoke(new Action(this.InternalCreateAndShowScriptEditorBase));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            if (this.subjectProtectable != null)
            {
                this.subjectProtectable.ProtectionChanged -= new ProtectionChangedEventHandler(this.ScriptDocumentEditor_ProtectionChanged);
            }
            IProtectable protectable = base.Subject as IProtectable;
            this.subjectProtectable = protectable;
            if (protectable != null)
            {
                protectable.ProtectionChanged += new ProtectionChangedEventHandler(this.ScriptDocumentEditor_ProtectionChanged);
            }
            this.ScriptHost = base.Subject as IScriptableObject;
            this.DetachAllModifierHandles();
            if (base.Subject == null)
            {
                this.editorContent.Child = null;
            }
            else
            {
                this.InternalUpdateFromScriptable();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetHasContentChanged()
        {
            if (!this.contentChanged)
            {
                return this.Editor != null && this.Editor.HasChanged();
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void RemoveScript()
        {
            this.Editor.Remove();
            Locator.Current.GetInstance<IDocumentManager>((string)null).CloseEditor((IApplicationComponent)base.Subject, base.Path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClose()
        {
            if (base.ContentChanged)
            {
                SaveDialogResult saveDialogResult = UnsavedChangesDialog.ShowUnsavedChanges(new string[]
                {
                    base.Title
                });
                if (saveDialogResult == SaveDialogResult.Save)
                {
                    if (!this.SaveChanges())
                    {
                        return;
                    }
                }
                else
                {
                    if (saveDialogResult == SaveDialogResult.Cancel)
                    {
                        return;
                    }
                    ProjectErrors.ClearErrors(this.Editor.ID);
                }
            }
            base.OnClose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool SaveChanges()
        {
            this.CompileResult = false;
            try
            {
                this.CurrentMessage = this.Editor.ProcessingStateText;
                WpfApplication.DoEvents();
                this.isSaving = true;
                this.CompileResult = this.Editor.Save();
                if (this.HasPasswordProtection)
                {
                    IEncryptableScriptDefinition encryptableScriptDefinition = this.EncryptableScriptDefinition;
                    if (encryptableScriptDefinition != null)
                    {
                        encryptableScriptDefinition.Encrypt(SecureStrings.ToInsecureString(this.password));
                    }
                    IEncryptableScriptDefinition encryptableScriptDefinition2 = this.EncryptableScriptDefinition;
                    if (encryptableScriptDefinition2 != null)
                    {
                        encryptableScriptDefinition2.RestoreContent(SecureStrings.ToInsecureString(this.password));
                    }
                }
            }
            finally
            {
                this.isSaving = false;
                if (this.CompileResult)
                {
                    this.contentChanged = false;
                    this.CurrentMessage = this.Editor.SuccesfulProcessingText;
                }
                else
                {
                    this.CurrentMessage = this.Editor.ProcessingFailedText;
                }
            }
            return this.CompileResult;
        }
        #endregion

        #region Private methods
        IScriptableObject ScriptHost
        {
            get
            {
                return this.scriptHost;
            }
            set
            {
                if (this.scriptHost == value)
                {
                    return;
                }
                if (this.scriptHost != null)
                {
                    this.scriptHost.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.SubjectObject_OnScriptsChanged);
                }
                this.scriptHost = value;
                if (this.scriptHost != null)
                {
                    this.scriptHost.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.SubjectObject_OnScriptsChanged);
                }
            }
        }
        IEncryptableScriptDefinition EncryptableScriptDefinition
        {
            get
            {
                IScriptableObject scriptableObject = this.ScriptHost;
                object result;
                if (scriptableObject == null)
                {
                    result = null;
                }
                else
                {
                    result = scriptableObject.GetDefinition((string)ScriptDocumentEditor.GetResourceString(2766));
                }
                return result as IEncryptableScriptDefinition;
            }
        }
        internal SecureString ProtectionPassword
        {
            set
            {
                this.password = value;
            }
        }

        bool HasPasswordProtection
        {
            get
            {
                IProtectable protectable = base.Subject as IProtectable;
                return protectable != null && protectable.IsProtected;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptDocumentEditor_ProtectionChanged(object sender, ProtectionChangedEventArgs e)
        {
            this.password = (e.Password == null) ? null : SecureStrings.ToSecureString(e.Password);
            if (e.Password != null)
            {
                IEncryptableScriptDefinition encryptableScriptDefinition = this.EncryptableScriptDefinition;
                if (encryptableScriptDefinition != null)
                {
                    encryptableScriptDefinition.RestoreContent(e.Password);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptDefinition_ReferencedComponentsChanged(object sender, EventArgs e)
        {
            this.NotifyScriptModified();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubjectObject_OnScriptsChanged(object sender, ScriptReferenceModifiedEventArgs e)
        {
            if (string.Compare(e.ScriptID, base.Path, true) == 0 && e.Action == ScriptReferenceModifiedEventArgs.ActionType.Detach)
            {
                if (!this.isSaving)
                {
                    this.contentChanged = true;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptVerify_Action(object sender, RoutedEventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptDelete_Action(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.ShowQuestion(Cognex.Designer.Scripting.IDE.Properties.Resources.AreYouSureYouWishToDeleteThisScript, Cognex.Designer.Scripting.IDE.Properties.Resources.DeleteScript) == MessageBoxResult.Yes)
            {
                this.RemoveScript();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Editor_DefinitionChanged(object sender, EventArgs e)
        {
            this.ScriptDefinition = this.Editor.Definition;
            if (this.documentChanged != null)
            {
                this.documentChanged.Invoke(this, new EventArgs());
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalUpdateFromScriptable()
        {
            this.ScriptableObject = base.Subject as IScriptableObject;
            this.ScriptDefinition = (IScriptDefinition)this.ScriptableObject.GetDefinition(base.Path);
            this.CreateAndShowScriptEditorBase();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateAndShowScriptEditorBase()
        {
            ScriptEditorBase scriptEditorBase = this.scriptEditor;
            scriptEditorBase.ScriptableObject = this.ScriptableObject;
            scriptEditorBase.Path = base.Path;
            scriptEditorBase.Definition = this.ScriptDefinition;
            scriptEditorBase.ScriptPoint = ScriptablePointExtensions.GetScriptPoint(this.ScriptableObject.ScriptPoints, base.Path);
            this.editorContent.Child = scriptEditorBase;
            this.Editor = scriptEditorBase;
            this.Editor.Update();
            this.HeaderTextBox.Text = this.Editor.Header;
            if (this.documentChanged != null)
            {
                this.documentChanged.Invoke(this, new EventArgs());
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptVerify_Click(object sender, RoutedEventArgs e)
        {
            this.SaveChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NotifyScriptModified()
        {
            this.DetachAllModifierHandles();
            if (this.ScriptDefinition == null)
            {
                return;
            }
            int num = -1;
            foreach (ScriptObjectReference scriptObjectReference in this.ScriptDefinition.ReferencedComponents.OrderBy((ScriptObjectReference x) => x.Handle.Ptr))
            {
                if (scriptObjectReference.Handle.Ptr == num)
                {
                    continue;
                }
                scriptObjectReference.Handle.NameChanged += new EventHandler<NameChangedEventArgs>(this.ScriptChanged_OnNameChanged);
                this.trackedHandles.Add(scriptObjectReference.Handle);
                num = scriptObjectReference.Handle.Ptr;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptChanged_OnNameChanged(object sender, NameChangedEventArgs e)
        {
            this.contentChanged = true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DetachAllModifierHandles()
        {
            foreach (Handle handle in this.trackedHandles)
            {
                handle.NameChanged -= new EventHandler<NameChangedEventArgs>(this.ScriptChanged_OnNameChanged);
            }
            this.trackedHandles.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalCreateAndShowScriptEditorBase()
        {
            try
            {
                if (MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheScriptHasBeenModifiedOutsideOfTheEditorWould, Cognex.Designer.Scripting.IDE.Properties.Resources.Reload, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    this.ScriptDefinition = (IScriptDefinition)this.ScriptableObject.GetDefinition(base.Path);
                    this.CreateAndShowScriptEditorBase();
                }
            }
            finally
            {
                this.contentChanged = false;
                this.reloadQueued = false;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterControlEvents()
        {
            if (!this.areEventsWired)
            {
                this.areEventsWired = true;
                base.Loaded += new RoutedEventHandler(this.ScriptVerify_Action);
                this.SaveButton.Click += new RoutedEventHandler(this.ScriptVerify_Click);
                this.DeleteButton.Click += new RoutedEventHandler(this.ScriptDelete_Action);
                base.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.ScriptDocumentEditor_IsVisibleChanged);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptDocumentEditor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F6 && base.DevEnvModeProvider.Mode == DevEnvMode.Program)
            {
                this.SaveChanges();
                e.Handled = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int id)
        {
            return StringTable.ResourceCatalog.yX3ehE8iyn(id);
        }
        
        #endregion
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this.isComponentInitialized)
            {
                this.isComponentInitialized = true;
                Uri resourceLocator = new Uri((string)ScriptDocumentEditor.GetResourceString(3020), UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.SaveButton = (Button)target;
                    break;
                case 2:
                    this.DeleteButton = (Button)target;
                    break;
                case 3:
                    this.HeaderTextBox = (TextBox)target;
                    break;
                case 4:
                    this.editorContent = (Border)target;
                    break;
                default:
                    this.isComponentInitialized = true;
                    break;
            }
        }
    }
}
