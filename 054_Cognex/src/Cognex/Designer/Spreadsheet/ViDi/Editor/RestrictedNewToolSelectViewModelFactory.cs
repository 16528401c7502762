/*
 * Builds the new-tool selection view model and restricts it by the workspace's editor mode. The
 * constructor rewrites the tool name and tool list that the base constructor produced, and adding
 * a tool also applies defaults to a newly created tool. A workspace with no context, or a mode not
 * handled in the switch, keeps the base behaviour.
 */
using System.Linq;
using Cognex.Designer.Spreadsheet.ViDi.Editor.Extensions;
using ViDi2;
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;

namespace Cognex.Designer.Spreadsheet.ViDi.Editor
{
    public class RestrictedNewToolSelectViewModelFactory : INewToolSelectViewModelFactory
    {
        class NewToolSelectViewModel : ViDi2.Training.UI.ViewModels.NewToolSelectViewModel
        {
            public NewToolSelectViewModel(ViDi2.ILicense license, IToolChainViewModel toolChain) : base(license, toolChain)
            {
                EditorMode? mode = toolChain.Workspace?.GetEditorMode();
                // No workspace or no context set, so the base name and tool list stay as they are.
                if(!mode.HasValue)
                {
                    return;
                }
                EditorMode valueOrDefault = mode.GetValueOrDefault();
                switch (valueOrDefault)
                {
                    case EditorMode.ViDiDetect:
                    {
                        base.NewToolName = global::ViDi.Training.UI.Resources.ToolChain_LocalizerTool;
                        // Detect, Read and Classify fix the new tool's name and offer no other
                        // tool types to choose from.
                        base.AvailableTools = System.Array.Empty<IAvailableToolViewModel>();
                        break;
                    }
                    case EditorMode.ViDiRead:
                    {
                        base.NewToolName = global::ViDi.Training.UI.Resources.ToolChain_BlueTool;
                        base.AvailableTools = System.Array.Empty<IAvailableToolViewModel>();
                        break;
                    }
                    case EditorMode.ViDiCheck:
                    {
                        base.NewToolName = global::ViDi.Training.UI.Resources.ToolChain_CheckTool;
                        // Check mode keeps only the base entries whose ToolType value is 1.
                        base.AvailableTools = base.AvailableTools.Where(it => it.ToolType == (ViDi2.ToolType) 1).ToArray();
                        break;
                    }
                    case EditorMode.ViDiClassify:
                    {
                        base.NewToolName = global::ViDi.Training.UI.Resources.ToolChain_ClassifyTool;
                        base.AvailableTools = System.Array.Empty<IAvailableToolViewModel>();
                        break;
                    }
                    default:
                    {
                        return;
                    }
                }
            }

            protected override void ExecuteAddToolCommand(ViDi2.ToolType toolType)
            {
                // The current tool is captured by reference before the base command, so a newly
                // added tool can be told apart from an unchanged one.
                ViDi2.Training.ITool previousTool = base.ToolChainViewModel.Tool;
                base.ExecuteAddToolCommand(toolType);
                ViDi2.Training.ITool tool = base.ToolChainViewModel.Tool;
                // Defaults are applied only when the base command made a different, non-null tool
                // current; an add that changes nothing leaves the tool alone.
                if(tool == null || previousTool == tool)
                {
                    return;
                }
                InitToTool(tool);
            }

            private void InitToTool(ViDi2.Training.ITool tool)
            {
                ViDiExtensions.InitializeToInSightViDiDefaults(tool);
            }
        }
        public INewToolSelectViewModel Create(ILicense license, IToolChainViewModel toolChain)
        {
            return new NewToolSelectViewModel(license, toolChain);
        }
    }
}
