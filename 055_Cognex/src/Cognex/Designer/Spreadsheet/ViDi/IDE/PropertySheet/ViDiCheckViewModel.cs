using ViDi2.Training;
using ViDi2;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using System.Threading.Tasks;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    /// <summary>
    /// Sets up a check tool: one blue tool with an ElementId layout model.
    /// </summary>
    public class ViDiCheckViewModel : ViDiAppToolViewModel
    {
        /// <summary>
        /// Name of tool to create in default stream.
        /// </summary>
        public const string DefaultCheckToolName = "Check";

        /// <summary>
        /// Name of model to create in the default tool
        /// </summary>
        public const string DefaultLayoutModelName = "Model 1 (Layout)";

        public ViDiCheckViewModel(ViDiPropertySheetConfiguration vidiConfiguration) : base(vidiConfiguration)
        {
        }

        public override string Name
        {
            get
            {
                return Cognex.Designer.Spreadsheet.ViDi.Properties.Resources.ViDiToolChecker_Name;
            }
        }

        /// <summary>
        /// Deploy must finish first, because the workspace lookup below expects WorkspaceName to
        /// already exist in the provider.
        /// </summary>
        protected override async Task InitializeDefaultWorkspace()
        {
            //Initial workspace should have a blue tool named Check, and a model named Model 1 (Layout)
            //Deploy workspace and get default tool.
            await Deploy();

            IWorkspace workspace = this.WorkspaceManagementProvider.Workspaces[WorkspaceName];
            // The tool is added to the stream whose name comes from the resources, so that stream
            // must already be in the deployed workspace. The cast gives null if Add returns
            // something other than an IBlueTool.
            IBlueTool defaultCheckTool = workspace.Streams[Cognex.Designer.Spreadsheet.ViDi.Properties.Resources.StreamConfiguration_DefaultStreamName].Tools.Add(DefaultCheckToolName, ToolType.Blue) as IBlueTool;
            // If the tool is not an IBlueTool, no defaults or layout model are applied, but the
            // workspace is still saved.
            if (defaultCheckTool != null)
            {
                // Defaults are applied before the model is added, so the new model is created on
                // an already-configured tool.
                defaultCheckTool.InitializeToInSightViDiDefaults();

                //Add an additionally-named EID model.
                defaultCheckTool.Models.Add(DefaultLayoutModelName, ModelType.ElementId);
            }
            //save workspace
            workspace.Save();
        }
    }
}
