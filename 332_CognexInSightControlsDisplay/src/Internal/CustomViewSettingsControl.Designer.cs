using System.Drawing;

using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Cognex.InSight.Controls.Display.Internal {

	partial class CustomViewSettingsControl {

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomViewSettingsControl));
			this.grpCellRange = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnSelectCells = new Cognex.InSight.Controls.UI.Button();
			this.lblCurrentRangeValue = new System.Windows.Forms.Label();
			this.lblCurrentRange = new System.Windows.Forms.Label();
			this.grpPositionAndSize = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.lblWidthValue = new System.Windows.Forms.Label();
			this.lblXY = new System.Windows.Forms.Label();
			this.lblWidth = new System.Windows.Forms.Label();
			this.lblHeightValue = new System.Windows.Forms.Label();
			this.lblXYValue = new System.Windows.Forms.Label();
			this.lblHeight = new System.Windows.Forms.Label();
			this.lblCurrentDimensions = new System.Windows.Forms.Label();
			this.btnMoveResize = new Cognex.InSight.Controls.UI.Button();
			this.btnCenter = new Cognex.InSight.Controls.UI.Button();
			this.btnSizeToFit = new Cognex.InSight.Controls.UI.Button();
			this.grpDisplayElements = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.chkImage = new Cognex.InSight.Controls.UI.CheckBox();
			this.chkOverlay = new Cognex.InSight.Controls.UI.CheckBox();
			this.btnReference = new Cognex.InSight.Controls.UI.Button();
			this.chkGraphics = new Cognex.InSight.Controls.UI.CheckBox();
			this.chkRefreshConditionally = new Cognex.InSight.Controls.UI.CheckBox();
			this.lblReferenceValue = new System.Windows.Forms.Label();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.grpCellRange)).BeginInit();
			this.grpCellRange.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectCells)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpPositionAndSize)).BeginInit();
			this.grpPositionAndSize.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveResize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCenter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSizeToFit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpDisplayElements)).BeginInit();
			this.grpDisplayElements.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOverlay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnReference)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkGraphics)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRefreshConditionally)).BeginInit();
			this.tableLayoutPanel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpCellRange
			// 
			this.grpCellRange.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpCellRange.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.grpCellRange, "grpCellRange");
			this.grpCellRange.Name = "grpCellRange";
			this.grpCellRange.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpCellRange.RootElement.Padding")));
			this.grpCellRange.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnSelectCells, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblCurrentRangeValue, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.lblCurrentRange, 2, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// btnSelectCells
			// 
			resources.ApplyResources(this.btnSelectCells, "btnSelectCells");
			this.btnSelectCells.Name = "btnSelectCells";
			this.btnSelectCells.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnSelectCells.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnSelectCells.RootElement.Padding")));
			this.btnSelectCells.Click += new System.EventHandler(this.btnSelectCells_Click);
			// 
			// lblCurrentRangeValue
			// 
			resources.ApplyResources(this.lblCurrentRangeValue, "lblCurrentRangeValue");
			this.lblCurrentRangeValue.Name = "lblCurrentRangeValue";
			// 
			// lblCurrentRange
			// 
			resources.ApplyResources(this.lblCurrentRange, "lblCurrentRange");
			this.lblCurrentRange.Name = "lblCurrentRange";
			// 
			// grpPositionAndSize
			// 
			this.grpPositionAndSize.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpPositionAndSize.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.grpPositionAndSize, "grpPositionAndSize");
			this.grpPositionAndSize.Name = "grpPositionAndSize";
			this.grpPositionAndSize.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpPositionAndSize.RootElement.Padding")));
			this.grpPositionAndSize.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnMoveResize, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCenter, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnSizeToFit, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel4
			// 
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.lblWidthValue, 3, 3);
			this.tableLayoutPanel4.Controls.Add(this.lblXY, 2, 1);
			this.tableLayoutPanel4.Controls.Add(this.lblWidth, 2, 3);
			this.tableLayoutPanel4.Controls.Add(this.lblHeightValue, 3, 2);
			this.tableLayoutPanel4.Controls.Add(this.lblXYValue, 3, 1);
			this.tableLayoutPanel4.Controls.Add(this.lblHeight, 2, 2);
			this.tableLayoutPanel4.Controls.Add(this.lblCurrentDimensions, 1, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel4, 4);
			// 
			// lblWidthValue
			// 
			resources.ApplyResources(this.lblWidthValue, "lblWidthValue");
			this.lblWidthValue.Name = "lblWidthValue";
			// 
			// lblXY
			// 
			resources.ApplyResources(this.lblXY, "lblXY");
			this.lblXY.Name = "lblXY";
			// 
			// lblWidth
			// 
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.lblWidth.Name = "lblWidth";
			// 
			// lblHeightValue
			// 
			resources.ApplyResources(this.lblHeightValue, "lblHeightValue");
			this.lblHeightValue.Name = "lblHeightValue";
			// 
			// lblXYValue
			// 
			resources.ApplyResources(this.lblXYValue, "lblXYValue");
			this.lblXYValue.Name = "lblXYValue";
			// 
			// lblHeight
			// 
			resources.ApplyResources(this.lblHeight, "lblHeight");
			this.lblHeight.Name = "lblHeight";
			// 
			// lblCurrentDimensions
			// 
			resources.ApplyResources(this.lblCurrentDimensions, "lblCurrentDimensions");
			this.tableLayoutPanel4.SetColumnSpan(this.lblCurrentDimensions, 4);
			this.lblCurrentDimensions.Name = "lblCurrentDimensions";
			// 
			// btnMoveResize
			// 
			resources.ApplyResources(this.btnMoveResize, "btnMoveResize");
			this.btnMoveResize.Name = "btnMoveResize";
			this.btnMoveResize.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnMoveResize.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnMoveResize.RootElement.Padding")));
			this.btnMoveResize.Click += new System.EventHandler(this.btnMoveResize_Click);
			// 
			// btnCenter
			// 
			resources.ApplyResources(this.btnCenter, "btnCenter");
			this.btnCenter.Name = "btnCenter";
			this.btnCenter.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnCenter.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCenter.RootElement.Padding")));
			this.btnCenter.Click += new System.EventHandler(this.btnCenter_Click);
			// 
			// btnSizeToFit
			// 
			resources.ApplyResources(this.btnSizeToFit, "btnSizeToFit");
			this.btnSizeToFit.Name = "btnSizeToFit";
			this.btnSizeToFit.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnSizeToFit.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnSizeToFit.RootElement.Padding")));
			this.btnSizeToFit.Click += new System.EventHandler(this.btnSizeToFit_Click);
			// 
			// grpDisplayElements
			// 
			this.grpDisplayElements.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpDisplayElements.Controls.Add(this.tableLayoutPanel3);
			resources.ApplyResources(this.grpDisplayElements, "grpDisplayElements");
			this.grpDisplayElements.Name = "grpDisplayElements";
			this.grpDisplayElements.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpDisplayElements.RootElement.Padding")));
			this.grpDisplayElements.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.chkImage, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.chkOverlay, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.btnReference, 3, 1);
			this.tableLayoutPanel3.Controls.Add(this.chkGraphics, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.chkRefreshConditionally, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblReferenceValue, 4, 1);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// chkImage
			// 
			resources.ApplyResources(this.chkImage, "chkImage");
			this.chkImage.Name = "chkImage";
			this.chkImage.CheckedChanged += new System.EventHandler(this.chkImage_CheckedChanged);
			// 
			// chkOverlay
			// 
			resources.ApplyResources(this.chkOverlay, "chkOverlay");
			this.chkOverlay.Name = "chkOverlay";
			this.chkOverlay.CheckedChanged += new System.EventHandler(this.chkOverlay_CheckedChanged);
			// 
			// btnReference
			// 
			resources.ApplyResources(this.btnReference, "btnReference");
			this.btnReference.Name = "btnReference";
			this.btnReference.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnReference.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnReference.RootElement.Padding")));
			this.btnReference.Click += new System.EventHandler(this.btnReference_Click);
			// 
			// chkGraphics
			// 
			resources.ApplyResources(this.chkGraphics, "chkGraphics");
			this.chkGraphics.Name = "chkGraphics";
			this.chkGraphics.CheckedChanged += new System.EventHandler(this.chkGraphics_CheckedChanged);
			// 
			// chkRefreshConditionally
			// 
			resources.ApplyResources(this.chkRefreshConditionally, "chkRefreshConditionally");
			this.tableLayoutPanel3.SetColumnSpan(this.chkRefreshConditionally, 2);
			this.chkRefreshConditionally.Name = "chkRefreshConditionally";
			this.chkRefreshConditionally.CheckedChanged += new System.EventHandler(this.chkRefreshConditionally_CheckedChanged);
			// 
			// lblReferenceValue
			// 
			resources.ApplyResources(this.lblReferenceValue, "lblReferenceValue");
			this.lblReferenceValue.Name = "lblReferenceValue";
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this.grpCellRange, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this.grpDisplayElements, 0, 4);
			this.tableLayoutPanel5.Controls.Add(this.grpPositionAndSize, 0, 2);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			// 
			// CustomViewSettingsControl
			// 
			this.Controls.Add(this.tableLayoutPanel5);
			this.Name = "CustomViewSettingsControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.grpCellRange)).EndInit();
			this.grpCellRange.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSelectCells)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpPositionAndSize)).EndInit();
			this.grpPositionAndSize.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnMoveResize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCenter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSizeToFit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpDisplayElements)).EndInit();
			this.grpDisplayElements.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOverlay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnReference)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkGraphics)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRefreshConditionally)).EndInit();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private Cognex.InSight.Controls.UI.GroupBox grpCellRange;
		private Cognex.InSight.Controls.UI.GroupBox grpPositionAndSize;
		private Cognex.InSight.Controls.UI.GroupBox grpDisplayElements;

		private Cognex.InSight.Controls.UI.Button btnSelectCells;
		private Cognex.InSight.Controls.UI.Button btnMoveResize;
		private Cognex.InSight.Controls.UI.Button btnCenter;
		private Cognex.InSight.Controls.UI.Button btnSizeToFit;

		private Cognex.InSight.Controls.UI.CheckBox chkImage;
		private Cognex.InSight.Controls.UI.CheckBox chkOverlay;
		private Cognex.InSight.Controls.UI.CheckBox chkGraphics;
		private Cognex.InSight.Controls.UI.CheckBox chkRefreshConditionally;
		
		private Cognex.InSight.Controls.UI.Button btnReference;

		private System.Windows.Forms.Label lblReferenceValue;
		private System.Windows.Forms.Label lblCurrentRange;
		private System.Windows.Forms.Label lblCurrentDimensions;
		private System.Windows.Forms.Label lblXY;
		private System.Windows.Forms.Label lblHeight;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblCurrentRangeValue;
		private System.Windows.Forms.Label lblXYValue;
		private System.Windows.Forms.Label lblHeightValue;
		private System.Windows.Forms.Label lblWidthValue;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
	}
}
