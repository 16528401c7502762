using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.FileBrowsing;

namespace Cognex.Explorer.JobCompare
{
    /// <summary>
    /// Provides a menu to be used in the file view that allows the user to compare two jobs.
    /// </summary>
    public class JobCompareFileViewMenuItem : FileViewRightClickMenuItem
    {
        private readonly ISolmetorExplorer mExplorer;

        /// <summary>
        /// Creates an instance of <see cref="JobCompareFileViewMenuItem"/>.
        /// </summary>
        /// <param name="explorer">The <see cref="ISolmetorExplorer"/> to use for opening files in the spreadsheet.</param>
        public JobCompareFileViewMenuItem(ISolmetorExplorer explorer)
        {
            mExplorer = explorer;
            Name = "mnuCompareJobs";
            Text = Resources.Explorer.JobCompare_CompareJobs;            
        }
    
        /// <summary>
        /// Code to be called when the menu item is selected.
        /// </summary>
        /// <param name="selectedNodes">Nodes currently selected in FileView when menu item was selected.</param>
        public override async void OnAction(IFileNode[] selectedNodes)
        {
            // The comparison finishes before the modal dialog is shown. Because the method is
            // async void, any exception goes to the UI context instead of the caller.
            using (var dlg = new CompareJobsDialog(mExplorer))
            {
                // Depends on ShouldBeVisible having allowed exactly two selected nodes.
                await dlg.CompareJobsAsync(selectedNodes[0], selectedNodes[1]);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Determines whether the menu item should be enabled given the focused node and selected
        /// nodes in the file view.
        /// </summary>
        /// <param name="focusedNode">File node that has keyboard focus in the FileView</param>
        /// <param name="selectedNodes">Nodes currently selected in FileView</param>
        /// <returns>True if menu item should be enabled, false otherwise.</returns>
        public override bool ShouldBeVisible(IFileNode focusedNode, IFileNode[] selectedNodes)
        {
            // Only a pair of selected nodes counts, since a comparison needs exactly two jobs.
            if (focusedNode == null || selectedNodes.Length != 2) return false;
            
            // The right-clicked node must be one of the two selected, so the menu matches what the
            // user clicked.
            var hasFocusedNode = selectedNodes.Any(x => x == focusedNode);
            
            // The extension check ignores case, so ".JOB" is accepted as well.
            var areAllJobFiles = selectedNodes.All
                (x => x.IsFile && x.Path.EndsWith(".job", System.StringComparison.InvariantCultureIgnoreCase));

            var canBeCopied = selectedNodes.All(x => x.CanBeCopied);
            
            return hasFocusedNode && areAllJobFiles && canBeCopied;
        }
    }
}
