/*
 * Gathers imported document providers, object editors and tool-window factories behind one shared
 * source, and creates tool windows by name on request. The provider list is the imported providers
 * followed by DocumentManager.RegisteredProviders. A tool window is created only when the current
 * view, reached through a lazily resolved view manager, supports that feature.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.ServiceLocator;
using Cognex.Diagnostics;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.IDE.Documents
{
    [Export(typeof(IDocumentSource)), Shared]
    class DocumentSource : IDocumentSource
    {
        public IEnumerable<IDocumentProvider> DocumentProviders { get; private set; }

        public IEnumerable<IObjectEditor> ObjectEditors { get; private set; }

        private readonly IEnumerable<ExportFactory<ToolViewModelBase, ToolWindowMetadata>> toolWindows;
        /// <summary>
        /// Lazy, so the view manager is resolved only when a tool window is first requested, not at
        /// construction.
        /// </summary>
        private Lazy<IDevEnvViewManager> viewManager;

        [ImportingConstructor]
        public DocumentSource([ImportMany]IEnumerable<IDocumentProvider> docProviders, [ImportMany]IEnumerable<IObjectEditor> objectEditors, [ImportMany]IEnumerable<ExportFactory<ToolViewModelBase, ToolWindowMetadata>> toolWindows, Lazy<IDevEnvViewManager> viewManager)
        {
            // Concat is deferred, so the joined sequence is evaluated again on each enumeration.
            this.DocumentProviders = System.Linq.Enumerable.Concat(docProviders, DocumentManager.RegisteredProviders);
            this.ObjectEditors = objectEditors;
            this.toolWindows = toolWindows;
            this.viewManager = viewManager;
        }

        /// <summary>
        /// Creates the specified tool pane.
        /// </summary>
        /// <param name="toolWindowName">The pane.</param>
        /// <returns>The newly instantiated pane if it is supported in the current mode; otherwise <b>null</b>.</returns>
        public ToolViewModelBase CreateToolWindow(string toolWindowName)
        {
            foreach (var tw in this.toolWindows)
            {
                if (tw.Metadata.ToolWindowName == toolWindowName)
                {
                    // Checked only after a name match.
                    if (this.viewManager.Value.CurrentView.IsUIFeatureSupported(toolWindowName))
                    {
                        // Each call builds a new instance from the factory.
                        return tw.CreateExport().Value;
                    }
                }
            }
            // Reached when no factory has this name or the current view supports none of them.
            return null;
        }
    }
}
