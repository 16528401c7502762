/*
 * Supplies blue-tool models view models that narrow the offered model types when the workspace is
 * in ViDiCheck mode. The constructor reads the editor mode from the tool's stream workspace after
 * base construction. It then replaces AvailableModelTypes with the entries of a single model type,
 * and other modes keep the base list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ViDi2;
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;
namespace Cognex.Designer.Spreadsheet.ViDi.Editor;

public class RestrictedLayoutBlueToolViewModelFactory : IToolModelsViewModelFactory
{
    IToolModelsViewModel IToolModelsViewModelFactory.Create(IBlueTool tool)
    {
        return new FilteredBlueToolModelsViewModel(tool);
    }

    // Nested Types
    private class FilteredBlueToolModelsViewModel : BlueToolModelsViewModel
    {
        public FilteredBlueToolModelsViewModel(IBlueTool e) : base(e)
        {
            EditorMode? val = null;
            // A null workspace leaves the mode null, which matches no mode, so the list stays
            // unchanged.
            ViDi2.Training.IWorkspace workspace = ((IStream)((ToolModelsViewModelBase)this).Tool.Stream).Workspace;
            if (workspace != null)
            {
                val = WorkspaceExtensions.EditorSettings.GetEditorMode(workspace);
            }

            // The filter runs only here in the constructor, so a later mode change does not
            // refresh this view model's list.
            if (val == EditorMode.ViDiCheck)
            {
                ((ToolModelsViewModelBase)this).AvailableModelTypes =
                    Enumerable.ToList(
                        Enumerable.Where<IAvailableModelType>(
                            (IEnumerable<IAvailableModelType>)((ToolModelsViewModelBase)this).AvailableModelTypes,
                            (Func<IAvailableModelType, bool>)(amt => amt.Type == (ModelType)3)));
            }
        }
    }
}
