using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer
{
    /// <summary>
    /// Chooses the sensors to back up and the folder the backups go to (written from its caller,
    /// ExplorerForm.DoBackup, after RestoreDialog): each sensor's backup goes to a new folder named
    /// after it under the chosen one (BackupThread), or to its storage card when that is ticked.
    /// </summary>
    public class BackupDialog : Dialog
    {
        private readonly DeferredAction mValidateDialog;
        private readonly BackupRestoreMruFolders mMRUdirectories;
        private readonly BackupRestoreGridView gridView = new BackupRestoreGridView();
        private readonly ComboBox comboBackupLocation = new ComboBox();
        private readonly System.Windows.Forms.Button btnBrowse = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.Button btnBackup = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.ErrorProvider errorProvider = new System.Windows.Forms.ErrorProvider();

        /// <summary>
        /// Lists the sensors of the enumerators that may be backed up; the folder starts at
        /// baseDirectory, and the combo offers the recently used folders that still exist.
        /// </summary>
        public BackupDialog(ISolmetorDeviceEnumerator[] sensorEnumerators, string baseDirectory, List<string> backupFolderList)
        {
            mValidateDialog = new DeferredAction(ValidateDialog);
            InitializeComponent();

            gridView.Populate(sensorEnumerators, SolmetorDeviceExplorerAction.Backup);
            gridView.ListChanged += delegate { mValidateDialog.Invoke(); };

            mMRUdirectories = new BackupRestoreMruFolders(backupFolderList.Where(Directory.Exists), 10);
            mMRUdirectories.Push(baseDirectory);
            foreach (string folder in mMRUdirectories)
            {
                comboBackupLocation.Items.Add(folder);
            }

            comboBackupLocation.Text = baseDirectory;
            ValidateDialog();
        }

        /// <summary>The folder text as entered (not checked).</summary>
        public string SelectedBackupDirectory
        {
            get { return comboBackupLocation.Text; }
        }

        /// <summary>The recently used folders, the chosen one first once Backup was pressed.</summary>
        public string[] RecentlyUsedBackupDirectories
        {
            get { return mMRUdirectories.ToArray(); }
        }

        /// <summary>The ticked sensors with their storage card choice.</summary>
        public BackupRestoreItem[] SelectedSensors
        {
            get { return gridView.SelectedItems.Select(i => i.ToItem()).ToArray(); }
        }

        protected override string GetDialogHelpTopic()
        {
            return Resources.Explorer.BackupDialogHelpTopic;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!mValidateDialog.IsDisposed)
                {
                    mValidateDialog.Dispose();
                }

                errorProvider.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Backup is enabled once a sensor is ticked and the folder is a valid path (a missing one
        /// is made by the backup: a warning says so), or every ticked sensor uses its storage card.
        /// </summary>
        private void ValidateDialog()
        {
            BackupRestoreViewModel[] items = gridView.SelectedItems.ToArray();
            string folder = comboBackupLocation.Text;
            string message = string.Empty;
            bool pathIsValid = BackupRestoreHelpers.ValidateBackupPath(folder, ref message, true);
            if (pathIsValid && !Directory.Exists(folder))
            {
                message = Resources.Explorer.FolderDoesNotExistWillCreate;
            }

            bool allUseSDCard = items.Length > 0 && items.All(i => i.UseSDCard);
            btnBackup.Enabled = items.Length > 0 && (pathIsValid || allUseSDCard);
            errorProvider.SetError(comboBackupLocation, message);
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // The folder joins the recently used list only when a backup goes ahead.
            mMRUdirectories.Push(SelectedBackupDirectory);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog browser = new FolderBrowserDialog())
            {
                browser.SelectedPath = comboBackupLocation.Text;
                if (browser.ShowDialog(this) == DialogResult.OK)
                {
                    comboBackupLocation.Text = browser.SelectedPath;
                }
            }
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 3 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            comboBackupLocation.Dock = DockStyle.Fill;
            comboBackupLocation.MaxDropDownItems = 10;
            comboBackupLocation.TextChanged += delegate { ValidateDialog(); };
            btnBrowse.Text = "...";
            btnBrowse.AutoSize = true;
            btnBrowse.Click += btnBrowse_Click;
            gridView.Dock = DockStyle.Fill;
            btnBackup.Text = "Backup";
            btnBackup.Click += btnBackup_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            layout.Controls.Add(comboBackupLocation, 0, 0);
            layout.Controls.Add(btnBrowse, 1, 0);
            layout.Controls.Add(gridView, 0, 1);
            layout.SetColumnSpan(gridView, 3);
            layout.Controls.Add(btnBackup, 1, 2);
            layout.Controls.Add(btnCancel, 2, 2);

            Text = "Backup";
            AcceptButton = btnBackup;
            CancelButton = btnCancel;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(520, 400);
            Controls.Add(layout);
        }
    }
}
