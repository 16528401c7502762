/*
 * Creates the editors that open profiler result files and exports itself as a shared document
 * provider. For each path, CreateDocument builds a PerformanceProfilerResultsEditor bound to the
 * subject and path. Its data context is a view model given that path and the background waiter. It
 * provides no property or toolbox content.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
  [Shared]
  [Export(typeof(IDocumentProvider))]
  internal class ProfilerResultsDocumentProvider : DocumentProvider<IPerformanceProfilerService>
  {
    #region --- Fields ---

    private readonly IDevEnvModeProvider _modeProvider;
    private readonly IBackgroundWaiter _backgroundWaiter;

    #endregion --- Fields ---

    /// <inheritdoc />
    [ImportingConstructor]
    public ProfilerResultsDocumentProvider(IDevEnvModeProvider modeProvider, IBackgroundWaiter backgroundWaiter)
      : base(modeProvider, false)
    {
      _modeProvider = modeProvider;
      _backgroundWaiter = backgroundWaiter;
    }

    /// <inheritdoc />
    public override DocumentEditor CreateDocument(Cognex.Designer.Core.IApplicationComponent subject, string path)
    {
      // A new editor and view model are built on every call, so each opened file keeps its own
      // state.
      var editor = new PerformanceProfilerResultsEditor(_modeProvider);
      editor.Subject = subject;
      editor.Path = path;
      editor.DataContext = new PerformanceProfilerResultsViewModel(path, _backgroundWaiter);
      return editor;
    }

    /// <inheritdoc />
    protected override EditorContent GetPropertyEdit()
    {
      // Returning null supplies no property edit content; the toolbox override below does the
      // same.
      return null;
    }

    /// <inheritdoc />
    protected override EditorContent GetToolboxEdit()
    {
      return null;
    }
  }
}
