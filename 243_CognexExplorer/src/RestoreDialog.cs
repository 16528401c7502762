/*
 * Lets the user pick a backup folder and the sensors to restore from it. The constructor fills the
 * grid from the device enumerators, seeds the recent-folder list with the suggested folders that
 * exist plus the base directory, and loads them into the combo. Each change to the folder text
 * runs RefreshDialog, which recomputes every row's allowed and storage-card state and then
 * revalidates, while grid list changes only revalidate. Restore pushes the chosen folder onto the
 * recent list and closes with OK, after which callers read SelectedBackupDirectory,
 * SelectedSensors and RecentlyUsedBackupDirectories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer.Resources;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.Explorer
{
    /// <summary>
    /// This is used to restore sensors from a backup.
    /// </summary>
    public class RestoreDialog : Dialog, IHaveLayoutConstraints
    {
        private readonly ISolmetorDeviceEnumerator[] mEnumerators;
        /// <summary>
        /// ValidateDialog wrapped in a DeferredAction; grid ListChanged goes through its Invoke,
        /// and Dispose releases it unless it is already disposed.
        /// </summary>
        private readonly DeferredAction mValidateDialog;
        private readonly BackupRestoreMruFolders mMRUdirectories;
        /// <summary>
        /// Owned copy of the scaled warning icon, released in Dispose.
        /// </summary>
        private readonly Icon mErrorProviderIcon;
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Button btnCancel;
        private Cognex.InSight.Controls.UI.Label lblDirections;
        private Cognex.InSight.Controls.UI.Button btnRestore;
        private Cognex.InSight.Controls.UI.Label lblBackupLocation;
        private Cognex.InSight.Controls.UI.Button btnBrowse;
        private Cognex.InSight.Controls.UI.DropDownList comboBackupLocation;
        private Cognex.InSight.Controls.UI.ErrorProvider errorProvider1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private BackupRestoreGridView gridView;

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreDialog"/> class.
        /// </summary>
        /// <param name="sensorEnumerators">The enumerators.</param>
        /// <param name="baseDirectory">The base directory.</param>
        /// <param name="backupFolderList">A list of suggested backup folders.</param>
        public RestoreDialog(ISolmetorDeviceEnumerator[] sensorEnumerators,
                string baseDirectory, List<string> backupFolderList)
        {
            mEnumerators = sensorEnumerators;
            mValidateDialog = new DeferredAction(ValidateDialog);
            InitializeComponent();

            mErrorProviderIcon = CreateErrorProviderIcon();
            this.errorProvider1.Icon = mErrorProviderIcon;
            // The handler is attached after Populate, so only later list changes reach the
            // validation path.
            gridView.Populate(mEnumerators, SolmetorDeviceExplorerAction.Restore);
            gridView.ListChanged += gridView_ListChanged;

            // Because SmartView passes an invalid directory path to this dialog
            // when it is first shown prior to opening the actual .zip file,
            // we need to keep the MRU directories list from containing this
            // temp folder path.
            mMRUdirectories = new BackupRestoreMruFolders(
                backupFolderList.Where(Directory.Exists), 10);
            // Unlike the suggested folders, baseDirectory is pushed without the Directory.Exists
            // filter.
            mMRUdirectories.Push(baseDirectory);
            // Setting the combo text here raises TextChanged, which already runs RefreshDialog
            // once.
            PopulateMRUBackupDirectoryCombo(baseDirectory);

            // Called explicitly so the state is computed even when baseDirectory is null or empty
            // and the combo text is never set.
            RefreshDialog();
        }

        /// <summary>
        /// Builds a dialog with no enumerators, the current directory as base and no suggested
        /// folders.
        /// </summary>
        private static object CreateTestInstance()
        {
            return new RestoreDialog(Enumerable.Empty<ISolmetorDeviceEnumerator>().ToArray(),
                Environment.CurrentDirectory, new List<string>());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The folder browser is not added to components, so it has to be disposed on its
                // own.
                if (folderBrowserDialog1 != null)
                {
                    folderBrowserDialog1.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }

                if (mErrorProviderIcon != null)
                {
                    mErrorProviderIcon.Dispose();
                }

                if (!mValidateDialog.IsDisposed)
                {
                    mValidateDialog.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reports the caller's backup directory value.
        /// </summary>
        public string SelectedBackupDirectory
        {
            get
            {
                return this.comboBackupLocation.Text;
            }
        }

        public string[] RecentlyUsedBackupDirectories
        {
            get
            {
                // Snapshot of the recent folders, including the one pushed when Restore was
                // clicked.
                return this.mMRUdirectories.ToArray();
            }
        }

        public BackupRestoreItem[] SelectedSensors
        {
            get
            {
                // Each selected grid row is converted with ToItem; an empty selection gives an
                // empty array.
                return this.gridView.SelectedItems.Select(i => i.ToItem()).ToArray();
            }
        }

        private static Icon CreateErrorProviderIcon()
        {
            // The warning icon is scaled to 16x16 for the error provider. The HICON from GetHicon
            // is copied into an owned icon and then released.
            using (Bitmap warningBitmap = SystemIcons.Warning.ToBitmap())
            using (Bitmap tempBitmap = new System.Drawing.Bitmap(warningBitmap, new Size(16, 16)))
            {
                // GetHicon creates an unmanaged handle that the Icon from FromHandle does not own;
                // the clone is independent of it, so the finally block can destroy the handle
                // whether cloning succeeds or throws.
                IntPtr tempIntPtr = tempBitmap.GetHicon();
                try
                {
                    using (Icon handleIcon = Icon.FromHandle(tempIntPtr))
                    {
                        return (Icon)handleIcon.Clone();
                    }
                }
                finally
                {
                    Win32.SafeNativeMethods.DestroyIcon(tempIntPtr);
                }
            }
        }

        private bool HasBackupDir(BackupRestoreViewModel item)
        {
            // A row has a backup folder when GetBackupDir returns a non-null path for its name
            // under the currently typed directory.
            return RestoreThread.GetBackupDir(SelectedBackupDirectory, item.Name, false) != null;
        }

        /// <summary>
        /// Worked cases: folder found gives allowed and an editable storage-card flag that keeps
        /// its previous value; no folder but local storage gives allowed with UseSDCard forced on
        /// and locked; neither gives not allowed and editable.
        /// </summary>
        private void SetItemState()
        {
            using (gridView.DeferUpdate())
            {
                // Determine, for each item, whether or not it can
                // be restored. 
                foreach (var item in gridView.Items)
                {
                    bool hasBackupDir = HasBackupDir(item);
                    bool hasStorage = item.Device.IsLocalStorageSupported;
                    item.IsAllowed = hasBackupDir || hasStorage;

                    // If there is no local folder but this sensor does have a storage card,
                    // it must be restored from a storage card.
                    if (!hasBackupDir && hasStorage)
                    {
                        item.UseSDCard = true;
                        item.IsUseSDCardReadOnly = true;
                    }
                    else
                    {
                        item.IsUseSDCardReadOnly = false;
                    }
                }
            }
        }

        private void ValidateDialog()
        {
            // Restore is enabled only when at least one row is selected and either the typed path
            // validates or some selected row uses the storage card. For example, an invalid path
            // with one selected storage-card row still enables Restore, while the path message is
            // still set on the combo.
            BackupRestoreViewModel[] items = gridView.SelectedItems.ToArray();
            bool hasItems = items.Length > 0;
            bool hasStorageCard = items.Any(s => s.UseSDCard);
            string message = string.Empty;
            // ValidateBackupPath fills message through the ref argument; that text, possibly
            // empty, is what SetError shows next to the combo.
            bool pathIsValid = BackupRestoreHelpers.ValidateBackupPath(
                   this.comboBackupLocation.Text, ref message, false);

            this.btnRestore.Enabled = hasItems && (pathIsValid || hasStorageCard);
            this.errorProvider1.SetError(this.comboBackupLocation, message);
        }

        private void RefreshDialog()
        {
            SetItemState();
            ValidateDialog();
        }

        private void PopulateMRUBackupDirectoryCombo(string initialSelection)
        {
            // The combo is rebuilt from the recent list in its enumeration order each time.
            this.comboBackupLocation.Items.SafeClear();
            foreach (var item in this.mMRUdirectories)
            {
                this.comboBackupLocation.Items.Add(item);
            }

            // Default to the initial selection as the selected item
            if (!string.IsNullOrEmpty(initialSelection))
            {
                this.comboBackupLocation.Text = initialSelection;
            }

        }

        private void gridView_ListChanged(object sender, ListChangedEventArgs e)
        {
            mValidateDialog.Invoke();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Pushing before closing makes the chosen folder part of
            // RecentlyUsedBackupDirectories.
            this.mMRUdirectories.Push(this.SelectedBackupDirectory);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel carries DialogResult.Cancel from the designer, so closing here reports
            // Cancel.
            this.Close();
        }

        private void RestoreDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.Explorer.Resources.Explorer.RestoreDialogHelpTopic);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser starts at the typed folder; the text is replaced only on OK, which then
            // triggers a refresh through TextChanged.
            this.folderBrowserDialog1.SelectedPath = this.comboBackupLocation.Text;
            if (DialogResult.OK == this.folderBrowserDialog1.ShowDialog())
            {
                this.comboBackupLocation.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void comboBackupLocation_TextChanged(object sender, EventArgs e)
        {
            RefreshDialog();
        }

        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The dialog supplies its own Restore and Cancel buttons in tableLayoutPanel3, so the
            // standard panel is turned off.
            return SpecificDialogOptions.NoOkayCancelPanel;
        }

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides layout, this wires TextChanged to the refresh, makes Restore the accept button
        /// and Cancel the cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreDialog));
            this.btnRestore = new Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new Cognex.InSight.Controls.UI.Button();
            this.lblDirections = new Cognex.InSight.Controls.UI.Label();
            this.lblBackupLocation = new Cognex.InSight.Controls.UI.Label();
            this.btnBrowse = new Cognex.InSight.Controls.UI.Button();
            this.comboBackupLocation = new Cognex.InSight.Controls.UI.DropDownList();
            this.errorProvider1 = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.gridView = new BackupRestoreGridView();
            ((System.ComponentModel.ISupportInitialize)(this.btnRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBackupLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBackupLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRestore
            // 
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDirections
            // 
            resources.ApplyResources(this.lblDirections, "lblDirections");
            this.lblDirections.BackColor = System.Drawing.Color.Transparent;
            this.lblDirections.Name = "lblDirections";
            // 
            // lblBackupLocation
            // 
            resources.ApplyResources(this.lblBackupLocation, "lblBackupLocation");
            this.lblBackupLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblBackupLocation.Name = "lblBackupLocation";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.RootElement.MinSize = new System.Drawing.Size(20, 20);
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // comboBackupLocation
            // 
            resources.ApplyResources(this.comboBackupLocation, "comboBackupLocation");
            this.comboBackupLocation.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.errorProvider1.SetIconPadding(this.comboBackupLocation, ((int)(resources.GetObject("comboBackupLocation.IconPadding"))));
            this.comboBackupLocation.MaxDropDownItems = 10;
            this.comboBackupLocation.Name = "comboBackupLocation";
            this.comboBackupLocation.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.comboBackupLocation.SelectedTextValue = null;
            this.comboBackupLocation.SuspendSelectionEvents = false;
            this.comboBackupLocation.TabStop = false;
            this.comboBackupLocation.TextChanged += new System.EventHandler(this.comboBackupLocation_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblBackupLocation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDirections, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.gridView, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnBrowse, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBackupLocation, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnRestore, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // gridView
            // 
            resources.ApplyResources(this.gridView, "gridView");
            this.gridView.Name = "gridView";
            // 
            // RestoreDialog
            // 
            this.AcceptButton = this.btnRestore;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RestoreDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.btnRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDirections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBackupLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBackupLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
