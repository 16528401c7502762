/*
 * Handles a ViDiEditorViewModel by getting or creating the workspace configuration for its Details
 * from the ViDi workspace container and then opening that configuration as an editor through the
 * document manager.
 */
using System;
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Spreadsheet.ViDi;
using Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet;
using Cognex.Designer.Spreadsheet.ViDi.Exports;
using Cognex.InSight.Controls.Wpf;

[Export(typeof(IViewModelHandler))]
class ViDiCellEditorHandler : ViewModelHandler<ViDiEditorViewModel>
{                
    private readonly Lazy<Cognex.Designer.IDE.Documents.IDocumentManager> _documentManager;
    private readonly Lazy<ViDiWorkspaceContainer> _workspaceContainer;           

    /// <summary>
    /// Both dependencies are Lazy, so neither is resolved until Handle first runs.
    /// </summary>
    [ImportingConstructor]
    public ViDiCellEditorHandler(Lazy<Cognex.Designer.IDE.Documents.IDocumentManager> documentManager, Lazy<ViDiWorkspaceContainer> viDiWorkspaceManager)
    {
        _documentManager = documentManager;
        _workspaceContainer = viDiWorkspaceManager;
    }

    protected override void Handle(IDialogProvider provider, ViDiEditorViewModel viewModel)
    {
        // The casts throw InvalidCastException if the returned configuration is not a
        // ViDiCellWorkspaceConfiguration or does not implement IApplicationComponent.
        var viDiEditor = (ViDiCellWorkspaceConfiguration)_workspaceContainer.Value.GetOrCreateConfiguration(viewModel.Details);
        _documentManager.Value.OpenEditor((IApplicationComponent)viDiEditor, "");
    }
}
