namespace Cognex.InSight.EZBuilderView.ContextPane
{
    partial class DetailedResultsOptionsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedResultsOptionsDialog));
            this._chkPassFailTotals = new Cognex.InSight.Controls.UI.CheckBox();
            this._chkShowInput = new Cognex.InSight.Controls.UI.CheckBox();
            this._rbnShowPassFailPercent = new Cognex.InSight.Controls.UI.RadioButton();
            this._rbnShowPassFailCounts = new Cognex.InSight.Controls.UI.RadioButton();
            this._chkShowProcessingTime = new Cognex.InSight.Controls.UI.CheckBox();
            this._groupViewOptions = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._chkAutoSizeColumns = new Cognex.InSight.Controls.UI.CheckBox();
            this._chkShowToolTypes = new Cognex.InSight.Controls.UI.CheckBox();
            this._chkShowRelatedTools = new Cognex.InSight.Controls.UI.CheckBox();
            this._chkShowResultString = new Cognex.InSight.Controls.UI.CheckBox();
            this._btnUnCheckAllToolVisible = new Cognex.InSight.Controls.UI.Button();
            this._btnCheckAllToolVisible = new Cognex.InSight.Controls.UI.Button();
            this._btnUnCheckAllGraphic = new Cognex.InSight.Controls.UI.Button();
            this._lblCheckState = new Cognex.InSight.Controls.UI.Label();
            this.grdTools = new Cognex.InSight.Controls.UI.NamedItemGridView();
            this._btnCheckAllGraphic = new Cognex.InSight.Controls.UI.Button();
            this._btnRestoreToDefaults = new Cognex.InSight.Controls.UI.Button();
            this._groupToolVisiblity = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._resultSet = new Cognex.InSight.EZBuilderView.ContextPane.DetailedResultSet();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this._btnOK = new Cognex.InSight.Controls.UI.Button();
            this._btnCancel = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this._chkPassFailTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbnShowPassFailPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbnShowPassFailCounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupViewOptions)).BeginInit();
            this._groupViewOptions.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkAutoSizeColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowToolTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowRelatedTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowResultString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnUnCheckAllToolVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCheckAllToolVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnUnCheckAllGraphic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblCheckState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTools.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCheckAllGraphic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnRestoreToDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupToolVisiblity)).BeginInit();
            this._groupToolVisiblity.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._resultSet)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // _chkPassFailTotals
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkPassFailTotals, 2);
            resources.ApplyResources(this._chkPassFailTotals, "_chkPassFailTotals");
            this._chkPassFailTotals.Name = "_chkPassFailTotals";
            this._chkPassFailTotals.CheckedChanged += new System.EventHandler(this.OnShowPassFailTotalCheckChanged);
            // 
            // _chkShowInput
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkShowInput, 2);
            resources.ApplyResources(this._chkShowInput, "_chkShowInput");
            this._chkShowInput.Name = "_chkShowInput";
            // 
            // _rbnShowPassFailPercent
            // 
            this._rbnShowPassFailPercent.Checked = false;
            resources.ApplyResources(this._rbnShowPassFailPercent, "_rbnShowPassFailPercent");
            this._rbnShowPassFailPercent.Name = "_rbnShowPassFailPercent";
            // 
            // _rbnShowPassFailCounts
            // 
            this._rbnShowPassFailCounts.Checked = true;
            resources.ApplyResources(this._rbnShowPassFailCounts, "_rbnShowPassFailCounts");
            this._rbnShowPassFailCounts.Name = "_rbnShowPassFailCounts";
            this._rbnShowPassFailCounts.TabStop = true;
            this._rbnShowPassFailCounts.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // _chkShowProcessingTime
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkShowProcessingTime, 2);
            resources.ApplyResources(this._chkShowProcessingTime, "_chkShowProcessingTime");
            this._chkShowProcessingTime.Name = "_chkShowProcessingTime";
            // 
            // _groupViewOptions
            // 
            this._groupViewOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._groupViewOptions.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this._groupViewOptions, "_groupViewOptions");
            this._groupViewOptions.Name = "_groupViewOptions";
            this._groupViewOptions.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("_groupViewOptions.RootElement.Padding")));
            this._groupViewOptions.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._chkAutoSizeColumns, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._rbnShowPassFailPercent, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this._rbnShowPassFailCounts, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this._chkPassFailTotals, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this._chkShowToolTypes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._chkShowRelatedTools, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._chkShowProcessingTime, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._chkShowInput, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._chkShowResultString, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _chkAutoSizeColumns
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkAutoSizeColumns, 2);
            resources.ApplyResources(this._chkAutoSizeColumns, "_chkAutoSizeColumns");
            this._chkAutoSizeColumns.Name = "_chkAutoSizeColumns";
            // 
            // _chkShowToolTypes
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkShowToolTypes, 2);
            resources.ApplyResources(this._chkShowToolTypes, "_chkShowToolTypes");
            this._chkShowToolTypes.Name = "_chkShowToolTypes";
            // 
            // _chkShowRelatedTools
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkShowRelatedTools, 2);
            resources.ApplyResources(this._chkShowRelatedTools, "_chkShowRelatedTools");
            this._chkShowRelatedTools.Name = "_chkShowRelatedTools";
            // 
            // _chkShowResultString
            // 
            this.tableLayoutPanel1.SetColumnSpan(this._chkShowResultString, 2);
            resources.ApplyResources(this._chkShowResultString, "_chkShowResultString");
            this._chkShowResultString.Name = "_chkShowResultString";
            // 
            // _btnUnCheckAllToolVisible
            // 
            resources.ApplyResources(this._btnUnCheckAllToolVisible, "_btnUnCheckAllToolVisible");
            this._btnUnCheckAllToolVisible.Name = "_btnUnCheckAllToolVisible";
            this._btnUnCheckAllToolVisible.RootElement.MinSize = new System.Drawing.Size(50, 24);
            this._btnUnCheckAllToolVisible.Click += new System.EventHandler(this.OnUnCheckAllVisible);
            // 
            // _btnCheckAllToolVisible
            // 
            resources.ApplyResources(this._btnCheckAllToolVisible, "_btnCheckAllToolVisible");
            this._btnCheckAllToolVisible.Name = "_btnCheckAllToolVisible";
            this._btnCheckAllToolVisible.RootElement.MinSize = new System.Drawing.Size(50, 24);
            this._btnCheckAllToolVisible.Click += new System.EventHandler(this.OnCheckAllVisible);
            // 
            // _btnUnCheckAllGraphic
            // 
            resources.ApplyResources(this._btnUnCheckAllGraphic, "_btnUnCheckAllGraphic");
            this._btnUnCheckAllGraphic.Name = "_btnUnCheckAllGraphic";
            this._btnUnCheckAllGraphic.RootElement.MinSize = new System.Drawing.Size(50, 24);
            this._btnUnCheckAllGraphic.Click += new System.EventHandler(this.OnUnCheckAllGraphic);
            // 
            // _lblCheckState
            // 
            resources.ApplyResources(this._lblCheckState, "_lblCheckState");
            this._lblCheckState.BackColor = System.Drawing.Color.Transparent;
            this._lblCheckState.Name = "_lblCheckState";
            // 
            // grdTools
            // 
            this.grdTools.BackColor = System.Drawing.SystemColors.Control;
            this.grdTools.BeginEditMode = Telerik.WinControls.RadGridViewBeginEditMode.BeginEditOnKeystroke;
            this.tableLayoutPanel2.SetColumnSpan(this.grdTools, 5);
            this.grdTools.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.grdTools, "grdTools");
            this.grdTools.EnableHotTracking = false;
            this.grdTools.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grdTools.MasterTemplate.AllowAddNewRow = false;
            this.grdTools.MasterTemplate.AllowCellContextMenu = false;
            this.grdTools.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdTools.MasterTemplate.AllowColumnReorder = false;
            this.grdTools.MasterTemplate.AllowColumnResize = false;
            this.grdTools.MasterTemplate.AllowDeleteRow = false;
            this.grdTools.MasterTemplate.AllowDragToGroup = false;
            this.grdTools.MasterTemplate.AllowRowResize = false;
            this.grdTools.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdTools.MasterTemplate.EnableSorting = false;
            this.grdTools.MasterTemplate.MultiSelect = true;
            this.grdTools.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdTools.Name = "grdTools";
            this.grdTools.ShowCellToolTips = false;
            this.grdTools.ShowGroupPanel = false;
            // 
            // _btnCheckAllGraphic
            // 
            resources.ApplyResources(this._btnCheckAllGraphic, "_btnCheckAllGraphic");
            this._btnCheckAllGraphic.Name = "_btnCheckAllGraphic";
            this._btnCheckAllGraphic.RootElement.MinSize = new System.Drawing.Size(50, 24);
            this._btnCheckAllGraphic.Click += new System.EventHandler(this.OnCheckAllGraphic);
            // 
            // _btnRestoreToDefaults
            // 
            resources.ApplyResources(this._btnRestoreToDefaults, "_btnRestoreToDefaults");
            this._btnRestoreToDefaults.Name = "_btnRestoreToDefaults";
            this._btnRestoreToDefaults.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this._btnRestoreToDefaults.Click += new System.EventHandler(this.OnRestoreDefaults);
            // 
            // _groupToolVisiblity
            // 
            this._groupToolVisiblity.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._groupToolVisiblity.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this._groupToolVisiblity, "_groupToolVisiblity");
            this._groupToolVisiblity.Name = "_groupToolVisiblity";
            this._groupToolVisiblity.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("_groupToolVisiblity.RootElement.Padding")));
            this._groupToolVisiblity.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.grdTools, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._btnUnCheckAllGraphic, 4, 1);
            this.tableLayoutPanel2.Controls.Add(this._btnCheckAllGraphic, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this._lblCheckState, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._btnUnCheckAllToolVisible, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this._btnCheckAllToolVisible, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // _resultSet
            // 
            this._resultSet.DataSetName = "DetailedResultSet";
            this._resultSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._groupViewOptions, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._groupToolVisiblity, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.Controls.Add(this._btnRestoreToDefaults, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this._btnOK, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this._btnCancel, 3, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            // 
            // DetailedResultsOptionsDialog
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this._btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailedResultsOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._chkPassFailTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbnShowPassFailPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rbnShowPassFailCounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupViewOptions)).EndInit();
            this._groupViewOptions.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._chkAutoSizeColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowToolTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowRelatedTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._chkShowResultString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnUnCheckAllToolVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCheckAllToolVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnUnCheckAllGraphic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._lblCheckState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTools.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCheckAllGraphic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnRestoreToDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupToolVisiblity)).EndInit();
            this._groupToolVisiblity.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._resultSet)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btnCancel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Cognex.InSight.Controls.UI.CheckBox _chkPassFailTotals;
        private Cognex.InSight.Controls.UI.CheckBox _chkShowInput;
        private Cognex.InSight.Controls.UI.RadioButton _rbnShowPassFailPercent;
        private Cognex.InSight.Controls.UI.RadioButton _rbnShowPassFailCounts;
        private Cognex.InSight.Controls.UI.CheckBox _chkShowProcessingTime;
        private Cognex.InSight.Controls.UI.GroupBox _groupViewOptions;
        private Cognex.InSight.Controls.UI.CheckBox _chkAutoSizeColumns;
        private Cognex.InSight.Controls.UI.CheckBox _chkShowResultString;
        private Cognex.InSight.Controls.UI.CheckBox _chkShowToolTypes;
        private Cognex.InSight.Controls.UI.Button _btnUnCheckAllToolVisible;
        private Cognex.InSight.Controls.UI.Button _btnCheckAllToolVisible;
        private Cognex.InSight.Controls.UI.Button _btnUnCheckAllGraphic;
        private Cognex.InSight.Controls.UI.Label _lblCheckState;
        private Cognex.InSight.Controls.UI.NamedItemGridView grdTools;
        private Cognex.InSight.Controls.UI.Button _btnCheckAllGraphic;
        private Cognex.InSight.Controls.UI.Button _btnRestoreToDefaults;
        private Cognex.InSight.Controls.UI.GroupBox _groupToolVisiblity;
        private Cognex.InSight.EZBuilderView.ContextPane.DetailedResultSet _resultSet;
        private Cognex.InSight.Controls.UI.CheckBox _chkShowRelatedTools;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Cognex.InSight.Controls.UI.Button _btnOK;
        private Cognex.InSight.Controls.UI.Button _btnCancel;
    }
}
