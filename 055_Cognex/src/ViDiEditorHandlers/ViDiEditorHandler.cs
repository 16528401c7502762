/*
 * Exported for composition, this handler turns a ViDiEditorViewModel into an open editor. It gets
 * or creates the workspace configuration for the view model's details, then has the document
 * manager open it. Both dependencies are lazy, so they are resolved only the first time Handle
 * runs.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Spreadsheet.ViDi;
using Cognex.Designer.Spreadsheet.ViDi.Exports;
using Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet;
using Cognex.InSight.Controls.Wpf;

namespace ViDiEditorHandlers
{
    [Export(typeof(IViewModelHandler))]
    internal class ViDiEditorHandler : ViewModelHandler<ViDiEditorViewModel>
    {
        [ImportingConstructor]
        public ViDiEditorHandler(Lazy<IDocumentManager> documentManager, Lazy<ViDiWorkspaceContainer> workspaceContainer)
        {
            this.documentManager = documentManager;
            this.workspaceContainer = workspaceContainer;
        }

        protected override void Handle(IDialogProvider provider, ViDiEditorViewModel viewModel)
        {
            // The cast throws if the container returns any other configuration type.
            ViDiCellWorkspaceConfiguration viDiCellWorkspaceConfiguration = (ViDiCellWorkspaceConfiguration)workspaceContainer.Value.GetOrCreateConfiguration(viewModel.Details);
            documentManager.Value.OpenEditor(viDiCellWorkspaceConfiguration, "");
        }

        private readonly System.Lazy<IDocumentManager> documentManager;

        private readonly System.Lazy<ViDiWorkspaceContainer> workspaceContainer;
    }
}
