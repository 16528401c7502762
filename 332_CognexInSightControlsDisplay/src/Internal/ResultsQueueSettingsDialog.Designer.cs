using System;
namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Dialog that allows for the configuration of a SOLMETOR results queue
	/// </summary>
	public partial class ResultsQueueSettingsDialog
	{
		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.Button btnSavePath;
		private Cognex.InSight.Controls.UI.Button btnSelectCell;
		private Cognex.InSight.Controls.UI.CheckBox chkClearOnline;
		private Cognex.InSight.Controls.UI.DropDownList cboDisplayAction;
		private Cognex.InSight.Controls.UI.DropDownList cboLedStyle;
		private Cognex.InSight.Controls.UI.DropDownList cboQueueMode;
		private Cognex.InSight.Controls.UI.DropDownList cboQueueType;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogSave;
		private Cognex.InSight.Controls.UI.GroupBox grpCondition;
		private System.Windows.Forms.Label lblCellErr;
		private System.Windows.Forms.Label lblCellNeg;
		private System.Windows.Forms.Label lblCellPos;
		private System.Windows.Forms.Label lblDisplayAction;
		private System.Windows.Forms.Label lblFail;
		private System.Windows.Forms.Label lblFailQueueSize;
		private System.Windows.Forms.Label lblFailQueueSizeResults;
		private System.Windows.Forms.Label lblLedStyle;
		private System.Windows.Forms.Label lblPass;
		private System.Windows.Forms.Label lblPassQueueSize;
		private System.Windows.Forms.Label lblPassQueueSizeResults;
		private System.Windows.Forms.Label lblPauseDelay;
		private System.Windows.Forms.Label lblQueueMode;
		private System.Windows.Forms.Label lblQueueSize;
		private System.Windows.Forms.Label lblQueueType;
		private System.Windows.Forms.Label lblResults;
		private System.Windows.Forms.Label lblSavePath;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.Label lblWatchCell;
		private System.Windows.Forms.Label lblWatchCellValue;
		private Cognex.InSight.Controls.UI.NumericEdit numFailQueueSize;
		private Cognex.InSight.Controls.UI.NumericEdit numPassQueueSize;
		private Cognex.InSight.Controls.UI.NumericEdit numPauseDelay;
		private Cognex.InSight.Controls.UI.NumericEdit numQueueSize;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
		private System.Windows.Forms.TableLayoutPanel pnlCellConditions;
		private System.Windows.Forms.TableLayoutPanel pnlCellErr;
		private System.Windows.Forms.TableLayoutPanel pnlCellNeg;
		private System.Windows.Forms.TableLayoutPanel pnlCellPos;
		private System.Windows.Forms.TableLayoutPanel pnlControls;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.RadioButton optFailCellErr;
		private Cognex.InSight.Controls.UI.RadioButton optFailCellNeg;
		private Cognex.InSight.Controls.UI.RadioButton optFailCellPos;
		private Cognex.InSight.Controls.UI.RadioButton optPassCellErr;
		private Cognex.InSight.Controls.UI.RadioButton optPassCellNeg;
		private Cognex.InSight.Controls.UI.RadioButton optPassCellPos;
		private Cognex.InSight.Controls.UI.TextBox txtSavePath;
		private System.Windows.Forms.PictureBox pictureBoxPassIcon;
		private System.Windows.Forms.PictureBox pictureBoxFailIcon;
		private System.Windows.Forms.PictureBox pictureBoxWarnIcon;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(folderBrowserDialogSave != null)
					folderBrowserDialogSave.Dispose();

				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsQueueSettingsDialog));
			this.btnSavePath = new Cognex.InSight.Controls.UI.Button();
			this.btnSelectCell = new Cognex.InSight.Controls.UI.Button();
			this.cboDisplayAction = new Cognex.InSight.Controls.UI.DropDownList();
			this.cboLedStyle = new Cognex.InSight.Controls.UI.DropDownList();
			this.cboQueueMode = new Cognex.InSight.Controls.UI.DropDownList();
			this.cboQueueType = new Cognex.InSight.Controls.UI.DropDownList();
			this.chkClearOnline = new Cognex.InSight.Controls.UI.CheckBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.folderBrowserDialogSave = new System.Windows.Forms.FolderBrowserDialog();
			this.grpCondition = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.lblLedStyle = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBoxPassIcon = new System.Windows.Forms.PictureBox();
			this.pictureBoxFailIcon = new System.Windows.Forms.PictureBox();
			this.pictureBoxWarnIcon = new System.Windows.Forms.PictureBox();
			this.lblWatchCell = new System.Windows.Forms.Label();
			this.lblWatchCellValue = new System.Windows.Forms.Label();
			this.pnlCellConditions = new System.Windows.Forms.TableLayoutPanel();
			this.pnlCellPos = new System.Windows.Forms.TableLayoutPanel();
			this.lblCellPos = new System.Windows.Forms.Label();
			this.optPassCellPos = new Cognex.InSight.Controls.UI.RadioButton();
			this.optFailCellPos = new Cognex.InSight.Controls.UI.RadioButton();
			this.pnlCellNeg = new System.Windows.Forms.TableLayoutPanel();
			this.optPassCellNeg = new Cognex.InSight.Controls.UI.RadioButton();
			this.optFailCellNeg = new Cognex.InSight.Controls.UI.RadioButton();
			this.lblCellNeg = new System.Windows.Forms.Label();
			this.pnlCellErr = new System.Windows.Forms.TableLayoutPanel();
			this.lblCellErr = new System.Windows.Forms.Label();
			this.optPassCellErr = new Cognex.InSight.Controls.UI.RadioButton();
			this.optFailCellErr = new Cognex.InSight.Controls.UI.RadioButton();
			this.lblFail = new System.Windows.Forms.Label();
			this.lblPass = new System.Windows.Forms.Label();
			this.lblDisplayAction = new System.Windows.Forms.Label();
			this.lblFailQueueSize = new System.Windows.Forms.Label();
			this.lblFailQueueSizeResults = new System.Windows.Forms.Label();
			this.lblPassQueueSize = new System.Windows.Forms.Label();
			this.lblPassQueueSizeResults = new System.Windows.Forms.Label();
			this.lblPauseDelay = new System.Windows.Forms.Label();
			this.lblQueueMode = new System.Windows.Forms.Label();
			this.lblQueueSize = new System.Windows.Forms.Label();
			this.lblQueueType = new System.Windows.Forms.Label();
			this.lblResults = new System.Windows.Forms.Label();
			this.lblSavePath = new System.Windows.Forms.Label();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.numFailQueueSize = new Cognex.InSight.Controls.UI.NumericEdit();
			this.numPassQueueSize = new Cognex.InSight.Controls.UI.NumericEdit();
			this.numPauseDelay = new Cognex.InSight.Controls.UI.NumericEdit();
			this.numQueueSize = new Cognex.InSight.Controls.UI.NumericEdit();
			this.pnlControls = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.txtSavePath = new Cognex.InSight.Controls.UI.TextBox();
			this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.btnSavePath)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectCell)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDisplayAction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLedStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboQueueMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboQueueType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkClearOnline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpCondition)).BeginInit();
			this.grpCondition.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFailIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarnIcon)).BeginInit();
			this.pnlCellConditions.SuspendLayout();
			this.pnlCellPos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optPassCellPos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optFailCellPos)).BeginInit();
			this.pnlCellNeg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optPassCellNeg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optFailCellNeg)).BeginInit();
			this.pnlCellErr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optPassCellErr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optFailCellErr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFailQueueSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPassQueueSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPauseDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numQueueSize)).BeginInit();
			this.pnlControls.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSavePath)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSavePath
			// 
			resources.ApplyResources(this.btnSavePath, "btnSavePath");
			this.btnSavePath.Name = "btnSavePath";
			this.btnSavePath.RootElement.MinSize = new System.Drawing.Size(24, 24);
			this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
			// 
			// btnSelectCell
			// 
			resources.ApplyResources(this.btnSelectCell, "btnSelectCell");
			this.btnSelectCell.Name = "btnSelectCell";
			this.btnSelectCell.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnSelectCell.Click += new System.EventHandler(this.btnSelectCell_Click);
			// 
			// cboDisplayAction
			// 
			resources.ApplyResources(this.cboDisplayAction, "cboDisplayAction");
			this.tableLayoutPanel2.SetColumnSpan(this.cboDisplayAction, 2);
			this.cboDisplayAction.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
			this.cboDisplayAction.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboDisplayAction.Name = "cboDisplayAction";
			this.cboDisplayAction.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboDisplayAction.SelectedTextValue = null;
			this.cboDisplayAction.SuspendSelectionEvents = false;
			// 
			// cboLedStyle
			// 
			resources.ApplyResources(this.cboLedStyle, "cboLedStyle");
			this.cboLedStyle.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
			this.cboLedStyle.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboLedStyle.Name = "cboLedStyle";
			this.cboLedStyle.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboLedStyle.SelectedTextValue = null;
			this.cboLedStyle.SuspendSelectionEvents = false;
			// 
			// cboQueueMode
			// 
			resources.ApplyResources(this.cboQueueMode, "cboQueueMode");
			this.tableLayoutPanel2.SetColumnSpan(this.cboQueueMode, 2);
			this.cboQueueMode.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
			this.cboQueueMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboQueueMode.Name = "cboQueueMode";
			this.cboQueueMode.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboQueueMode.SelectedTextValue = null;
			this.cboQueueMode.SuspendSelectionEvents = false;
			// 
			// cboQueueType
			// 
			resources.ApplyResources(this.cboQueueType, "cboQueueType");
			this.tableLayoutPanel2.SetColumnSpan(this.cboQueueType, 2);
			this.cboQueueType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
			this.cboQueueType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboQueueType.Name = "cboQueueType";
			this.cboQueueType.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboQueueType.SelectedTextValue = null;
			this.cboQueueType.SuspendSelectionEvents = false;
			// 
			// chkClearOnline
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.chkClearOnline, 3);
			resources.ApplyResources(this.chkClearOnline, "chkClearOnline");
			this.chkClearOnline.Name = "chkClearOnline";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// grpCondition
			// 
			this.grpCondition.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpCondition.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.grpCondition, "grpCondition");
			this.grpCondition.Name = "grpCondition";
			this.grpCondition.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.lblWatchCell, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblWatchCellValue, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.btnSelectCell, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.pnlCellConditions, 0, 1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel5, 3);
			this.tableLayoutPanel5.Controls.Add(this.lblLedStyle, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.cboLedStyle, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel1, 1, 1);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			// 
			// lblLedStyle
			// 
			resources.ApplyResources(this.lblLedStyle, "lblLedStyle");
			this.lblLedStyle.Name = "lblLedStyle";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pictureBoxPassIcon, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureBoxFailIcon, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.pictureBoxWarnIcon, 2, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pictureBoxPassIcon
			// 
			resources.ApplyResources(this.pictureBoxPassIcon, "pictureBoxPassIcon");
			this.pictureBoxPassIcon.Name = "pictureBoxPassIcon";
			this.pictureBoxPassIcon.TabStop = false;
			// 
			// pictureBoxFailIcon
			// 
			resources.ApplyResources(this.pictureBoxFailIcon, "pictureBoxFailIcon");
			this.pictureBoxFailIcon.Name = "pictureBoxFailIcon";
			this.pictureBoxFailIcon.TabStop = false;
			// 
			// pictureBoxWarnIcon
			// 
			resources.ApplyResources(this.pictureBoxWarnIcon, "pictureBoxWarnIcon");
			this.pictureBoxWarnIcon.Name = "pictureBoxWarnIcon";
			this.pictureBoxWarnIcon.TabStop = false;
			// 
			// lblWatchCell
			// 
			resources.ApplyResources(this.lblWatchCell, "lblWatchCell");
			this.lblWatchCell.Name = "lblWatchCell";
			// 
			// lblWatchCellValue
			// 
			resources.ApplyResources(this.lblWatchCellValue, "lblWatchCellValue");
			this.lblWatchCellValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblWatchCellValue.Name = "lblWatchCellValue";
			// 
			// pnlCellConditions
			// 
			resources.ApplyResources(this.pnlCellConditions, "pnlCellConditions");
			this.tableLayoutPanel3.SetColumnSpan(this.pnlCellConditions, 3);
			this.pnlCellConditions.Controls.Add(this.pnlCellPos, 0, 3);
			this.pnlCellConditions.Controls.Add(this.pnlCellNeg, 0, 1);
			this.pnlCellConditions.Controls.Add(this.pnlCellErr, 0, 2);
			this.pnlCellConditions.Controls.Add(this.lblFail, 0, 0);
			this.pnlCellConditions.Controls.Add(this.lblPass, 2, 0);
			this.pnlCellConditions.Name = "pnlCellConditions";
			// 
			// pnlCellPos
			// 
			resources.ApplyResources(this.pnlCellPos, "pnlCellPos");
			this.pnlCellConditions.SetColumnSpan(this.pnlCellPos, 3);
			this.pnlCellPos.Controls.Add(this.lblCellPos, 1, 0);
			this.pnlCellPos.Controls.Add(this.optPassCellPos, 2, 0);
			this.pnlCellPos.Controls.Add(this.optFailCellPos, 0, 0);
			this.pnlCellPos.Name = "pnlCellPos";
			// 
			// lblCellPos
			// 
			resources.ApplyResources(this.lblCellPos, "lblCellPos");
			this.lblCellPos.Name = "lblCellPos";
			// 
			// optPassCellPos
			// 
			resources.ApplyResources(this.optPassCellPos, "optPassCellPos");
			this.optPassCellPos.Checked = true;
			this.optPassCellPos.CheckState = System.Windows.Forms.CheckState.Checked;
			this.optPassCellPos.Name = "optPassCellPos";
			this.optPassCellPos.TabStop = true;
			this.optPassCellPos.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			// 
			// optFailCellPos
			// 
			resources.ApplyResources(this.optFailCellPos, "optFailCellPos");
			this.optFailCellPos.Checked = false;
			this.optFailCellPos.Name = "optFailCellPos";
			// 
			// pnlCellNeg
			// 
			resources.ApplyResources(this.pnlCellNeg, "pnlCellNeg");
			this.pnlCellConditions.SetColumnSpan(this.pnlCellNeg, 3);
			this.pnlCellNeg.Controls.Add(this.optPassCellNeg, 2, 0);
			this.pnlCellNeg.Controls.Add(this.optFailCellNeg, 0, 0);
			this.pnlCellNeg.Controls.Add(this.lblCellNeg, 1, 0);
			this.pnlCellNeg.Name = "pnlCellNeg";
			// 
			// optPassCellNeg
			// 
			resources.ApplyResources(this.optPassCellNeg, "optPassCellNeg");
			this.optPassCellNeg.Checked = true;
			this.optPassCellNeg.CheckState = System.Windows.Forms.CheckState.Checked;
			this.optPassCellNeg.Name = "optPassCellNeg";
			this.optPassCellNeg.TabStop = true;
			this.optPassCellNeg.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			// 
			// optFailCellNeg
			// 
			resources.ApplyResources(this.optFailCellNeg, "optFailCellNeg");
			this.optFailCellNeg.Checked = false;
			this.optFailCellNeg.Name = "optFailCellNeg";
			// 
			// lblCellNeg
			// 
			resources.ApplyResources(this.lblCellNeg, "lblCellNeg");
			this.lblCellNeg.Name = "lblCellNeg";
			// 
			// pnlCellErr
			// 
			resources.ApplyResources(this.pnlCellErr, "pnlCellErr");
			this.pnlCellConditions.SetColumnSpan(this.pnlCellErr, 3);
			this.pnlCellErr.Controls.Add(this.lblCellErr, 1, 0);
			this.pnlCellErr.Controls.Add(this.optPassCellErr, 2, 0);
			this.pnlCellErr.Controls.Add(this.optFailCellErr, 0, 0);
			this.pnlCellErr.Name = "pnlCellErr";
			// 
			// lblCellErr
			// 
			resources.ApplyResources(this.lblCellErr, "lblCellErr");
			this.lblCellErr.Name = "lblCellErr";
			// 
			// optPassCellErr
			// 
			resources.ApplyResources(this.optPassCellErr, "optPassCellErr");
			this.optPassCellErr.Checked = true;
			this.optPassCellErr.CheckState = System.Windows.Forms.CheckState.Checked;
			this.optPassCellErr.Name = "optPassCellErr";
			this.optPassCellErr.TabStop = true;
			this.optPassCellErr.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			// 
			// optFailCellErr
			// 
			resources.ApplyResources(this.optFailCellErr, "optFailCellErr");
			this.optFailCellErr.Checked = false;
			this.optFailCellErr.Name = "optFailCellErr";
			// 
			// lblFail
			// 
			resources.ApplyResources(this.lblFail, "lblFail");
			this.lblFail.Name = "lblFail";
			// 
			// lblPass
			// 
			resources.ApplyResources(this.lblPass, "lblPass");
			this.lblPass.Name = "lblPass";
			// 
			// lblDisplayAction
			// 
			resources.ApplyResources(this.lblDisplayAction, "lblDisplayAction");
			this.lblDisplayAction.Name = "lblDisplayAction";
			// 
			// lblFailQueueSize
			// 
			resources.ApplyResources(this.lblFailQueueSize, "lblFailQueueSize");
			this.lblFailQueueSize.Name = "lblFailQueueSize";
			// 
			// lblFailQueueSizeResults
			// 
			resources.ApplyResources(this.lblFailQueueSizeResults, "lblFailQueueSizeResults");
			this.lblFailQueueSizeResults.Name = "lblFailQueueSizeResults";
			// 
			// lblPassQueueSize
			// 
			resources.ApplyResources(this.lblPassQueueSize, "lblPassQueueSize");
			this.lblPassQueueSize.Name = "lblPassQueueSize";
			// 
			// lblPassQueueSizeResults
			// 
			resources.ApplyResources(this.lblPassQueueSizeResults, "lblPassQueueSizeResults");
			this.lblPassQueueSizeResults.Name = "lblPassQueueSizeResults";
			// 
			// lblPauseDelay
			// 
			resources.ApplyResources(this.lblPauseDelay, "lblPauseDelay");
			this.lblPauseDelay.Name = "lblPauseDelay";
			// 
			// lblQueueMode
			// 
			resources.ApplyResources(this.lblQueueMode, "lblQueueMode");
			this.lblQueueMode.Name = "lblQueueMode";
			// 
			// lblQueueSize
			// 
			resources.ApplyResources(this.lblQueueSize, "lblQueueSize");
			this.lblQueueSize.Name = "lblQueueSize";
			// 
			// lblQueueType
			// 
			resources.ApplyResources(this.lblQueueType, "lblQueueType");
			this.lblQueueType.Name = "lblQueueType";
			// 
			// lblResults
			// 
			resources.ApplyResources(this.lblResults, "lblResults");
			this.lblResults.Name = "lblResults";
			// 
			// lblSavePath
			// 
			resources.ApplyResources(this.lblSavePath, "lblSavePath");
			this.lblSavePath.Name = "lblSavePath";
			// 
			// lblSeconds
			// 
			resources.ApplyResources(this.lblSeconds, "lblSeconds");
			this.lblSeconds.Name = "lblSeconds";
			// 
			// numFailQueueSize
			// 
			resources.ApplyResources(this.numFailQueueSize, "numFailQueueSize");
			this.numFailQueueSize.Name = "numFailQueueSize";
			this.numFailQueueSize.RootElement.AccessibleDescription = resources.GetString("numFailQueueSize.RootElement.AccessibleDescription");
			this.numFailQueueSize.RootElement.AccessibleName = resources.GetString("numFailQueueSize.RootElement.AccessibleName");
			this.numFailQueueSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numFailQueueSize.RootElement.Alignment")));
			this.numFailQueueSize.RootElement.AngleTransform = ((float)(resources.GetObject("numFailQueueSize.RootElement.AngleTransform")));
			this.numFailQueueSize.RootElement.FlipText = ((bool)(resources.GetObject("numFailQueueSize.RootElement.FlipText")));
			this.numFailQueueSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numFailQueueSize.RootElement.Margin")));
			this.numFailQueueSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.numFailQueueSize.RootElement.Text = resources.GetString("numFailQueueSize.RootElement.Text");
			this.numFailQueueSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numFailQueueSize.RootElement.TextOrientation")));
			this.numFailQueueSize.TabStop = false;
			this.numFailQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// numPassQueueSize
			// 
			resources.ApplyResources(this.numPassQueueSize, "numPassQueueSize");
			this.numPassQueueSize.Name = "numPassQueueSize";
			this.numPassQueueSize.RootElement.AccessibleDescription = resources.GetString("numPassQueueSize.RootElement.AccessibleDescription");
			this.numPassQueueSize.RootElement.AccessibleName = resources.GetString("numPassQueueSize.RootElement.AccessibleName");
			this.numPassQueueSize.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numPassQueueSize.RootElement.Alignment")));
			this.numPassQueueSize.RootElement.AngleTransform = ((float)(resources.GetObject("numPassQueueSize.RootElement.AngleTransform")));
			this.numPassQueueSize.RootElement.FlipText = ((bool)(resources.GetObject("numPassQueueSize.RootElement.FlipText")));
			this.numPassQueueSize.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numPassQueueSize.RootElement.Margin")));
			this.numPassQueueSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.numPassQueueSize.RootElement.Text = resources.GetString("numPassQueueSize.RootElement.Text");
			this.numPassQueueSize.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numPassQueueSize.RootElement.TextOrientation")));
			this.numPassQueueSize.TabStop = false;
			this.numPassQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// numPauseDelay
			// 
			resources.ApplyResources(this.numPauseDelay, "numPauseDelay");
			this.numPauseDelay.Name = "numPauseDelay";
			this.numPauseDelay.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.numPauseDelay.TabStop = false;
			this.numPauseDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// numQueueSize
			// 
			resources.ApplyResources(this.numQueueSize, "numQueueSize");
			this.numQueueSize.Name = "numQueueSize";
			this.numQueueSize.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.numQueueSize.TabStop = false;
			this.numQueueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			// 
			// pnlControls
			// 
			resources.ApplyResources(this.pnlControls, "pnlControls");
			this.pnlControls.Controls.Add(this.tableLayoutPanel6, 0, 1);
			this.pnlControls.Controls.Add(this.pnlOkayCancel, 0, 2);
			this.pnlControls.Controls.Add(this.tableLayoutPanel2, 0, 0);
			this.pnlControls.Controls.Add(this.grpCondition, 1, 0);
			this.pnlControls.Name = "pnlControls";
			// 
			// tableLayoutPanel6
			// 
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.pnlControls.SetColumnSpan(this.tableLayoutPanel6, 2);
			this.tableLayoutPanel6.Controls.Add(this.lblSavePath, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.btnSavePath, 3, 0);
			this.tableLayoutPanel6.Controls.Add(this.txtSavePath, 1, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			// 
			// txtSavePath
			// 
			resources.ApplyResources(this.txtSavePath, "txtSavePath");
			this.txtSavePath.Name = "txtSavePath";
			// 
			// pnlOkayCancel
			// 
			this.pnlControls.SetColumnSpan(this.pnlOkayCancel, 2);
			resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
			this.pnlOkayCancel.Name = "pnlOkayCancel";
			this.pnlOkayCancel.OkayErrorProviderMessage = "";
			this.pnlOkayCancel.OkayWarningProviderMessage = "";
			this.pnlOkayCancel.OkErrorProviderMessage = "";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.lblFailQueueSizeResults, 2, 3);
			this.tableLayoutPanel2.Controls.Add(this.lblPassQueueSizeResults, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.numPassQueueSize, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblQueueMode, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.cboQueueMode, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblQueueSize, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.chkClearOnline, 0, 7);
			this.tableLayoutPanel2.Controls.Add(this.lblSeconds, 2, 6);
			this.tableLayoutPanel2.Controls.Add(this.numQueueSize, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.numPauseDelay, 1, 6);
			this.tableLayoutPanel2.Controls.Add(this.lblResults, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblPauseDelay, 0, 6);
			this.tableLayoutPanel2.Controls.Add(this.lblQueueType, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.cboDisplayAction, 1, 5);
			this.tableLayoutPanel2.Controls.Add(this.cboQueueType, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblDisplayAction, 0, 5);
			this.tableLayoutPanel2.Controls.Add(this.lblPassQueueSize, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblFailQueueSize, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.numFailQueueSize, 1, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// ResultsQueueSettingsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlControls);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ResultsQueueSettingsDialog";
			this.RootElement.AccessibleDescription = resources.GetString("ResultsQueueSettingsDialog.RootElement.AccessibleDescription");
			this.RootElement.AccessibleName = resources.GetString("ResultsQueueSettingsDialog.RootElement.AccessibleName");
			this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ResultsQueueSettingsDialog.RootElement.Alignment")));
			this.RootElement.AngleTransform = ((float)(resources.GetObject("ResultsQueueSettingsDialog.RootElement.AngleTransform")));
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.FlipText = ((bool)(resources.GetObject("ResultsQueueSettingsDialog.RootElement.FlipText")));
			this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ResultsQueueSettingsDialog.RootElement.Margin")));
			this.RootElement.Text = resources.GetString("ResultsQueueSettingsDialog.RootElement.Text");
			this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ResultsQueueSettingsDialog.RootElement.TextOrientation")));
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ResultsQueueSettingsDialog_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.btnSavePath)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectCell)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboDisplayAction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboLedStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboQueueMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboQueueType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkClearOnline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpCondition)).EndInit();
			this.grpCondition.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxPassIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFailIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarnIcon)).EndInit();
			this.pnlCellConditions.ResumeLayout(false);
			this.pnlCellConditions.PerformLayout();
			this.pnlCellPos.ResumeLayout(false);
			this.pnlCellPos.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.optPassCellPos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optFailCellPos)).EndInit();
			this.pnlCellNeg.ResumeLayout(false);
			this.pnlCellNeg.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.optPassCellNeg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optFailCellNeg)).EndInit();
			this.pnlCellErr.ResumeLayout(false);
			this.pnlCellErr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.optPassCellErr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optFailCellErr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFailQueueSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPassQueueSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPauseDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numQueueSize)).EndInit();
			this.pnlControls.ResumeLayout(false);
			this.pnlControls.PerformLayout();
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSavePath)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
