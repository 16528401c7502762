/*
 * Supplies the document manager with editors for profiler result files. CreateDocument builds a
 * PerformanceProfilerResultsEditor whose view model loads the given path, using the mode provider
 * and background waiter received through composition. It offers no property or toolbox content and
 * returns null for both.
 */
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    /// <summary>
    /// Exported as a shared IDocumentProvider, so the composition container hands one instance to
    /// every import.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class ProfilerResultsDocumentProvider : DocumentProvider<IPerformanceProfilerService>
    {
        private readonly IDevEnvModeProvider _modeProvider;

        private readonly IBackgroundWaiter _backgroundWaiter;

        [ImportingConstructor]
        public ProfilerResultsDocumentProvider(IDevEnvModeProvider modeProvider, IBackgroundWaiter backgroundWaiter)
            : base(modeProvider, false)
        {
            _modeProvider = modeProvider;
            _backgroundWaiter = backgroundWaiter;
        }

        /// <summary>
        /// Each call builds a new editor and view model; ProfilerLauncher passes the profiler
        /// service as the subject and a task profile file as the path.
        /// </summary>
        public override DocumentEditor CreateDocument(Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            var editor = new PerformanceProfilerResultsEditor(_modeProvider)
            {
                Subject = subject,
                Path = path,
                DataContext = new PerformanceProfilerResultsViewModel(path, _backgroundWaiter)
            };

            return editor;
        }

        /// <summary>
        /// Null here means the provider offers no property editing content for result documents.
        /// </summary>
        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit()
        {
            return null;
        }

        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
