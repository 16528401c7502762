/*
 * Supplies the models view model for Blue tools, narrowing the offered model types when the tool's
 * workspace is in ViDiRead mode and otherwise keeping the base list.
 */
using System;
using System.Linq;
using Cognex.Designer.Spreadsheet.ViDi.Editor.Extensions;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public class RestrictedLayoutBlueReadToolViewModelFactory : IToolModelsViewModelFactory
    {
        class BlueModelFactoryViewModel : BlueReadToolModelsViewModel
        {
            public BlueModelFactoryViewModel(ViDi2.Training.IBlueTool tool) : base(tool)
            {
                // The null-conditional access yields null when the stream has no workspace, which
                // skips the filter.
                EditorMode? mode = ((ToolModelsViewModelBase) this).Tool.Stream.Workspace?.GetEditorMode();
                if (mode == EditorMode.ViDiRead)
                {
                    // Keeps only model types with enum values 0, 1 and 2, replacing the list the
                    // base constructor built.
                    this.AvailableModelTypes = this.AvailableModelTypes.Where(amt => amt.Type == (ViDi2.ModelType) 1 || amt.Type == (ViDi2.ModelType) 2 || amt.Type == (ViDi2.ModelType) 0).ToList();
                }
            }
        }

        IToolModelsViewModel IToolModelsViewModelFactory.Create(ViDi2.Training.IBlueTool tool)
        {
            return new BlueModelFactoryViewModel(tool);
        }
    }
}
