using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer
{
    public partial class CompareJobsDialog
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareJobsDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mSaveResultsButton = new Cognex.InSight.Controls.UI.Button();
            this.mJobDifferenceTable = new Cognex.InSight.Controls.UI.GridView();
            this.mCompareButton = new Cognex.InSight.Controls.UI.Button();
            this.btnSelectJobB = new Cognex.InSight.Controls.UI.Button();
            this.mJobBText = new Cognex.InSight.Controls.UI.TextBox();
            this.mJobAText = new Cognex.InSight.Controls.UI.TextBox();
            this.mDirectionsLabel = new Cognex.InSight.Controls.UI.Label();
            this.mJobBLabel = new Cognex.InSight.Controls.UI.Label();
            this.mJobALabel = new Cognex.InSight.Controls.UI.Label();
            this.mCloseButton = new Cognex.InSight.Controls.UI.Button();
            this.btnSelectJobA = new Cognex.InSight.Controls.UI.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.contextMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuCopyAllToClipboard = new Telerik.WinControls.UI.RadMenuItem();
            this.contextMenuManager = new Cognex.InSight.Controls.UI.ContextMenuManager(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSaveResultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobDifferenceTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobDifferenceTable.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCompareButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectJobB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobBText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobAText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDirectionsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobBLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobALabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCloseButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectJobA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mSaveResultsButton, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.mJobDifferenceTable, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.mCompareButton, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnSelectJobB, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.mJobBText, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mJobAText, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mDirectionsLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mJobBLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mJobALabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mCloseButton, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnSelectJobA, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mSaveResultsButton
            // 
            resources.ApplyResources(this.mSaveResultsButton, "mSaveResultsButton");
            this.mSaveResultsButton.Name = "mSaveResultsButton";
            this.mSaveResultsButton.RootElement.AccessibleDescription = resources.GetString("mSaveResultsButton.RootElement.AccessibleDescription");
            this.mSaveResultsButton.RootElement.AccessibleName = resources.GetString("mSaveResultsButton.RootElement.AccessibleName");
            this.mSaveResultsButton.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mSaveResultsButton.RootElement.Alignment")));
            this.mSaveResultsButton.RootElement.AngleTransform = ((float)(resources.GetObject("mSaveResultsButton.RootElement.AngleTransform")));
            this.mSaveResultsButton.RootElement.FlipText = ((bool)(resources.GetObject("mSaveResultsButton.RootElement.FlipText")));
            this.mSaveResultsButton.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mSaveResultsButton.RootElement.Margin")));
            this.mSaveResultsButton.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mSaveResultsButton.RootElement.Text = resources.GetString("mSaveResultsButton.RootElement.Text");
            this.mSaveResultsButton.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mSaveResultsButton.RootElement.TextOrientation")));
            this.mSaveResultsButton.Click += mSaveResultsButton_Click;
            // 
            // mJobDifferenceTable
            // 
            resources.ApplyResources(this.mJobDifferenceTable, "mJobDifferenceTable");
            this.tableLayoutPanel1.SetColumnSpan(this.mJobDifferenceTable, 3);
            // 
            // 
            // 
            this.mJobDifferenceTable.MasterTemplate.AllowAddNewRow = false;
            this.mJobDifferenceTable.MasterTemplate.AllowCellContextMenu = false;
            this.mJobDifferenceTable.MasterTemplate.AllowColumnChooser = false;
            this.mJobDifferenceTable.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mJobDifferenceTable.MasterTemplate.AllowColumnReorder = false;
            this.mJobDifferenceTable.MasterTemplate.AllowColumnResize = false;
            this.mJobDifferenceTable.Name = "mJobDifferenceTable";
            this.mJobDifferenceTable.RootElement.AccessibleDescription = resources.GetString("mJobDifferenceTable.RootElement.AccessibleDescription");
            this.mJobDifferenceTable.RootElement.AccessibleName = resources.GetString("mJobDifferenceTable.RootElement.AccessibleName");
            this.mJobDifferenceTable.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mJobDifferenceTable.RootElement.Alignment")));
            this.mJobDifferenceTable.RootElement.AngleTransform = ((float)(resources.GetObject("mJobDifferenceTable.RootElement.AngleTransform")));
            this.mJobDifferenceTable.RootElement.FlipText = ((bool)(resources.GetObject("mJobDifferenceTable.RootElement.FlipText")));
            this.mJobDifferenceTable.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mJobDifferenceTable.RootElement.Margin")));
            this.mJobDifferenceTable.RootElement.Text = resources.GetString("mJobDifferenceTable.RootElement.Text");
            this.mJobDifferenceTable.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mJobDifferenceTable.RootElement.TextOrientation")));
            this.mJobDifferenceTable.ShowNoDataText = false;
            // 
            // mCompareButton
            // 
            resources.ApplyResources(this.mCompareButton, "mCompareButton");
            this.mCompareButton.Name = "mCompareButton";
            this.mCompareButton.RootElement.AccessibleDescription = resources.GetString("mCompareButton.RootElement.AccessibleDescription");
            this.mCompareButton.RootElement.AccessibleName = resources.GetString("mCompareButton.RootElement.AccessibleName");
            this.mCompareButton.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mCompareButton.RootElement.Alignment")));
            this.mCompareButton.RootElement.AngleTransform = ((float)(resources.GetObject("mCompareButton.RootElement.AngleTransform")));
            this.mCompareButton.RootElement.FlipText = ((bool)(resources.GetObject("mCompareButton.RootElement.FlipText")));
            this.mCompareButton.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mCompareButton.RootElement.Margin")));
            this.mCompareButton.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mCompareButton.RootElement.Text = resources.GetString("mCompareButton.RootElement.Text");
            this.mCompareButton.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mCompareButton.RootElement.TextOrientation")));
            this.mCompareButton.Click += btnCompare_Click;
            // 
            // btnSelectJobB
            // 
            resources.ApplyResources(this.btnSelectJobB, "btnSelectJobB");
            this.btnSelectJobB.Name = "btnSelectJobB";
            this.btnSelectJobB.RootElement.AccessibleDescription = resources.GetString("btnSelectJobB.RootElement.AccessibleDescription");
            this.btnSelectJobB.RootElement.AccessibleName = resources.GetString("btnSelectJobB.RootElement.AccessibleName");
            this.btnSelectJobB.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectJobB.RootElement.Alignment")));
            this.btnSelectJobB.RootElement.AngleTransform = ((float)(resources.GetObject("btnSelectJobB.RootElement.AngleTransform")));
            this.btnSelectJobB.RootElement.FlipText = ((bool)(resources.GetObject("btnSelectJobB.RootElement.FlipText")));
            this.btnSelectJobB.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSelectJobB.RootElement.Margin")));
            this.btnSelectJobB.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnSelectJobB.RootElement.Text = resources.GetString("btnSelectJobB.RootElement.Text");
            this.btnSelectJobB.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSelectJobB.RootElement.TextOrientation")));
            this.btnSelectJobB.Click += btnSelectJobB_Click;
            // 
            // mJobBText
            // 
            resources.ApplyResources(this.mJobBText, "mJobBText");
            this.mJobBText.Name = "mJobBText";
            this.mJobBText.ReadOnly = true;
            // 
            // mJobAText
            // 
            resources.ApplyResources(this.mJobAText, "mJobAText");
            this.mJobAText.Name = "mJobAText";
            this.mJobAText.ReadOnly = true;
            // 
            // mDirectionsLabel
            // 
            resources.ApplyResources(this.mDirectionsLabel, "mDirectionsLabel");
            this.mDirectionsLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDirectionsLabel.Name = "mDirectionsLabel";
            this.mDirectionsLabel.RootElement.AccessibleDescription = resources.GetString("mDirectionsLabel.RootElement.AccessibleDescription");
            this.mDirectionsLabel.RootElement.AccessibleName = resources.GetString("mDirectionsLabel.RootElement.AccessibleName");
            this.mDirectionsLabel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mDirectionsLabel.RootElement.Alignment")));
            this.mDirectionsLabel.RootElement.AngleTransform = ((float)(resources.GetObject("mDirectionsLabel.RootElement.AngleTransform")));
            this.mDirectionsLabel.RootElement.FlipText = ((bool)(resources.GetObject("mDirectionsLabel.RootElement.FlipText")));
            this.mDirectionsLabel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mDirectionsLabel.RootElement.Margin")));
            this.mDirectionsLabel.RootElement.Text = resources.GetString("mDirectionsLabel.RootElement.Text");
            this.mDirectionsLabel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mDirectionsLabel.RootElement.TextOrientation")));
            // 
            // mJobBLabel
            // 
            resources.ApplyResources(this.mJobBLabel, "mJobBLabel");
            this.mJobBLabel.BackColor = System.Drawing.Color.Transparent;
            this.mJobBLabel.Name = "mJobBLabel";
            this.mJobBLabel.RootElement.AccessibleDescription = resources.GetString("mJobBLabel.RootElement.AccessibleDescription");
            this.mJobBLabel.RootElement.AccessibleName = resources.GetString("mJobBLabel.RootElement.AccessibleName");
            this.mJobBLabel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mJobBLabel.RootElement.Alignment")));
            this.mJobBLabel.RootElement.AngleTransform = ((float)(resources.GetObject("mJobBLabel.RootElement.AngleTransform")));
            this.mJobBLabel.RootElement.FlipText = ((bool)(resources.GetObject("mJobBLabel.RootElement.FlipText")));
            this.mJobBLabel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mJobBLabel.RootElement.Margin")));
            this.mJobBLabel.RootElement.Text = resources.GetString("mJobBLabel.RootElement.Text");
            this.mJobBLabel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mJobBLabel.RootElement.TextOrientation")));
            // 
            // mJobALabel
            // 
            resources.ApplyResources(this.mJobALabel, "mJobALabel");
            this.mJobALabel.BackColor = System.Drawing.Color.Transparent;
            this.mJobALabel.Name = "mJobALabel";
            this.mJobALabel.RootElement.AccessibleDescription = resources.GetString("mJobALabel.RootElement.AccessibleDescription");
            this.mJobALabel.RootElement.AccessibleName = resources.GetString("mJobALabel.RootElement.AccessibleName");
            this.mJobALabel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mJobALabel.RootElement.Alignment")));
            this.mJobALabel.RootElement.AngleTransform = ((float)(resources.GetObject("mJobALabel.RootElement.AngleTransform")));
            this.mJobALabel.RootElement.FlipText = ((bool)(resources.GetObject("mJobALabel.RootElement.FlipText")));
            this.mJobALabel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mJobALabel.RootElement.Margin")));
            this.mJobALabel.RootElement.Text = resources.GetString("mJobALabel.RootElement.Text");
            this.mJobALabel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mJobALabel.RootElement.TextOrientation")));
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.RootElement.AccessibleDescription = resources.GetString("mCloseButton.RootElement.AccessibleDescription");
            this.mCloseButton.RootElement.AccessibleName = resources.GetString("mCloseButton.RootElement.AccessibleName");
            this.mCloseButton.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mCloseButton.RootElement.Alignment")));
            this.mCloseButton.RootElement.AngleTransform = ((float)(resources.GetObject("mCloseButton.RootElement.AngleTransform")));
            this.mCloseButton.RootElement.FlipText = ((bool)(resources.GetObject("mCloseButton.RootElement.FlipText")));
            this.mCloseButton.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mCloseButton.RootElement.Margin")));
            this.mCloseButton.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mCloseButton.RootElement.Text = resources.GetString("mCloseButton.RootElement.Text");
            this.mCloseButton.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mCloseButton.RootElement.TextOrientation")));
            this.mCloseButton.Click += btnClose_Click;
            // 
            // btnSelectJobA
            // 
            resources.ApplyResources(this.btnSelectJobA, "btnSelectJobA");
            this.btnSelectJobA.Name = "btnSelectJobA";
            this.btnSelectJobA.RootElement.AccessibleDescription = resources.GetString("btnSelectJobA.RootElement.AccessibleDescription");
            this.btnSelectJobA.RootElement.AccessibleName = resources.GetString("btnSelectJobA.RootElement.AccessibleName");
            this.btnSelectJobA.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectJobA.RootElement.Alignment")));
            this.btnSelectJobA.RootElement.AngleTransform = ((float)(resources.GetObject("btnSelectJobA.RootElement.AngleTransform")));
            this.btnSelectJobA.RootElement.FlipText = ((bool)(resources.GetObject("btnSelectJobA.RootElement.FlipText")));
            this.btnSelectJobA.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSelectJobA.RootElement.Margin")));
            this.btnSelectJobA.RootElement.MinSize = new System.Drawing.Size(24, 24);
            this.btnSelectJobA.RootElement.Text = resources.GetString("btnSelectJobA.RootElement.Text");
            this.btnSelectJobA.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSelectJobA.RootElement.TextOrientation")));
            this.btnSelectJobA.UseMnemonic = false;
            this.btnSelectJobA.Click += btnSelectJobA_Click;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCopyAllToClipboard});
            // 
            // mnuCopyAllToClipboard
            // 
            resources.ApplyResources(this.mnuCopyAllToClipboard, "mnuCopyAllToClipboard");
            this.mnuCopyAllToClipboard.HintText = "";
            this.mnuCopyAllToClipboard.Name = "mnuCopyAllToClipboard";
            this.mnuCopyAllToClipboard.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CompareJobsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSaveResultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobDifferenceTable.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobDifferenceTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCompareButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectJobB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobBText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobAText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDirectionsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobBLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mJobALabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCloseButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectJobA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Telerik.WinControls.UI.GridViewTextBoxColumn mGenericLocationColumn;
        private Telerik.WinControls.UI.GridViewTextBoxColumn mLocationAColumn;
        private Telerik.WinControls.UI.GridViewTextBoxColumn mLocationBColumn;
        private Telerik.WinControls.UI.GridViewTextBoxColumn mValueAColumn;
        private Telerik.WinControls.UI.GridViewTextBoxColumn mValueBColumn;
        private IFileNode mFileA;
        private IFileNode mFileB;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.Label mDirectionsLabel;
        private Cognex.InSight.Controls.UI.Label mJobBLabel;
        private Cognex.InSight.Controls.UI.Button btnSelectJobA;
        private Cognex.InSight.Controls.UI.TextBox mJobAText;
        private Cognex.InSight.Controls.UI.Label mJobALabel;
        private Cognex.InSight.Controls.UI.Button btnSelectJobB;
        private Cognex.InSight.Controls.UI.TextBox mJobBText;
        private Cognex.InSight.Controls.UI.GridView mJobDifferenceTable;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Cognex.InSight.Controls.UI.Button mCloseButton;
        private Cognex.InSight.Controls.UI.Button mCompareButton;
        private Telerik.WinControls.UI.RadContextMenu contextMenu;
        private Telerik.WinControls.UI.RadMenuItem mnuCopyAllToClipboard;
        private ContextMenuManager contextMenuManager;
        private Button mSaveResultsButton;

        #endregion
        private int mVisualOffset;

        private readonly CompareJobsController mController;
    }
}
