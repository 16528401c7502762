/*
 * Registers one shared document provider through MEF for SampleCamera components in the IDE.
 * CanOpen accepts a subject only when the base check passes and no path is given. CreateDocument
 * then builds a SampleCameraEditor with the imported mode provider and window manager, and assigns
 * the subject and path. Property and toolbox editor contents are returned as null.
 */
using Cognex.Designer.Core;
using Cognex.Designer.ExampleCamera.Controls.Editor;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.UI.Utils;
using System.ComponentModel;
using System.Composition;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Editor;

namespace Cognex.Designer.ExampleCamera.IDE.Documents
{
  [Export(typeof(IDocumentProvider))]
  [Shared]
  public class SampleCameraDocumentProvider : DocumentProvider<SampleCamera>
  {
    private readonly IWindowManager _windowManager;

    [ImportingConstructor]
    public SampleCameraDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager)
      : base(modeProvider, false)
    {
      _windowManager = windowManager;
    }

    public override bool CanOpen(IApplicationComponent subject, string path = "")
    {
      // A non-empty path is refused even when the base check accepts the subject.
      return (base.CanOpen(subject, path) && string.IsNullOrEmpty(path));
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
      // Subject and Path are assigned after the editor's constructor has run.
      return new SampleCameraEditor(this.ModeProvider, _windowManager) { Subject = subject, Path = path };
    }

    protected override EditorContent GetPropertyEdit()
    {
      return null;
    }

    protected override EditorContent GetToolboxEdit()
    {
      return null;
    }
  }
}
