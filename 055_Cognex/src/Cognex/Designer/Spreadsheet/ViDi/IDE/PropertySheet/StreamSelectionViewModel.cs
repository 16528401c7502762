/*
 * A dialog view model that lets the user pick one stream name from a workspace and then accept or
 * cancel. The constructor takes the workspace's stream names and preselects one. Accept is enabled
 * only while a stream is selected, and both commands finish through OnCompleted, passing true or
 * false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Common.Commands;
using Cognex.InSight.Controls.ViewModels;
using ViDi2.Training;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    public class StreamSelectionViewModel : TopLevelViewModel
    {
        public StreamSelectionViewModel(string originalWorkspaceName, IWorkspace workspace)
        {
            this.originalWorkspaceName = originalWorkspaceName;

            // AcceptCommand must exist before SelectedStream is assigned below, because the
            // SelectedStream setter calls it.
            AcceptCommand = CommandHelper.CreateCommand(() => OnCompleted(true), () => SelectedStream != null);
            RejectCommand = CommandHelper.CreateCommand(() => OnCompleted(false));
            AvailableStreams = workspace.Streams.Names;
            // For names {"A","1"} this selects "1"; for {"A","B"} it selects "A"; for no names it
            // stays null and Accept stays disabled.
            var defaultSelection = AvailableStreams.FirstOrDefault(n => n == "1");
            SelectedStream = defaultSelection ?? AvailableStreams.FirstOrDefault();
        }

        public override Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        public RelayCommand RejectCommand
        {
            get { return rejectCommand; }
            set { rejectCommand = value; }
        }

        public RelayCommand AcceptCommand
        {
            get { return acceptCommand; }
            set { acceptCommand = value; }
        }

        public string WorkspaceDisplayName
        {
            // Returns the name given to the constructor, not one read from the workspace.
            get { return originalWorkspaceName; }
        }

        public string SelectedStream
        {
            get { return selectedStream; }
            set
            {
                // Accept's enabled state is refreshed only when SetField reports a change.
                if (SetField(ref selectedStream, value))
                {
                    AcceptCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ICollection<string> AvailableStreams
        {
            get
            {
                return availableStreams;
            }

            set
            {
                availableStreams = value;
            }
        }

        private string selectedStream;
        private RelayCommand rejectCommand;
        private RelayCommand acceptCommand;
        private readonly string originalWorkspaceName;
        private ICollection<string> availableStreams;
    }

}
