using Cognex.Controls;
using Cognex.InSight.Controls.UI;
using System;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

namespace Cognex.InSight.Controls.Display.Internal
{
	partial class LineScanSettingsDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineScanSettingsDialog));
			this.gbEncoder = new Cognex.Controls.GroupBox();
			this.pnlEncoding = new System.Windows.Forms.TableLayoutPanel();
			this.cbEncoderDirection = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblEncoderType = new System.Windows.Forms.Label();
			this.cbEncoderType = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblDirection = new System.Windows.Forms.Label();
			this.gbDiagnostics = new Cognex.Controls.GroupBox();
			this.pnlDiagnostics = new System.Windows.Forms.TableLayoutPanel();
			this.tbOverlapCount = new System.Windows.Forms.Label();
			this.btnReset = new Cognex.InSight.Controls.UI.Button();
			this.tbOverrunCount = new System.Windows.Forms.Label();
			this.tbFps = new System.Windows.Forms.Label();
			this.tbSps = new System.Windows.Forms.Label();
			this.lblEncoderCount = new System.Windows.Forms.Label();
			this.lblLineCount = new System.Windows.Forms.Label();
			this.tbEncoderCount = new System.Windows.Forms.Label();
			this.tbLineCount = new System.Windows.Forms.Label();
			this.lblLineOverlapCount = new System.Windows.Forms.Label();
			this.lblSps = new System.Windows.Forms.Label();
			this.lblBufferOverrunCount = new System.Windows.Forms.Label();
			this.lblFps = new System.Windows.Forms.Label();
			this.cboMaxImageHeight = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblMaxHeight = new System.Windows.Forms.Label();
			this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlOkCancel = new OkayCancelPanel();
			this.chkLowLightMode = new Cognex.Controls.CheckBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.gbEncoder.SuspendLayout();
			this.pnlEncoding.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEncoderDirection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEncoderType)).BeginInit();
			this.gbDiagnostics.SuspendLayout();
			this.pnlDiagnostics.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnReset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMaxImageHeight)).BeginInit();
			this.pnlLayout.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// gbEncoder
			// 
			this.gbEncoder.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this.gbEncoder, "gbEncoder");
			this.pnlLayout.SetColumnSpan(this.gbEncoder, 2);
			this.gbEncoder.Controls.Add(this.pnlEncoding);
			this.gbEncoder.Name = "gbEncoder";
			this.gbEncoder.TabStop = false;
			// 
			// pnlEncoding
			// 
			resources.ApplyResources(this.pnlEncoding, "pnlEncoding");
			this.pnlEncoding.Controls.Add(this.cbEncoderDirection, 1, 1);
			this.pnlEncoding.Controls.Add(this.lblEncoderType, 0, 0);
			this.pnlEncoding.Controls.Add(this.cbEncoderType, 1, 0);
			this.pnlEncoding.Controls.Add(this.lblDirection, 0, 1);
			this.pnlEncoding.Name = "pnlEncoding";
			// 
			// cbEncoderDirection
			// 
			resources.ApplyResources(this.cbEncoderDirection, "cbEncoderDirection");
			this.cbEncoderDirection.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cbEncoderDirection.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbEncoderDirection.Name = "cbEncoderDirection";
			this.cbEncoderDirection.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cbEncoderDirection.SelectedTextValue = null;
			this.cbEncoderDirection.SuspendSelectionEvents = false;
			// 
			// lblEncoderType
			// 
			resources.ApplyResources(this.lblEncoderType, "lblEncoderType");
			this.lblEncoderType.Name = "lblEncoderType";
			// 
			// cbEncoderType
			// 
			resources.ApplyResources(this.cbEncoderType, "cbEncoderType");
			this.cbEncoderType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cbEncoderType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbEncoderType.Name = "cbEncoderType";
			this.cbEncoderType.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cbEncoderType.SelectedTextValue = null;
			this.cbEncoderType.SuspendSelectionEvents = false;
			// 
			// lblDirection
			// 
			resources.ApplyResources(this.lblDirection, "lblDirection");
			this.lblDirection.Name = "lblDirection";
			// 
			// gbDiagnostics
			// 
			this.gbDiagnostics.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this.gbDiagnostics, "gbDiagnostics");
			this.pnlLayout.SetColumnSpan(this.gbDiagnostics, 2);
			this.gbDiagnostics.Controls.Add(this.pnlDiagnostics);
			this.gbDiagnostics.Name = "gbDiagnostics";
			this.gbDiagnostics.TabStop = false;
			// 
			// pnlDiagnostics
			// 
			resources.ApplyResources(this.pnlDiagnostics, "pnlDiagnostics");
			this.pnlDiagnostics.Controls.Add(this.tbOverlapCount, 1, 2);
			this.pnlDiagnostics.Controls.Add(this.btnReset, 0, 6);
			this.pnlDiagnostics.Controls.Add(this.tbOverrunCount, 1, 3);
			this.pnlDiagnostics.Controls.Add(this.tbFps, 1, 4);
			this.pnlDiagnostics.Controls.Add(this.tbSps, 1, 5);
			this.pnlDiagnostics.Controls.Add(this.lblEncoderCount, 0, 0);
			this.pnlDiagnostics.Controls.Add(this.lblLineCount, 0, 1);
			this.pnlDiagnostics.Controls.Add(this.tbEncoderCount, 1, 0);
			this.pnlDiagnostics.Controls.Add(this.tbLineCount, 1, 1);
			this.pnlDiagnostics.Controls.Add(this.lblLineOverlapCount, 0, 2);
			this.pnlDiagnostics.Controls.Add(this.lblSps, 0, 5);
			this.pnlDiagnostics.Controls.Add(this.lblBufferOverrunCount, 0, 3);
			this.pnlDiagnostics.Controls.Add(this.lblFps, 0, 4);
			this.pnlDiagnostics.Name = "pnlDiagnostics";
			// 
			// tbOverlapCount
			// 
			resources.ApplyResources(this.tbOverlapCount, "tbOverlapCount");
			this.tbOverlapCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbOverlapCount.Name = "tbOverlapCount";
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.pnlDiagnostics.SetColumnSpan(this.btnReset, 2);
			this.btnReset.Name = "btnReset";
			this.btnReset.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// tbOverrunCount
			// 
			resources.ApplyResources(this.tbOverrunCount, "tbOverrunCount");
			this.tbOverrunCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbOverrunCount.Name = "tbOverrunCount";
			// 
			// tbFps
			// 
			resources.ApplyResources(this.tbFps, "tbFps");
			this.tbFps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbFps.Name = "tbFps";
			// 
			// tbSps
			// 
			resources.ApplyResources(this.tbSps, "tbSps");
			this.tbSps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbSps.Name = "tbSps";
			// 
			// lblEncoderCount
			// 
			resources.ApplyResources(this.lblEncoderCount, "lblEncoderCount");
			this.lblEncoderCount.Name = "lblEncoderCount";
			// 
			// lblLineCount
			// 
			resources.ApplyResources(this.lblLineCount, "lblLineCount");
			this.lblLineCount.Name = "lblLineCount";
			// 
			// tbEncoderCount
			// 
			resources.ApplyResources(this.tbEncoderCount, "tbEncoderCount");
			this.tbEncoderCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbEncoderCount.Name = "tbEncoderCount";
			// 
			// tbLineCount
			// 
			resources.ApplyResources(this.tbLineCount, "tbLineCount");
			this.tbLineCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tbLineCount.Name = "tbLineCount";
			// 
			// lblLineOverlapCount
			// 
			resources.ApplyResources(this.lblLineOverlapCount, "lblLineOverlapCount");
			this.lblLineOverlapCount.Name = "lblLineOverlapCount";
			// 
			// lblSps
			// 
			resources.ApplyResources(this.lblSps, "lblSps");
			this.lblSps.Name = "lblSps";
			// 
			// lblBufferOverrunCount
			// 
			resources.ApplyResources(this.lblBufferOverrunCount, "lblBufferOverrunCount");
			this.lblBufferOverrunCount.Name = "lblBufferOverrunCount";
			// 
			// lblFps
			// 
			resources.ApplyResources(this.lblFps, "lblFps");
			this.lblFps.Name = "lblFps";
			// 
			// cboMaxImageHeight
			// 
			resources.ApplyResources(this.cboMaxImageHeight, "cboMaxImageHeight");
			this.cboMaxImageHeight.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboMaxImageHeight.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboMaxImageHeight.Name = "cboMaxImageHeight";
			this.cboMaxImageHeight.RootElement.MinSize = new System.Drawing.Size(60, 20);
			this.cboMaxImageHeight.SelectedTextValue = null;
			this.cboMaxImageHeight.SuspendSelectionEvents = false;
			// 
			// lblMaxHeight
			// 
			resources.ApplyResources(this.lblMaxHeight, "lblMaxHeight");
			this.lblMaxHeight.Name = "lblMaxHeight";
			// 
			// pnlLayout
			// 
			resources.ApplyResources(this.pnlLayout, "pnlLayout");
			this.pnlLayout.Controls.Add(this.cboMaxImageHeight, 1, 0);
			this.pnlLayout.Controls.Add(this.lblMaxHeight, 0, 0);
			this.pnlLayout.Controls.Add(this.gbEncoder, 0, 1);
			this.pnlLayout.Controls.Add(this.gbDiagnostics, 0, 2);
			this.pnlLayout.Controls.Add(this.tableLayoutPanel1, 0, 4);
			this.pnlLayout.Name = "pnlLayout";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.pnlLayout.SetColumnSpan(this.tableLayoutPanel1, 2);
			this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.chkLowLightMode, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pnlOkCancel
			// 
			resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
			this.pnlOkCancel.Name = "pnlOkCancel";
			this.pnlOkCancel.OkayErrorProviderMessage = "";
			this.pnlOkCancel.OkayWarningProviderMessage = "";
			this.pnlOkCancel.OkErrorProviderMessage = "";
			// 
			// chkLowLightMode
			// 
			resources.ApplyResources(this.chkLowLightMode, "chkLowLightMode");
			this.chkLowLightMode.Name = "chkLowLightMode";
			this.chkLowLightMode.UseVisualStyleBackColor = true;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// LineScanSettingsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.pnlLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LineScanSettingsDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.gbEncoder.ResumeLayout(false);
			this.gbEncoder.PerformLayout();
			this.pnlEncoding.ResumeLayout(false);
			this.pnlEncoding.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbEncoderDirection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbEncoderType)).EndInit();
			this.gbDiagnostics.ResumeLayout(false);
			this.gbDiagnostics.PerformLayout();
			this.pnlDiagnostics.ResumeLayout(false);
			this.pnlDiagnostics.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnReset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboMaxImageHeight)).EndInit();
			this.pnlLayout.ResumeLayout(false);
			this.pnlLayout.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		void ILineScanView.Close()
		{
			Close();
		}

		bool ILineScanView.Visible
		{
			get
			{
				return Visible;
			}
		}

		private DropDownList cbEncoderType;
		private Label lblEncoderType;
		private Cognex.Controls.GroupBox gbDiagnostics;
		private Cognex.InSight.Controls.UI.Button btnReset;
		private DropDownList cbEncoderDirection;
		private Label lblDirection;
		private Cognex.Controls.GroupBox gbEncoder;
		private Label lblSps;
		private Label lblFps;
		private Label lblBufferOverrunCount;
		private Label lblLineOverlapCount;
		private Label lblLineCount;
		private Label lblEncoderCount;
		private Label tbSps;
		private Label tbFps;
		private Label tbOverrunCount;
		private Label tbOverlapCount;
		private Label tbLineCount;
		private Label tbEncoderCount;
		private DropDownList cboMaxImageHeight;
		private Label lblMaxHeight;
		private TableLayoutPanel pnlLayout;
		private TableLayoutPanel pnlDiagnostics;
		private TableLayoutPanel pnlEncoding;
		private OkayCancelPanel pnlOkCancel;
		private bool _isMaxHeightEnabled = true;
		private bool _hasConfigPermission = true;
		private bool _isLowLightEnabled = true;
		private bool _allowOK = true;
		private TableLayoutPanel tableLayoutPanel1;
		private Cognex.Controls.CheckBox chkLowLightMode;
		private System.Windows.Forms.ErrorProvider errorProvider1;
	}
}
