using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
namespace Cognex.VisionPro {
	/// <summary>
	/// .NET UserControl that allows you to view and edit <see cref="CogCircularArc"/> and
	/// its contents.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogCircularArcEditV2), "Bitmaps.CogCircularArcEditV2.bmp")]
	public class CogCircularArcEditV2 : CogShapeEditControlBaseV2 {
		private bool mInteractive; //Subject.Interactive
		private CogCircularArcDOFConstants mGraphicDOFEnable; //Subject.GraphicDOFEnable
		private IContainer components;
		private CogNumericUpDown numAngleSpan;
		private Label lblAngleSpan;
		private CogDegRadButton btnAngleSpan;
		private CogNumericUpDown numAngleStart;
		private Label lblAngleStart;
		private CogDegRadButton btnAngleStart;
		private CogNumericUpDown numRadius;
		private Label lblRadius;
		private CogNumericUpDown numCenterY;
		private Label lblCenterY;
		private CogNumericUpDown numCenterX;
		private Label lblCenterX;
		private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEditV2;
		private TableLayoutPanel tlpCircularArcEdit;
		/// <summary>
		/// Creates an empty CogCircularArcEditV2 control.
		/// </summary>
		public CogCircularArcEditV2(): this(false, false)
		{
		}
		/// <summary>
		/// Creates an empty CogCircularArcEditV2 control.
		/// </summary>
		public CogCircularArcEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// This call is required by the designer.
			InitializeComponent();

			ctrlSelectedSpaceNameEditV2.EnableDelegateQueuing = EnableDelegateQueuing;

			ctrlSelectedSpaceNameEditV2.SubjectInUse = SubjectInUse;
			RegisterComponent(ctrlSelectedSpaceNameEditV2);

			// Set the error icon alignment.
			mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numRadius, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, ErrorIconAlignment.MiddleLeft);

			btnAngleStart.NumericControl = numAngleStart;
			btnAngleSpan.NumericControl = numAngleSpan;

			lblCenterX.Text = GetLocalText("RkCircleCenterX");
			lblCenterY.Text = GetLocalText("RkCircleCenterY");
			lblRadius.Text = GetLocalText("RkCircleRadius");
			lblAngleStart.Text = GetLocalText("Rk1210");
			lblAngleSpan.Text = GetLocalText("Rk1211");
			btnFitInImage.Text = GetLocalText("RkCircleFitInImage");

			mToolTips.SetToolTip(lblCenterX, GetLocalText("RkCircleTipCenterX"));
			mToolTips.SetToolTip(numCenterX, GetLocalText("RkCircleTipCenterX"));
			mToolTips.SetToolTip(lblCenterY, GetLocalText("RkCircleTipCenterY"));
			mToolTips.SetToolTip(numCenterY, GetLocalText("RkCircleTipCenterY"));
			mToolTips.SetToolTip(lblRadius, GetLocalText("RkCircleTipRadius"));
			mToolTips.SetToolTip(numRadius, GetLocalText("RkCircleTipRadius"));
			mToolTips.SetToolTip(lblAngleStart, GetLocalText("Rk1150"));
			mToolTips.SetToolTip(numAngleStart, GetLocalText("Rk1150"));
			mToolTips.SetToolTip(lblAngleSpan, GetLocalText("Rk1151"));
			mToolTips.SetToolTip(numAngleSpan, GetLocalText("Rk1151"));
			mToolTips.SetToolTip(btnFitInImage, GetLocalText("RkCircleTipFitInImage"));


			SubjectInUse = subjectInUse;
		}

		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(Implementation.Resources.CogControlsResourceKeys), sKeyString);
		}

		/// <summary>
		/// This CogCircularArcEditV2's subject.  Uses the public property directly so the editor will show a
		/// dialog that allows type selection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CogCircularArc Subject
		{
			get
			{
				return (CogCircularArc)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject ();
			ctrlSelectedSpaceNameEditV2.SetSubjectAndInitialize (Subject);
			if (Subject != null) {
				mInteractive = Subject.Interactive;
				mGraphicDOFEnable = Subject.GraphicDOFEnable;
			}
			// Setup the layout.
			SetupControl();
		}
		protected override void SubjectInUseChanged() {
			base.SubjectInUseChanged();
			// Setup the editable state
			SetupEnablement();
		}
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
			// Call our base class
			base.SubjectValuesChanged (sender, e);
			//Look for events that indicate that a value we cache might have changed
			if ((e.StateFlags & 4295000096L) != 0) {
				mInteractive = Subject.Interactive;
				mGraphicDOFEnable = Subject.GraphicDOFEnable;
				SetupEnablement();
			} 
		}
		protected override void OnImageChanged() {
			ctrlSelectedSpaceNameEditV2.Image = Image;
			SetupEnablement();
		}
		protected override void OnReadOnlyChanged() {
			SetupEnablement();
		}
		protected override void OnHideSelectedSpaceNameChanged() {
			SetupControl ();
		}
		protected override void OnHideFitInImageChanged() {
			SetupEnablement();
		}
		protected override void OnFitToImage() {
			if (Subject == null || Image == null)
				return;
			Subject.FitToImage(Image, 0.5, 0.5);
		}

		private void SetupLayout() {
			if (HideSelectedSpaceName) {
				if (tlpCircularArcEdit.Top != 0) {
					tlpCircularArcEdit.Top = 0;
				}
			} else {
				if (tlpCircularArcEdit.Top != (34)) {
					tlpCircularArcEdit.Top = 34;
				}
			}
		}
		private void SetupEnablement() {
			bool bAllReadOnly;
			bool bRadiusReadOnly;
			bool bAngleReadOnly;
			bool bIsProcessing = true;
			int dofMask = 6;

			//Setup SelectedSpaceName
			ctrlSelectedSpaceNameEditV2.Visible = !HideSelectedSpaceName;
			ctrlSelectedSpaceNameEditV2.ReadOnly = ReadOnly;

			//Setup Fit in Image
			btnFitInImage.Visible = !HideFitInImage;

			bAllReadOnly = ReadOnly || ((Subject != null) && (!mInteractive)) || (((int)mGraphicDOFEnable & (int.MinValue | dofMask)) == 0);
			bRadiusReadOnly = ReadOnly || ((Subject != null) && (!mInteractive)) || (((int)mGraphicDOFEnable & dofMask) == 0);
			bAngleReadOnly = ReadOnly || ((Subject != null) && (!mInteractive)) || (((int)mGraphicDOFEnable & (1 | dofMask)) == 0);

			if ((bAllReadOnly == true) || (bRadiusReadOnly == true) || (bAngleReadOnly == true))
			{
				bIsProcessing = false;
			}

			mPropertyProvider.SetForceReadOnly(numCenterX, bAllReadOnly);
			mPropertyProvider.SetForceReadOnly(numCenterY, bAllReadOnly);
			mPropertyProvider.SetForceReadOnly(numRadius, bRadiusReadOnly);
			mPropertyProvider.SetForceReadOnly(numAngleStart, bAngleReadOnly);
			mPropertyProvider.SetForceReadOnly(numAngleSpan, bAngleReadOnly);

			btnFitInImage.Enabled = (Subject != null && !SubjectInUse && Image != null) && bIsProcessing;
		}
		private void SetupControl() {
			SetupLayout();
			SetupEnablement();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[SuppressMessage("Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Using where setup when you execute control")]
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			// Dispose base last.
			base.Dispose(disposing);
		}

		#region Designer generated code.  Do not edit; regenerate instead.
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[SuppressMessage("Style", "CA1806:DoNotIgnoreMethodResults", Justification = "Can have designer error if not at the end of control")]
		private void InitializeComponent()
		{
			this.ctrlSelectedSpaceNameEditV2 = new Cognex.VisionPro.CogSelectedSpaceNameEditV2();
			this.lblCenterX = new System.Windows.Forms.Label();
			this.numCenterX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblCenterY = new System.Windows.Forms.Label();
			this.numCenterY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblRadius = new System.Windows.Forms.Label();
			this.numRadius = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngleStart = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.lblAngleStart = new System.Windows.Forms.Label();
			this.numAngleStart = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnAngleSpan = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.lblAngleSpan = new System.Windows.Forms.Label();
			this.numAngleSpan = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.tlpCircularArcEdit = new System.Windows.Forms.TableLayoutPanel();
			this.tlpCircularArcEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnFitInImage
			// 
			this.btnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.mElectricProvider.SetElectric(this.btnFitInImage, true);
			this.btnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnFitInImage.Location = new System.Drawing.Point(81, 102);
			this.btnFitInImage.Size = new System.Drawing.Size(97, 19);
			this.btnFitInImage.TabIndex = 12;
			this.btnFitInImage.UseCompatibleTextRendering = true;
			this.btnFitInImage.UseVisualStyleBackColor = false;
			// 
			// ctrlSelectedSpaceNameEditV2
			// 
			this.ctrlSelectedSpaceNameEditV2.Location = new System.Drawing.Point(0, 0);
			this.ctrlSelectedSpaceNameEditV2.Margin = new System.Windows.Forms.Padding(0);
			this.ctrlSelectedSpaceNameEditV2.Name = "ctrlSelectedSpaceNameEditV2";
			this.ctrlSelectedSpaceNameEditV2.ReadOnly = false;
			this.ctrlSelectedSpaceNameEditV2.Size = new System.Drawing.Size(210, 34);
			this.ctrlSelectedSpaceNameEditV2.TabIndex = 0;
			// 
			// lblCenterX
			// 
			this.lblCenterX.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCenterX.AutoSize = true;
			this.lblCenterX.Location = new System.Drawing.Point(0, 3);
			this.lblCenterX.Margin = new System.Windows.Forms.Padding(0);
			this.lblCenterX.Name = "lblCenterX";
			this.lblCenterX.Size = new System.Drawing.Size(58, 13);
			this.lblCenterX.TabIndex = 0;
			this.lblCenterX.Text = "~Center X:";
			// 
			// numCenterX
			// 
			this.numCenterX.BackColor = System.Drawing.Color.White;
			this.mElectricProvider.SetElectric(this.numCenterX, true);
			this.numCenterX.HideSpinnersWhenReadOnly = true;
			this.numCenterX.Location = new System.Drawing.Point(79, 0);
			this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterX.Name = "numCenterX";
			this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
			this.numCenterX.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numCenterX.TabIndex = 1;
			this.numCenterX.Value = 1;
			// 
			// lblCenterY
			// 
			this.lblCenterY.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblCenterY.AutoSize = true;
			this.lblCenterY.Location = new System.Drawing.Point(0, 23);
			this.lblCenterY.Margin = new System.Windows.Forms.Padding(0);
			this.lblCenterY.Name = "lblCenterY";
			this.lblCenterY.Size = new System.Drawing.Size(58, 13);
			this.lblCenterY.TabIndex = 2;
			this.lblCenterY.Text = "~Center Y:";
			// 
			// numCenterY
			// 
			this.numCenterY.BackColor = System.Drawing.Color.White;
			this.mElectricProvider.SetElectric(this.numCenterY, true);
			this.numCenterY.HideSpinnersWhenReadOnly = true;
			this.numCenterY.Location = new System.Drawing.Point(79, 20);
			this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterY.Name = "numCenterY";
			this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
			this.numCenterY.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numCenterY.TabIndex = 3;
			this.numCenterY.Value = 1;
			// 
			// lblRadius
			// 
			this.lblRadius.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblRadius.AutoSize = true;
			this.lblRadius.Location = new System.Drawing.Point(0, 43);
			this.lblRadius.Margin = new System.Windows.Forms.Padding(0);
			this.lblRadius.Name = "lblRadius";
			this.lblRadius.Size = new System.Drawing.Size(50, 13);
			this.lblRadius.TabIndex = 4;
			this.lblRadius.Text = "~Radius:";
			// 
			// numRadius
			// 
			this.mElectricProvider.SetElectric(this.numRadius, true);
			this.numRadius.HideSpinnersWhenReadOnly = true;
			this.numRadius.Location = new System.Drawing.Point(79, 40);
			this.numRadius.Margin = new System.Windows.Forms.Padding(0);
			this.numRadius.Minimum = 0D;
			this.numRadius.MinimumInclusive = false;
			this.numRadius.Name = "numRadius";
			this.mPropertyProvider.SetPath(this.numRadius, "Radius");
			this.numRadius.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRadius, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numRadius.TabIndex = 5;
			this.numRadius.Value = 1;
			// 
			// btnAngleStart
			// 
			this.btnAngleStart.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAngleStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleStart.Location = new System.Drawing.Point(183, 60);
			this.btnAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.btnAngleStart.Name = "btnAngleStart";
			this.btnAngleStart.Size = new System.Drawing.Size(28, 20);
			this.btnAngleStart.TabIndex = 8;
			this.btnAngleStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleStart.UseCompatibleTextRendering = true;
			this.btnAngleStart.UseVisualStyleBackColor = false;
			// 
			// lblAngleStart
			// 
			this.lblAngleStart.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAngleStart.AutoSize = true;
			this.lblAngleStart.Location = new System.Drawing.Point(0, 63);
			this.lblAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.lblAngleStart.Name = "lblAngleStart";
			this.lblAngleStart.Size = new System.Drawing.Size(69, 13);
			this.lblAngleStart.TabIndex = 6;
			this.lblAngleStart.Text = "~Angle Start:";
			// 
			// numAngleStart
			// 
			this.mElectricProvider.SetElectric(this.numAngleStart, true);
			this.numAngleStart.HideSpinnersWhenReadOnly = true;
			this.numAngleStart.Location = new System.Drawing.Point(79, 60);
			this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.numAngleStart.Name = "numAngleStart";
			this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
			this.numAngleStart.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numAngleStart.TabIndex = 7;
			this.numAngleStart.Value = 1;
			// 
			// btnAngleSpan
			// 
			this.btnAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAngleSpan.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAngleSpan.Location = new System.Drawing.Point(183, 80);
			this.btnAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.btnAngleSpan.Name = "btnAngleSpan";
			this.btnAngleSpan.Size = new System.Drawing.Size(28, 20);
			this.btnAngleSpan.TabIndex = 11;
			this.btnAngleSpan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAngleSpan.UseCompatibleTextRendering = true;
			this.btnAngleSpan.UseVisualStyleBackColor = false;
			// 
			// lblAngleSpan
			// 
			this.lblAngleSpan.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblAngleSpan.AutoSize = true;
			this.lblAngleSpan.Location = new System.Drawing.Point(0, 83);
			this.lblAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.lblAngleSpan.Name = "lblAngleSpan";
			this.lblAngleSpan.Size = new System.Drawing.Size(72, 13);
			this.lblAngleSpan.TabIndex = 9;
			this.lblAngleSpan.Text = "~Angle Span:";
			// 
			// numAngleSpan
			// 
			this.mElectricProvider.SetElectric(this.numAngleSpan, true);
			this.numAngleSpan.HideSpinnersWhenReadOnly = true;
			this.numAngleSpan.Location = new System.Drawing.Point(79, 80);
			this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.numAngleSpan.Name = "numAngleSpan";
			this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
			this.numAngleSpan.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
			this.numAngleSpan.TabIndex = 10;
			this.numAngleSpan.Value = 1;
			// 
			// tlpCircularArcEdit
			// 
			this.tlpCircularArcEdit.ColumnCount = 3;
			this.tlpCircularArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
			this.tlpCircularArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 101F));
			this.tlpCircularArcEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tlpCircularArcEdit.Controls.Add(this.numCenterX, 1, 0);
			this.tlpCircularArcEdit.Controls.Add(this.lblCenterX, 0, 0);
			this.tlpCircularArcEdit.Controls.Add(this.lblCenterY, 0, 1);
			this.tlpCircularArcEdit.Controls.Add(this.lblRadius, 0, 2);
			this.tlpCircularArcEdit.Controls.Add(this.lblAngleStart, 0, 3);
			this.tlpCircularArcEdit.Controls.Add(this.lblAngleSpan, 0, 4);
			this.tlpCircularArcEdit.Controls.Add(this.btnAngleSpan, 2, 4);
			this.tlpCircularArcEdit.Controls.Add(this.btnAngleStart, 2, 3);
			this.tlpCircularArcEdit.Controls.Add(this.btnFitInImage, 1, 5);
			this.tlpCircularArcEdit.Controls.Add(this.numCenterY, 1, 1);
			this.tlpCircularArcEdit.Controls.Add(this.numRadius, 1, 2);
			this.tlpCircularArcEdit.Controls.Add(this.numAngleStart, 1, 3);
			this.tlpCircularArcEdit.Controls.Add(this.numAngleSpan, 1, 4);
			this.tlpCircularArcEdit.Location = new System.Drawing.Point(0, 34);
			this.tlpCircularArcEdit.Margin = new System.Windows.Forms.Padding(0);
			this.tlpCircularArcEdit.Name = "tlpCircularArcEdit";
			this.tlpCircularArcEdit.RowCount = 6;
			this.tlpCircularArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpCircularArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpCircularArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpCircularArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpCircularArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpCircularArcEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.tlpCircularArcEdit.Size = new System.Drawing.Size(215, 123);
			this.tlpCircularArcEdit.TabIndex = 1;
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.numAngleSpan, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.numAngleStart, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.numRadius, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.numCenterY, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblRadius, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblCenterY, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblCenterX, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.numCenterX, 0);
			// 
			// CogCircularArcEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpCircularArcEdit);
			this.Controls.Add(this.ctrlSelectedSpaceNameEditV2);
			this.Name = "CogCircularArcEditV2";
			this.Size = new System.Drawing.Size(215, 157);
			this.tlpCircularArcEdit.ResumeLayout(false);
			this.tlpCircularArcEdit.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
