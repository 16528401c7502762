using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Spreadsheet.ViDi.IDE;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
    /// <summary>
    /// Document provider for <see cref="ViDiCellWorkspaceConfiguration"/> Configuration.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class ViDiWorkspaceDocumentProvider
        : DocumentProvider<ViDiCellWorkspaceConfiguration>
    {
        private readonly IDevEnvViewManager _viewManager;
        private readonly IProjectSource _projectSource;
        private readonly IViDiControlProvider _controlProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViDiWorkspaceDocumentProvider"/> class.
        /// </summary>
        [ImportingConstructor]
        public ViDiWorkspaceDocumentProvider(IDevEnvModeProvider modeProvider,
            IDevEnvViewManager viewManager, IProjectSource projectSource, IViDiControlProvider controlProvider)
            : base(modeProvider, false)
        {
            _viewManager = viewManager;
            _projectSource = projectSource;
            _controlProvider = controlProvider;
        }

        /// <summary>
        /// Creates a document for the Configuration.
        /// </summary>
        /// <param name="subject">ViDi project workspace information.</param>
        /// <param name="path">The path to the document.</param>
        /// <returns>A new instance of the <see cref="ViDiDocumentEditor"/> class.</returns>
        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The subject is cast without a check, so this provider expects only
            // ViDiCellWorkspaceConfiguration subjects. Any other type throws InvalidCastException.
            return new ViDiDocumentEditor(ModeProvider, _viewManager,
                (ViDiCellWorkspaceConfiguration) subject, _controlProvider.ViDiControl, _projectSource);
        }

        /// <summary>
        /// Returning null supplies no property-grid content for this document type.
        /// </summary>
        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        /// <summary>
        /// Returning null supplies no toolbox content for this document type.
        /// </summary>
        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
