using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using ScriptToolBarControls;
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

namespace Cognex.Designer.Scripting.IDE.Documents.Internal
{
  public class ScriptEditor : UserControl, INotifyPropertyChanged, IDisposable, IComponentConnector
  {
    private readonly IDevEnvModeProvider _modeProvider;
    private readonly ScriptEditorBase _container;
    private readonly IEnumerable<IScriptEditorExtensionToolbarProvider> _extensions;
    private readonly List<Handle> _subscribedHandles = new List<Handle>();
    private bool _isInitialized;
    private IScriptableObject _scriptableObject;
    private ScriptEditorBase _editor;
    private bool _compileResult = true;
    private string _currentMessage;
    private bool _hasOutsideModification;
    private bool _reloadQueued;
    private bool _isSaving;
    private SecureString _password;
    private IScriptDefinition _currentDefinition;
    private IScriptableObject _subject;
    private EventHandler _scriptDefinitionChanged;
    private PropertyChangedEventHandler _propertyChanged;
    private IScriptableObject _scriptableObjectWithModifiedDefinition;
    private string _path;
    internal ToolBarTray ScriptEditorTopHeader;
    internal Button SaveButton;
    internal Button DeleteButton;
    internal TextBox HeaderTextBox;
    internal Border editorContent;
    private bool _contentLoaded;

    public ScriptEditor(
      IDevEnvModeProvider modeProvider,
      ScriptEditorBase scriptEditor,
      IEnumerable<IScriptEditorExtensionToolbarProvider> extensions)
    {
      this._modeProvider = modeProvider;
      this._container = scriptEditor;
      this._extensions = extensions;
      this.InitializeComponent();
      this.AttachEventHandlers();
      this.AddHandler(UIElement.PreviewKeyDownEvent, (Delegate) new KeyEventHandler(this.containingControl_PreviewKeyDown), true);
    }

    public event EventHandler ScriptDefinitionChanged
    {
      add
      {
        EventHandler eventHandler = this._scriptDefinitionChanged;
        EventHandler comparand;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this._scriptDefinitionChanged, comparand + value, comparand);
        }
        while (eventHandler != comparand);
      }
      remove
      {
        EventHandler eventHandler = this._scriptDefinitionChanged;
        EventHandler comparand;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<EventHandler>(ref this._scriptDefinitionChanged, comparand - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        PropertyChangedEventHandler comparand;
        PropertyChangedEventHandler propertyChanged = this._propertyChanged;
        do
        {
          comparand = propertyChanged;
          propertyChanged = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, comparand + value, comparand);
        }
        while (propertyChanged != comparand);
      }
      remove
      {
        PropertyChangedEventHandler eventHandler = this._propertyChanged;
        PropertyChangedEventHandler comparand;
        do
        {
          comparand = eventHandler;
          eventHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this._propertyChanged, comparand - value, comparand);
        }
        while (eventHandler != comparand);
      }
    }

    public IScriptDefinition CurrentDefinition
    {
      get => this._currentDefinition;
      set
      {
        if (this._currentDefinition != null)
          this._currentDefinition.ReferencedComponentsChanged -= new EventHandler(this.ReferencedComponentsChanged);
        this._currentDefinition = value;
        this.SubscribeToReferences();
        if (this._currentDefinition == null)
          return;
        this._currentDefinition.ReferencedComponentsChanged += new EventHandler(this.ReferencedComponentsChanged);
      }
    }

    public IScriptableObject ScriptableObject
    {
      get => this._scriptableObject;
      set => this._scriptableObject = value;
    }

    public ScriptEditorBase Editor
    {
      get => this._editor;
      set
      {
        if (this._editor == value)
          return;
        if (this._editor != null)
          this._editor.DefinitionChanged -= new EventHandler(this.Editor_DefinitionChanged);
        this._editor = value;
        if (this._editor == null)
          return;
        this._editor.DefinitionChanged += new EventHandler(this.Editor_DefinitionChanged);
      }
    }

    public bool CompileResult
    {
      get => this._compileResult;
      set
      {
        this._compileResult = value;
        this.RaisePropertyChanged("CompileResult");
      }
    }

    public string CurrentMessage
    {
      get => this._currentMessage;
      set
      {
        this._currentMessage = value;
        this.RaisePropertyChanged("CurrentMessage");
      }
    }

    public string Path
    {
      get => this._path;
      set => this._path = value;
    }

    public IScriptableObject Subject
    {
      get => this._subject;
      set
      {
        this.TerminateSubject();
        this._subject = value;
        this.SubscribeToSubject();
      }
    }

    public bool HasContentChanged
    {
      get
      {
        if (this._hasOutsideModification)
          return true;
        ScriptEditorBase editor = this.Editor;
        return editor != null && editor.HasChanged();
      }
    }

    public SecureString Password
    {
      set => this._password = value;
    }

    private IScriptableObject CurrentScriptableObject
    {
      get => this._scriptableObjectWithModifiedDefinition;
      set
      {
        if (this._scriptableObjectWithModifiedDefinition == value)
          return;
        if (this._scriptableObjectWithModifiedDefinition != null)
          this._scriptableObjectWithModifiedDefinition.ScriptsModified -= new EventHandler<ScriptReferenceModifiedEventArgs>(this.ContainingObject_ScriptsModified);
        this._scriptableObjectWithModifiedDefinition = value;
        if (this._scriptableObjectWithModifiedDefinition == null)
          return;
        this._scriptableObjectWithModifiedDefinition.ScriptsModified += new EventHandler<ScriptReferenceModifiedEventArgs>(this.ContainingObject_ScriptsModified);
      }
    }

    private IEncryptableScriptDefinition GetEncryptableDefinition() => this.CurrentScriptableObject?.GetDefinition("CSharp_ProtectedDotNETComponent") as IEncryptableScriptDefinition;

    private bool SupportsEncryption => this.Subject is IProtectable subject && subject.IsProtected;

    public void Reload()
    {
      this.CurrentDefinition = (IScriptDefinition) this.ScriptableObject.GetDefinition(this.Path);
      this.EditorReady();
    }

    public bool SaveChanges()
    {
      try
      {
        this.CurrentMessage = this.Editor.ProcessingStateText;
        WpfApplication.DoEvents();
        this._isSaving = true;
        this.CompileResult = false;
        this.CompileResult = this.Editor.Save();
        if (this.SupportsEncryption)
        {
          IEncryptableScriptDefinition encryptableDefinition = this.GetEncryptableDefinition();
          if (encryptableDefinition != null)
            encryptableDefinition.Encrypt(this._password.ToInsecureString());
          IEncryptableScriptDefinition restorableDefinition = this.GetEncryptableDefinition();
          if (restorableDefinition != null)
            restorableDefinition.RestoreContent(this._password.ToInsecureString());
        }
        return this.CompileResult;
      }
      finally
      {
        this._isSaving = false;
        if (this.CompileResult)
        {
          this._hasOutsideModification = false;
          this.CurrentMessage = this.Editor.SuccesfulProcessingText;
        }
        else
          this.CurrentMessage = this.Editor.ProcessingFailedText;
      }
    }

    public bool CanClose(string title)
    {
      if (!this.HasContentChanged)
        return true;
      SaveDialogResult saveDialogResult = UnsavedChangesDialog.ShowUnsavedChanges(new string[1]
      {
        title
      });
      switch (saveDialogResult)
      {
        case SaveDialogResult.Save:
          return this.SaveChanges();
        case SaveDialogResult.NoSave:
          ProjectErrors.ClearErrors(this.Editor.ID);
          return true;
        case SaveDialogResult.Cancel:
          return false;
        default:
          return this.SaveChanges();
      }
    }

    public void CheckForOutsideModification()
    {
      if (!this.IsVisible || !this._hasOutsideModification || this._reloadQueued)
        return;
      this._reloadQueued = true;
      this.HandleOutsideModification();
    }

    public void Dispose()
    {
      this.Editor = (ScriptEditorBase) null;
      this.CurrentDefinition = (IScriptDefinition) null;
      this.UnsubscribeFromReferences();
      if (this.Subject is IProtectable subject)
        subject.ProtectionChanged -= new ProtectionChangedEventHandler(this.HandleProtectableSubjectProtectionChanged);
      this.CurrentScriptableObject = (IScriptableObject) null;
    }

    protected virtual void RemoveScript()
    {
      this.Editor.Remove();
      Locator.Current.GetInstance<IDocumentManager>().CloseEditor((IApplicationComponent) this.Subject, this.Path);
    }

    protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChangedEventHandler propertyChanged = this._propertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
    }

    private void AddToolbars()
    {
      this.AddToolBar(new ScriptToolBar(new ScriptTextEditorToolBarViewModel(this)));
      foreach (IScriptEditorExtensionToolbarProvider provider in this._extensions.Where<IScriptEditorExtensionToolbarProvider>(a => a.Supports(this)))
      {
        ToolBar toolBar = provider.GetToolBar(this);
        if (toolBar != null)
          this.AddToolBar(toolBar);
      }
    }

    private void AddToolBar(ToolBar toolBar)
    {
      this.ScriptEditorTopHeader.ToolBars.Add(toolBar);
      if (!(toolBar is IKeyboardShortcutProvider shortcutProvider))
        return;
      foreach (Action<object, KeyEventArgs> handler in shortcutProvider.KeyPressHandlers)
        this.AddHandler(UIElement.PreviewKeyDownEvent, Delegate.CreateDelegate(typeof (KeyEventHandler), handler.Target, handler.Method), true);
    }

    private void RemoveToolbars()
    {
      ToolBar[] array = this.ScriptEditorTopHeader.ToolBars.Skip<ToolBar>(1).ToArray<ToolBar>();
      for (int index = 0; index < array.Length; ++index)
      {
        ToolBar toolBar = array[index];
        this.ScriptEditorTopHeader.ToolBars.Remove(toolBar);
        if (toolBar is IKeyboardShortcutProvider shortcutProvider)
        {
          foreach (Action<object, KeyEventArgs> handler in shortcutProvider.KeyPressHandlers)
            this.RemoveHandler(UIElement.PreviewKeyDownEvent, Delegate.CreateDelegate(typeof (KeyEventHandler), handler.Target, handler.Method));
        }
      }
    }

    private void HandleOutsideModification()
    {
      this.Dispatcher.BeginInvoke((Delegate) new Action(this.PerformOutsideModificationHandling));
    }

    private void TerminateSubject()
    {
      if (!(this.Subject is IProtectable subject))
        return;
      subject.ProtectionChanged -= new ProtectionChangedEventHandler(this.HandleProtectableSubjectProtectionChanged);
      if (!subject.IsProtected)
        return;
      IEncryptable encryptable = this.CurrentScriptableObject?.GetDefinition("CSharp_ProtectedDotNETComponent") as IEncryptable;
      encryptable?.Encrypt(this._password.ToInsecureString());
    }

    private void SubscribeToSubject()
    {
      if (this.Subject is IProtectable subject)
        subject.ProtectionChanged += new ProtectionChangedEventHandler(this.HandleProtectableSubjectProtectionChanged);
      this.CurrentScriptableObject = this.Subject;
      this.UnsubscribeFromReferences();
      if (this.Subject == null)
      {
        this._container.ScriptableObject = null;
        this.editorContent.Child = null;
        this.RemoveToolbars();
      }
      else
      {
        this.Initialize();
        this.AddToolbars();
      }
    }

    private void HandleProtectableSubjectProtectionChanged(
      object sender,
      ProtectionChangedEventArgs e)
    {
      this.Password = e.Password != null ? ((IEnumerable<char>) e.Password).ToSecureString() : null;
      if (e.Password == null)
        return;
      IEncryptableScriptDefinition encryptableDefinition = this.GetEncryptableDefinition();
      if (encryptableDefinition == null)
        return;
      encryptableDefinition.RestoreContent(e.Password);
    }

    private void ReferencedComponentsChanged(object sender, EventArgs e) => this.SubscribeToReferences();

    private void Initialize()
    {
      this.ScriptableObject = this.Subject;
      this.Reload();
    }

    private void PerformOutsideModificationHandling()
    {
      try
      {
        if (MessageBox.Show(Cognex.Designer.Scripting.IDE.Properties.Resources.TheScriptHasBeenModifiedOutsideOfTheEditorWould, Cognex.Designer.Scripting.IDE.Properties.Resources.Reload, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
          return;
        this.Reload();
      }
      finally
      {
        this._hasOutsideModification = false;
        this._reloadQueued = false;
      }
    }

    private void EditorReady()
    {
      ScriptEditorBase container = this._container;
      container.ScriptableObject = this.ScriptableObject;
      container.Path = this.Path;
      container.Definition = this.CurrentDefinition;
      container.ScriptPoint = this.ScriptableObject.ScriptPoints.GetScriptPoint(this.Path);
      this.editorContent.Child = (UIElement) container;
      this.Editor = container;
      this.Editor.Update();
      this.HeaderTextBox.Text = this.Editor.Header;
      EventHandler eventHandler = this._scriptDefinitionChanged;
      if (eventHandler == null)
        return;
      eventHandler((object) this, new EventArgs());
    }

    private void SaveButton_Click(object sender, RoutedEventArgs e) => this.SaveChanges();

    private void ContainingObject_ScriptsModified(
      object sender,
      ScriptReferenceModifiedEventArgs e)
    {
      if (string.Compare(e.ScriptID, this.Path, StringComparison.OrdinalIgnoreCase) != 0 || e.Action != ScriptReferenceModifiedEventArgs.ActionType.Modified || this._isSaving)
        return;
      this._hasOutsideModification = true;
    }

    private void DeleteButton_Click(object sender, RoutedEventArgs e)
    {
      if (MessageBoxHelper.ShowQuestion(Cognex.Designer.Scripting.IDE.Properties.Resources.AreYouSureYouWishToDeleteThisScript, Cognex.Designer.Scripting.IDE.Properties.Resources.DeleteScript) != MessageBoxResult.Yes)
        return;
      this.RemoveScript();
    }

    private void Editor_DefinitionChanged(object sender, EventArgs e)
    {
      this.CurrentDefinition = this.Editor.Definition;
      EventHandler eventHandler = this._scriptDefinitionChanged;
      if (eventHandler == null)
        return;
      eventHandler((object) this, new EventArgs());
    }

    private void SubscribeToReferences()
    {
      this.UnsubscribeFromReferences();
      if (this.CurrentDefinition == null)
        return;
      int lastPtr = -1;
      foreach (ScriptObjectReference reference in this.CurrentDefinition.ReferencedComponents.OrderBy<ScriptObjectReference, int>(r => r.Handle.Ptr))
      {
        if (reference.Handle.Ptr == lastPtr)
          continue;
        reference.Handle.NameChanged += new EventHandler<NameChangedEventArgs>(this.ReferenceHandleNameChangedHandler);
        this._subscribedHandles.Add(reference.Handle);
        lastPtr = reference.Handle.Ptr;
      }
    }

    private void ReferenceHandleNameChangedHandler(object sender, NameChangedEventArgs e) => this._hasOutsideModification = true;

    private void UnsubscribeFromReferences()
    {
      foreach (Handle handle in this._subscribedHandles)
        handle.NameChanged -= new EventHandler<NameChangedEventArgs>(this.ReferenceHandleNameChangedHandler);
      this._subscribedHandles.Clear();
    }

    private void AttachEventHandlers()
    {
      if (this._isInitialized)
        return;
      this._isInitialized = true;
      this.SaveButton.Click += new RoutedEventHandler(this.SaveButton_Click);
      this.DeleteButton.Click += new RoutedEventHandler(this.DeleteButton_Click);
      this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.ScriptEditor_IsVisibleChanged);
    }

    private void ScriptEditor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) => this.CheckForOutsideModification();

    private void containingControl_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key != Key.F6 || this._modeProvider.Mode != DevEnvMode.Design)
        return;
      this.SaveChanges();
      e.Handled = true;
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
    public void InitializeComponent()
    {
      if (this._contentLoaded)
        return;
      this._contentLoaded = true;
      Application.LoadComponent((object) this, new Uri("/Cognex.ScriptUI;component/documents/internal/scripteditor.xaml", UriKind.Relative));
    }

    [GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerNonUserCode]
    void IComponentConnector.Connect(int connectionId, object target)
    {
      switch (connectionId)
      {
        case 1:
          this.ScriptEditorTopHeader = (ToolBarTray) target;
          break;
        case 2:
          this.SaveButton = (Button) target;
          break;
        case 3:
          this.DeleteButton = (Button) target;
          break;
        case 4:
          this.HeaderTextBox = (TextBox) target;
          break;
        case 5:
          this.editorContent = (Border) target;
          break;
        default:
          this._contentLoaded = true;
          break;
      }
    }
  }
}
