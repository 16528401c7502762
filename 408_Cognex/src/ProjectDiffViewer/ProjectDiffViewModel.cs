/*
 * Builds the view model for comparing two configurations. The constructor creates a
 * ProjectDiffModel from both configuration strings, sorts its diff nodes into three fixed groups
 * by parent name, and fills Status from the model's L7fI1xrptu list. When the tree view selection
 * changes, the node is looked up in the model and SelectedNode becomes a tree or file diff view
 * model, depending on the node's data. The help and license commands open modal windows. Each
 * command is created on first access and then reused.
 */
namespace ProjectDiffViewer
{
    using Cognex.Designer.ProjectDiff;
    using Cognex.Diff.UI;
    using da0JwnOtf20poUgwpB;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    internal class ProjectDiffViewModel : ClosableViewModel
    {
        private ProjectDiffModel model;
        private RelayCommand helpButtonClick;
        private RelayCommand licenseButtonClick;
        private ViewModelBase selectedNode;
        private string status;
        private RelayCommand treeviewSelectedItemChanged;
        private readonly ObservableCollection<DiffNodeGroup> diffNodeGroups;

        internal ProjectDiffViewModel(string firstConfiguration, string secondConfiguration, jwDpawjJSael99Itmx.l5I0svogY2Zte1vLMw executionCompleteHandler)
        {
            this.model = new ProjectDiffModel(firstConfiguration, secondConfiguration, executionCompleteHandler);
            this.diffNodeGroups = new ObservableCollection<DiffNodeGroup>();
            // Group names must equal DiffParentNodeName exactly; a node whose parent name matches
            // none of the three groups is left out of every group.
            this.DiffNodeGroups.Add(new DiffNodeGroup { Name = "Devices", DiffNodes = new System.Collections.Generic.List<DiffNode>() });
            this.DiffNodeGroups.Add(new DiffNodeGroup { Name = "Tools", DiffNodes = new System.Collections.Generic.List<DiffNode>() });
            this.DiffNodeGroups.Add(new DiffNodeGroup { Name = "Acquisitions", DiffNodes = new System.Collections.Generic.List<DiffNode>() });
            // Status starts empty, so nothing is shown unless the model reports entries.
            this.Status = "";

            if (this.model.L7fI1xrptu().Count > 0)
            {
                // Each entry becomes its own line, so two entries give two lines of status text.
                this.Status = string.Join(Environment.NewLine, this.model.L7fI1xrptu());
            }

            foreach (var diffNode in this.model.DiffNodes)
            {
                // FirstOrDefault returns null when no group name matches, and that node is
                // skipped.
                var matchingGroup = this.DiffNodeGroups.FirstOrDefault(g => g.Name == diffNode.DiffParentNodeName);
                if (matchingGroup != null)
                {
                    matchingGroup.DiffNodes.Add(diffNode);
                }
            }

            // The inner lists are plain List objects and raise no change events, so this tells
            // listeners to re-read the groups once all nodes are added.
            this.OnPropertyChanged("DiffNodeGroups");
        }

        public ObservableCollection<DiffNodeGroup> DiffNodeGroups => this.diffNodeGroups;
        public string Status
        {
            get => this.status;
            set
            {
                this.status = value;
                this.OnPropertyChanged("Status");
            }
        }

        public ViewModelBase SelectedNode
        {
            get => this.selectedNode;
            private set
            {
                this.selectedNode = value;
                this.OnPropertyChanged("SelectedNode");
            }
        }

        /// <summary>
        /// Lazily created on first access and cached in the field for later calls.
        /// </summary>
        public RelayCommand TreeviewSelectedItemChanged => this.treeviewSelectedItemChanged ?? (this.treeviewSelectedItemChanged = new RelayCommand(this.OnTreeviewSelectedItemChanged));

        private void SelectNode(object obj)
        {
            if (!(obj is DiffNode selectedItemAsDiffNode))
            {
                return;
            }

            // Only nodes that belong to the model are shown; any other selection returns early and
            // leaves SelectedNode unchanged.
            var nodeData = this.model.DiffNodes.FirstOrDefault(n => selectedItemAsDiffNode == n);
            if (nodeData == null)
            {
                return;
            }

            // Data that is neither DiffTree nor DiffFile also leaves the previous SelectedNode in
            // place.
            if (nodeData.DiffData is DiffTree diffTreeData)
            {
                this.SelectedNode = new TreeviewDiffControlViewModel(diffTreeData);
            }
            else if (nodeData.DiffData is DiffFile diffFileData)
            {
                var editorBackgroundColor = Cognex.Diff.UI.DiffColor.HighlightBackgroundColor;
                // Both panes get the same file name, with prefixes that tell the first
                // configuration from the second.
                this.SelectedNode = new FileDiffControlViewModel(diffFileData.Data, "First Configuration: " + diffFileData.Name, "Second Configuration: " + diffFileData.Name, editorBackgroundColor);
            }
        }

        private void OnTreeviewSelectedItemChanged(object obj)
        {
            this.SelectNode(obj);
        }
        private void ShowLicenseWindow()
        {
            var licenseWindow = new LicenseWindow();
            // ShowDialog blocks until the user closes the window.
            licenseWindow.ShowDialog();
        }
        private void ShowHelpWindow()
        {
            var helpWindow = new HelpWindow();
            helpWindow.ShowDialog();
        }
        private void OnHelpButtonClick(object obj)
        {
            this.ShowHelpWindow();
        }
        private void OnLicenseButtonClick(object obj)
        {
            this.ShowLicenseWindow();
        }
        public RelayCommand HelpButtonClick => this.helpButtonClick ?? (this.helpButtonClick = new RelayCommand(this.OnHelpButtonClick));

        public RelayCommand LicenseButtonClick => this.licenseButtonClick ?? (this.licenseButtonClick = new RelayCommand(this.OnLicenseButtonClick));
    }
}
