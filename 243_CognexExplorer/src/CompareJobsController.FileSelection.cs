namespace Cognex.Explorer
{
    using System;
    using System.Windows.Forms;

    using FileDialog = Cognex.InSight.Controls.FileDialog;

    /// <summary>
    /// The rest of the compare-jobs controller (written from its callers, OnSelectJobA/B): choosing a job file.
    /// </summary>
    public partial class CompareJobsController
    {
        /// <summary>
        /// Shows the explorer's file dialog to open one file; the chosen file goes to setFile, nothing
        /// happens on cancel.
        /// </summary>
        private void SelectFile(Action<IFileNode> setFile)
        {
            using (FileDialog dialog = new FileDialog(null, null, 256))
            {
                dialog.OpenFile(string.Empty);
                IFileNode[] nodes = dialog.FileNodes;
                if (dialog.DialogResult == DialogResult.OK && nodes != null && nodes.Length > 0)
                {
                    setFile(nodes[0]);
                }
            }
        }
    }
}
