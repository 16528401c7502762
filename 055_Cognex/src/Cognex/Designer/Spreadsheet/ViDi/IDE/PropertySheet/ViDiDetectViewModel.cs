/*
 * Builds the default workspace for the detect tool's property sheet. InitializeDefaultWorkspace
 * first awaits Deploy and only then reads the workspace named WorkspaceName from
 * WorkspaceManagementProvider. It then adds a red tool named Detect to the default stream, applies
 * the In-Sight ViDi defaults, sets a fixed network model and saves the workspace.
 */
using ViDi2.Runtime;
using ViDi2.Training;
using ViDi2;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using System.Threading.Tasks;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    public class ViDiDetectViewModel : ViDiAppToolViewModel
    {
        /// <summary>
        /// Name of tool to create in default stream.
        /// </summary>
        public const string DefaultAnalyzeToolName = "Detect";

        public ViDiDetectViewModel(ViDiPropertySheetConfiguration vidiConfiguration) : base(vidiConfiguration)
        {
        }

        public override string Name
        {
            get
            {
                return Cognex.Designer.Spreadsheet.ViDi.Properties.Resources.ViDiToolDetect_Name;
            }
        }

        protected override async Task InitializeDefaultWorkspace()
        {
            //Deploy workspace and get default tool.
            await Deploy();

            IWorkspace workspace = this.WorkspaceManagementProvider.Workspaces[WorkspaceName];
            // When the result is not an IRedTool, the cast gives null, so neither the defaults nor
            // the network model are applied before the save.
            IRedTool defaultTool = workspace.Streams[Cognex.Designer.Spreadsheet.ViDi.Properties.Resources.StreamConfiguration_DefaultStreamName]
                .Tools.Add(DefaultAnalyzeToolName, ToolType.Red) as IRedTool;
            if (defaultTool != null)
            {
                // NetworkModel is assigned after this call, so it replaces any network model value
                // this call may have set.
                defaultTool.InitializeToInSightViDiDefaults();
                //Use the localizer network model by default
                defaultTool.Parameters.NetworkModel = "ViDi1.InspectMax-x64.BAL";
            }
            //save workspace
            workspace.Save();
        }
    }
}
