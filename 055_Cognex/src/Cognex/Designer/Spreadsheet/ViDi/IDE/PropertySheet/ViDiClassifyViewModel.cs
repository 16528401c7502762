/*
 * Builds the default workspace for the classify tool's property sheet. InitializeDefaultWorkspace
 * first awaits Deploy and only then reads the workspace named WorkspaceName from
 * WorkspaceManagementProvider. It then adds a green tool named Classify to the default stream,
 * applies the In-Sight ViDi defaults to it and saves the workspace.
 */
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using ViDi2.Training;
using ViDi2.Runtime;
using ViDi2;
using System.Threading.Tasks;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    public class ViDiClassifyViewModel : ViDiAppToolViewModel
    {
        /// <summary>
        /// Name of Tool To Create in default stream
        /// </summary>
        public const string DefaultClassifyToolName = "Classify";

        public ViDiClassifyViewModel(ViDiPropertySheetConfiguration vidiConfiguration) : base(vidiConfiguration)
        {
        }

        public override string Name
        {
            get
            {
                return Cognex.Designer.Spreadsheet.ViDi.Properties.Resources.ViDiToolClassify_Name;
            }
        }

        protected override async Task InitializeDefaultWorkspace()
        {
            //Deploy workspace and get default tool.
            await Deploy();

            IWorkspace workspace = this.WorkspaceManagementProvider.Workspaces[WorkspaceName];
            // The as cast gives null when Add returns something other than an IGreenTool; the
            // defaults are then skipped, but the workspace is still saved.
            IGreenTool defaultTool = workspace.Streams[Cognex.Designer.Spreadsheet.ViDi.Properties.Resources.StreamConfiguration_DefaultStreamName].Tools.Add(DefaultClassifyToolName, ToolType.Green) as IGreenTool;
            if (defaultTool != null)
            {
                defaultTool.InitializeToInSightViDiDefaults();
            }
            //save workspace
            workspace.Save();
        }
    }
}
