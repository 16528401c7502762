/*
 * Builds the results editor for a profiler document and is exported through MEF as a single shared
 * document provider; the editor and its view model receive the same path, and no property or
 * toolbox content is supplied.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Diagnostics;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal partial class ProfilerResultsDocumentProvider : DocumentProvider<IPerformanceProfilerService>
    {
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            PerformanceProfilerResultsEditor editor = new PerformanceProfilerResultsEditor(ProfilerService);
            // Subject and Path are set before the data context, so the editor already holds them
            // when the view model is attached.
            editor.Subject = subject;
            editor.Path = path;

            // Create the view model and set the data context
            editor.DataContext = new PerformanceProfilerResultsViewModel(path, Children);
            return editor;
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
