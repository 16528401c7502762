/*
 * Gathers the exported document providers, object editors and tool-window factories through MEF
 * composition into one shared part. It builds tool windows on demand by matching a requested name
 * against each factory's metadata.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Documents
{
    [Export(typeof(IDocumentSource))]
    [Shared]
    class DocumentSource : IDocumentSource
    {
        /// <summary>
        /// These are factories rather than instances, so a tool window view model is only created
        /// when CreateToolWindow asks for it.
        /// </summary>
        private readonly IEnumerable<ExportFactory<ToolViewModelBase, ToolWindowMetadata>> _toolWindows;

        public IEnumerable<IDocumentProvider> DocumentProviders { get; private set; }
        public IEnumerable<IObjectEditor> ObjectEditors { get; private set; }

        [ImportingConstructor]
        public DocumentSource([ImportMany]IEnumerable<IDocumentProvider> docProviders, [ImportMany] IEnumerable<IObjectEditor> objectEditors,
            [ImportMany] IEnumerable<ExportFactory<ToolViewModelBase, ToolWindowMetadata>> toolWindows)
        {
            DocumentProviders = docProviders;
            ObjectEditors = objectEditors;
            _toolWindows = toolWindows;
        }

        public ToolViewModelBase CreateToolWindow(string toolWindowName)
        {
            foreach (var toolWindow in _toolWindows)
            {
                // The first factory in enumeration order whose name is an exact, case-sensitive
                // match wins, and a later duplicate is never reached.
                if (toolWindow.Metadata.ToolWindowName == toolWindowName)
                {
                    return toolWindow.CreateExport().Value;
                }
            }
            // When no name matches, the result is null, so callers must check for it.
            return null;
        }

    }
}
