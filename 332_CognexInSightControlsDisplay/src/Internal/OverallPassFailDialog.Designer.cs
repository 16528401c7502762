namespace Cognex.InSight.Controls.Display.Internal
{
    partial class OverallPassFailDialog
    {
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.CheckBox chkUseOverallPassFailCell;
        private Cognex.InSight.Controls.UI.GroupBox grpPassFailSettings;
        private Cognex.InSight.Controls.UI.Button btnSelectCell;
        private System.Windows.Forms.Label lblCellInUse;
        private System.Windows.Forms.Label lblOverallPassFailCell;
        private System.Windows.Forms.Label lblCellValuePositive;
        private Cognex.InSight.Controls.UI.DropDownList cboWatchCellStatusPositiveValue;
        private System.Windows.Forms.Label lblCellValueEqualZero;
        private Cognex.InSight.Controls.UI.DropDownList cboWatchCellStatusZeroValue;
        private System.Windows.Forms.Label lblCellValueNegative;
        private System.Windows.Forms.Label lblStatus;
        private Cognex.InSight.Controls.UI.DropDownList cboWatchCellStatusNegativeValue;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverallPassFailDialog));
            this.chkUseOverallPassFailCell = new Cognex.InSight.Controls.UI.CheckBox();
            this.grpPassFailSettings = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCellInUse = new System.Windows.Forms.Label();
            this.btnSelectCell = new Cognex.InSight.Controls.UI.Button();
            this.lblOverallPassFailCell = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.cboWatchCellStatusPositiveValue = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboWatchCellStatusZeroValue = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCellValuePositive = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboWatchCellStatusNegativeValue = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCellValueNegative = new System.Windows.Forms.Label();
            this.lblCellValueEqualZero = new System.Windows.Forms.Label();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseOverallPassFailCell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPassFailSettings)).BeginInit();
            this.grpPassFailSettings.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectCell)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboWatchCellStatusPositiveValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWatchCellStatusZeroValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWatchCellStatusNegativeValue)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // chkUseOverallPassFailCell
            // 
            resources.ApplyResources(this.chkUseOverallPassFailCell, "chkUseOverallPassFailCell");
            this.chkUseOverallPassFailCell.Name = "chkUseOverallPassFailCell";
            this.chkUseOverallPassFailCell.CheckedChanged += new System.EventHandler(this.chkUseOverallPassFailCell_CheckedChanged);
            // 
            // grpPassFailSettings
            // 
            this.grpPassFailSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpPassFailSettings.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpPassFailSettings, "grpPassFailSettings");
            this.grpPassFailSettings.Name = "grpPassFailSettings";
            this.grpPassFailSettings.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpPassFailSettings.RootElement.Padding")));
            this.grpPassFailSettings.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.lblCellInUse, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnSelectCell, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblOverallPassFailCell, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblCellInUse
            // 
            resources.ApplyResources(this.lblCellInUse, "lblCellInUse");
            this.lblCellInUse.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCellInUse.Name = "lblCellInUse";
            // 
            // btnSelectCell
            // 
            resources.ApplyResources(this.btnSelectCell, "btnSelectCell");
            this.btnSelectCell.Name = "btnSelectCell";
            this.btnSelectCell.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnSelectCell.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnSelectCell.RootElement.Padding")));
            this.btnSelectCell.Click += new System.EventHandler(this.btnSelectCell_Click);
            // 
            // lblOverallPassFailCell
            // 
            resources.ApplyResources(this.lblOverallPassFailCell, "lblOverallPassFailCell");
            this.lblOverallPassFailCell.Name = "lblOverallPassFailCell";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.cboWatchCellStatusPositiveValue, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.cboWatchCellStatusZeroValue, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.lblCellValuePositive, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.lblStatus, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.cboWatchCellStatusNegativeValue, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblCellValueNegative, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.lblCellValueEqualZero, 0, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // cboWatchCellStatusPositiveValue
            // 
            resources.ApplyResources(this.cboWatchCellStatusPositiveValue, "cboWatchCellStatusPositiveValue");
            this.cboWatchCellStatusPositiveValue.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboWatchCellStatusPositiveValue.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWatchCellStatusPositiveValue.Name = "cboWatchCellStatusPositiveValue";
            this.cboWatchCellStatusPositiveValue.RootElement.MinSize = new System.Drawing.Size(140, 0);
            this.cboWatchCellStatusPositiveValue.SelectedTextValue = null;
            this.cboWatchCellStatusPositiveValue.SuspendSelectionEvents = false;
            // 
            // cboWatchCellStatusZeroValue
            // 
            resources.ApplyResources(this.cboWatchCellStatusZeroValue, "cboWatchCellStatusZeroValue");
            this.cboWatchCellStatusZeroValue.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboWatchCellStatusZeroValue.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWatchCellStatusZeroValue.Name = "cboWatchCellStatusZeroValue";
            this.cboWatchCellStatusZeroValue.RootElement.MinSize = new System.Drawing.Size(140, 0);
            this.cboWatchCellStatusZeroValue.SelectedTextValue = null;
            this.cboWatchCellStatusZeroValue.SuspendSelectionEvents = false;
            // 
            // lblCellValuePositive
            // 
            resources.ApplyResources(this.lblCellValuePositive, "lblCellValuePositive");
            this.lblCellValuePositive.Name = "lblCellValuePositive";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // cboWatchCellStatusNegativeValue
            // 
            resources.ApplyResources(this.cboWatchCellStatusNegativeValue, "cboWatchCellStatusNegativeValue");
            this.cboWatchCellStatusNegativeValue.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboWatchCellStatusNegativeValue.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboWatchCellStatusNegativeValue.Name = "cboWatchCellStatusNegativeValue";
            this.cboWatchCellStatusNegativeValue.RootElement.MinSize = new System.Drawing.Size(140, 0);
            this.cboWatchCellStatusNegativeValue.SelectedTextValue = null;
            this.cboWatchCellStatusNegativeValue.SuspendSelectionEvents = false;
            // 
            // lblCellValueNegative
            // 
            resources.ApplyResources(this.lblCellValueNegative, "lblCellValueNegative");
            this.lblCellValueNegative.Name = "lblCellValueNegative";
            // 
            // lblCellValueEqualZero
            // 
            resources.ApplyResources(this.lblCellValueEqualZero, "lblCellValueEqualZero");
            this.lblCellValueEqualZero.Name = "lblCellValueEqualZero";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.grpPassFailSettings, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.pnlOkayCancel, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.chkUseOverallPassFailCell, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // OverallPassFailDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverallPassFailDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OverallPassFailDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.chkUseOverallPassFailCell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPassFailSettings)).EndInit();
            this.grpPassFailSettings.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectCell)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboWatchCellStatusPositiveValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWatchCellStatusZeroValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWatchCellStatusNegativeValue)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
