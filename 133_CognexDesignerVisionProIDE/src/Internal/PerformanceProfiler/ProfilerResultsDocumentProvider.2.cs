/*
 * Opens profiler results as documents: each call builds a results editor whose data context is a
 * view model made from the document path and this provider's context, and no property or toolbox
 * content is supplied.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
  using Cognex.Designer.Core;
  using Cognex.Designer.IDE.Documents;
  using Cognex.Designer.IDE.ToolWindows;
  using Cognex.Designer.PerformanceProfiler;
  using System.Composition;

  /// <summary>
  /// Provides document for performance profiler results.
  /// </summary>
  [Export(typeof(IDocumentProvider))]
  [Shared]
  internal partial class ProfilerResultsDocumentProvider : DocumentProvider<IPerformanceProfilerService>
  {
    /// <inheritdoc/>
    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
      // Both the editor and the view model get the same path.
      var editor = new PerformanceProfilerResultsEditor(this.applicationContext) { Subject = subject, Path = path, DataContext = new PerformanceProfilerResultsViewModel(path, this.context) };
      return editor;
    }

    /// <inheritdoc/>
    protected override EditorContent GetPropertyEdit()
    {
      // No property-edit content is provided.
      return null;
    }

    /// <inheritdoc/>
    protected override EditorContent GetToolboxEdit()
    {
      // No toolbox content is provided.
      return null;
    }
  }
}
