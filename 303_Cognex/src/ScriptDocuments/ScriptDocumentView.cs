/*
 * Hosts a script editor inside a document tab and forwards most behaviour to it: the
 * definition-changed event, password, current definition, change tracking, saving, close checks
 * and subject updates. The view is enabled only in Program mode, but it stays visible in test
 * mode. A normal close asks the editor whether it can close, while ForceClose skips that check.
 * Remove disposes the editor before the base removal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace ScriptDocuments
{
    using ScriptEditor = Cognex.Designer.Scripting.IDE.Documents.Internal.ScriptEditor;
  internal partial class ScriptDocumentView : DocumentEditor, IScriptDocumentEditor
  {
    private readonly ScriptEditor _ScriptEditor;

    public ScriptDocumentView(
      IDevEnvModeProvider modeProvider,
      ScriptEditorBase cSharpEditor,
      IEnumerable<IScriptEditorExtensionToolbarProvider> extensionToolbarProvider)
      : base(modeProvider)
    {
      this.InitializeComponent();
      this.IconSource = AssemblyResourceLoader.GetImage("CognexDocument.ico", 0);
      _ScriptEditor = new ScriptEditor(modeProvider, cSharpEditor, extensionToolbarProvider);
      this.ContentControl.Content = _ScriptEditor;
    }

    /// <summary>
    /// Handlers are attached straight to the inner editor, so the sender they receive is whatever
    /// that editor passes.
    /// </summary>
    public event EventHandler ScriptDefinitionChanged
    {
      add
      {
        _ScriptEditor.ScriptDefinitionChanged += value;
      }
      remove
      {
        _ScriptEditor.ScriptDefinitionChanged -= value;
      }
    }

    public ScriptEditorBase Editor => _ScriptEditor.Editor;

    /// <summary>
    /// Write-only; the value goes straight to the inner editor.
    /// </summary>
    public System.Security.SecureString Password
    {
      set
      {
        _ScriptEditor.Password = value;
      }
    }

    public IScriptDefinition CurrentDefinition => _ScriptEditor.CurrentDefinition;

    public override void Remove()
    {
        _ScriptEditor.Dispose();
        base.Remove();
    }

    public void ActivateAt(int scriptlineoffset, int startIndex, int endIndex)
    {
      int lineOffset = scriptlineoffset;
      // The work is queued on the dispatcher rather than run inline, so activation, line
      // navigation and focusing happen later, in that order, with Focus last.
      this.Dispatcher.BeginInvoke((Action)(() =>
      {
        this.IsActive = true;

        this.Editor.GoToLine(lineOffset, startIndex, endIndex);

        WpfApplication.DoEvents();

        this.Editor.Focus();
      }));
    }

    public override void ForceClose()
    {
      // Calls the base close directly, bypassing this class's OnClose and its CanClose check.
      base.OnClose();
    }

    protected override void OnDevEnvModeChanged(object source, DevEnvModeChangedEventArgs args)
    {
      // Any mode other than Program disables the view.
      this.IsEnabled = args.Mode == DevEnvMode.Program;
    }

    protected override bool GetIsVisibleInTestMode()
    {
      return true;
    }

    protected override void OnActiveSet()
    {
      base.OnActiveSet();
      // Runs after the base activation each time the document becomes active.
      _ScriptEditor.CheckForOutsideModification();
    }

    protected override bool GetHasContentChanged() => _ScriptEditor.HasContentChanged;

    protected override void OnClose()
    {
      // If the editor refuses, the close is abandoned.
      if (!_ScriptEditor.CanClose(this.Title))
        return;
      base.OnClose();
    }

    protected override bool SaveChanges() => _ScriptEditor.SaveChanges();

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      _ScriptEditor.Path = this.Path;
      // The cast yields null when the subject is not an IScriptableObject.
      _ScriptEditor.Subject = this.Subject as IScriptableObject;
    }
  }
}
