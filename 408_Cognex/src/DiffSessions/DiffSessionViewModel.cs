/*
 * Runs a comparison of two project paths, sorts each resulting node into one of three fixed groups
 * by its parent node name, and collects any comparison errors into Status. When the tree view
 * selection changes, the chosen node is turned into a file-diff or tree-diff child view model
 * exposed as SelectedNode. The help and license commands open modal windows. Each command is
 * created on first access and the same instance is returned afterwards.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Cognex.Diff.UI;
using Cognex.Designer.ProjectDiff;
using System.Collections.Generic;
using ProjectArchiveDiff;
using Cognex.Designer.UI.Utils; // ViewModelBase and RelayCommand of the designer's UI utilities (part 117)

namespace DiffSessions
{
    class DiffSessionViewModel : ClosableViewModel
    {
        private ProjectDiffView projectDiff;
        private RelayCommand helpButtonClick;

        private RelayCommand licenseButtonClick;
        private readonly ObservableCollection<DiffNodeGroup> diffNodeGroups;

        private ViewModelBase selectedNode;
        private string status;
        private RelayCommand treeviewSelectedItemChanged;

        internal DiffSessionViewModel(string p4_path, string p5_path, ProgressReporter progressReporter)
        {
            this.diffNodeGroups = new ObservableCollection<DiffNodeGroup>();
            
            // These group names must equal the nodes' DiffParentNodeName values, because the loop
            // below matches on Name and skips any node whose name matches none of them.
            DiffNodeGroups.Add(new DiffNodeGroup { Name = "Added", DiffNodes = new List<DiffNode>() });
            DiffNodeGroups.Add(new DiffNodeGroup { Name = "Removed", DiffNodes = new List<DiffNode>() });
            DiffNodeGroups.Add(new DiffNodeGroup { Name = "Modified", DiffNodes = new List<DiffNode>() });

            this.projectDiff = new ProjectDiffView(p4_path, p5_path, progressReporter);
            // Starting from an empty string keeps Status non-null when there are no errors.
            Status = "";
            int errorCount = this.projectDiff.GetErrors().Count;
            if (errorCount > 0)
            {
                // Errors are joined with single spaces, so errors "a" and "b" give the status "a
                // b".
                Status = String.Join(" ", this.projectDiff.GetErrors());
            }

            foreach (var diffNode in projectDiff.DiffNodes)
            {
                // The string == comparison is ordinal and case-sensitive, so a node named "added"
                // would fall into no group.
                var groupToAddDiff = DiffNodeGroups.FirstOrDefault(g => g.Name == diffNode.DiffParentNodeName);

                if (groupToAddDiff == null) continue;

                groupToAddDiff.DiffNodes.Add(diffNode);
            }

            // Adding to the plain List inside a group raises no notification, so the change is
            // announced once after all groups are filled.
            OnPropertyChanged("DiffNodeGroups");
        }

        public ObservableCollection<DiffNodeGroup> DiffNodeGroups
        {
            get
            {
                return diffNodeGroups;
            }
        }

        // A status used by the app to indicate any errors that happened that aren't visibly seen in the diff window.
        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                this.OnPropertyChanged("Status");
            }
        }

        public ViewModelBase SelectedNode
        {
            get { return this.selectedNode; }
            // Only SelectNode assigns this, so the detail view follows tree selection alone.
            private set
            {
                this.selectedNode = value;
                this.OnPropertyChanged("SelectedNode");
            }
        }
        public RelayCommand TreeviewSelectedItemChanged
        {
            get
            {
                // The ?? assignment builds the command once and caches it in the field.
                return this.treeviewSelectedItemChanged ?? (this.treeviewSelectedItemChanged = new RelayCommand(this.OnTreeviewSelectedItemChanged));
            }
        }

        public RelayCommand HelpButtonClick
        {
            get
            {
                return this.helpButtonClick ?? (this.helpButtonClick = new RelayCommand(this.OnHelpButtonClick));
            }
        }

        private void ShowHelp()
        {
            var helpWindow = new HelpWindow();
            helpWindow.ShowDialog();
        }

        public RelayCommand LicenseButtonClick
        {
            get
            {
                return this.licenseButtonClick ?? (this.licenseButtonClick = new RelayCommand(this.OnLicenseButtonClick));
            }
        }

        private void ShowLicense()
        {
            var licenseWindow = new LicenseWindow();
            licenseWindow.ShowDialog();
        }

        private void SelectNode(object o)
        {
            // Any other selected object leaves SelectedNode at its previous value.
            if (!(o is DiffNode)) return;

            // The object is compared by reference, so only an instance from this diff's own node
            // list is accepted.
            var matchingNode = projectDiff.DiffNodes.FirstOrDefault(n => o == n);

            if (matchingNode == null) return;

            // File data is checked before tree data; if DiffData is neither, SelectedNode is left
            // unchanged.
            Cognex.Diff.UI.DiffFile file = matchingNode.DiffData as Cognex.Diff.UI.DiffFile;
            if (file != null)
            {
                var highlightColor = DiffColor.HighlightBackgroundColor;

                // The cast throws if the file's Data is not a list of DiffMatchPatch diffs.
                SelectedNode = new FileDiffControlViewModel((List<DiffMatchPatch.Diff>)file.Data, "_diff" + file.Name, "Changes found in " + file.Name, highlightColor);
                return;
            }

            var node = matchingNode.DiffData as Cognex.Diff.UI.DiffTree;
            if (node != null)
            {
                SelectedNode = new TreeviewDiffControlViewModel(node);
            }
        }

        private void OnTreeviewSelectedItemChanged(object o)
        {
            SelectNode(o);
        }
        private void OnHelpButtonClick(object o)
        {
            this.ShowHelp();
        }
        private void OnLicenseButtonClick(object o)
        {
            this.ShowLicense();
        }
    }
}
