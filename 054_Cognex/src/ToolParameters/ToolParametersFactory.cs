/*
 * Picks the parameter view model for a tool: red tools get a restricted subclass, and all other
 * tools fall back to the stock factory.
 */
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;
namespace ToolParameters;

internal partial class ToolParametersFactory : IToolParametersViewModelFactory
{
    public IToolParametersViewModel Create(ITool tool)
    {
        if (tool is IRedTool tool1)
        {
            return new RestrictedRedToolParametersViewModel(tool1);
        }

        return new ToolParametersViewModelFactory().Create(tool);
    }
}
