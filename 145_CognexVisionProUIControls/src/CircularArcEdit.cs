/*
 * Edits a circular arc through five numeric fields, bound by property path to CenterX, CenterY,
 * Radius, AngleStart and AngleSpan, plus a space-name editor and a fit-in-image button.
 * InitializeFromSubject and SubjectValuesChanged copy the subject's Interactive flag and graphic
 * DOF mask into two fields. SetupEnablement combines those cached values with ReadOnly,
 * SubjectInUse, Image and the hide flags to choose which fields are forced read-only and whether
 * fitting is allowed. SetupLayout moves the field table up or down depending on whether the
 * space-name editor is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MivaNix;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// The CircularArcEdit is an editing control for CircularArc objects.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CircularArcEdit), "Bitmaps.CircularArcEdit.bmp")]
	[EditorFor(typeof(CircularArc), typeof(CircularArcEdit))]
	public class CircularArcEdit : ShapeEditControlBase
	{
		/// <summary>
		/// Cached copies of the subject's DOF mask and Interactive flag; SetupEnablement reads
		/// these rather than the subject, and they keep their last values when the subject becomes
		/// null.
		/// </summary>
		private CircularArcDOFConstants _mGraphicDofEnable;
		private bool _mInteractive;

		private System.ComponentModel.IContainer components;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleSpan;
		private System.Windows.Forms.Label lblAngleSpan;
		private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleSpan;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numAngleStart;
		private System.Windows.Forms.Label lblAngleStart;
		private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnAngleStart;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadius;
		private System.Windows.Forms.Label lblRadius;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterY;
		private System.Windows.Forms.Label lblCenterY;
		private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCenterX;
		private System.Windows.Forms.Label lblCenterX;
		private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
		private System.Windows.Forms.TableLayoutPanel tlpCircularArcEdit;

		public CircularArcEdit() : this(false, false)
		{
		}

		/// <summary>
		/// The base receives false for subject-in-use; the caller's value is applied only at the
		/// end, once every child control and provider setting exists.
		/// </summary>
		public CircularArcEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
		{
			InitializeComponent();

			// The space-name editor takes this control's queuing and in-use settings before it is
			// registered.
			ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
			ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
			RegisterComponent(ctrlSelectedSpaceNameEdit);

			mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterX, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numCenterY, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numRadius, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleStart, ErrorIconAlignment.MiddleLeft);
			mPropertyProvider.ErrorProvider.SetIconAlignment(numAngleSpan, ErrorIconAlignment.MiddleLeft);

			// Each degree/radian button is tied to the angle field it sits next to.
			btnAngleStart.NumericControl = numAngleStart;
			btnAngleSpan.NumericControl = numAngleSpan;

			lblCenterX.Text = Properties.Resources.RkCircleCenterX;
			lblCenterY.Text = Properties.Resources.RkCircleCenterY;
			lblRadius.Text = Properties.Resources.RkCircleRadius;
			lblAngleStart.Text = Properties.Resources.Rk1210;
			lblAngleSpan.Text = Properties.Resources.Rk1211;
			BtnFitInImage.Text = Properties.Resources.RkCircleFitInImage;

			mToolTips.SetToolTip(lblCenterX, Properties.Resources.RkCircleTipCenterX);
			mToolTips.SetToolTip(numCenterX, Properties.Resources.RkCircleTipCenterX);
			mToolTips.SetToolTip(lblCenterY, Properties.Resources.RkCircleTipCenterY);
			mToolTips.SetToolTip(numCenterY, Properties.Resources.RkCircleTipCenterY);
			mToolTips.SetToolTip(lblRadius, Properties.Resources.RkCircleTipRadius);
			mToolTips.SetToolTip(numRadius, Properties.Resources.RkCircleTipRadius);
			mToolTips.SetToolTip(lblAngleStart, Properties.Resources.Rk1150);
			mToolTips.SetToolTip(numAngleStart, Properties.Resources.Rk1150);
			mToolTips.SetToolTip(lblAngleSpan, Properties.Resources.Rk1151);
			mToolTips.SetToolTip(numAngleSpan, Properties.Resources.Rk1151);
			mToolTips.SetToolTip(BtnFitInImage, Properties.Resources.RkCircleTipFitInImage);

			SubjectInUse = subjectInUse;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public CircularArc Subject
		{
			get {
				return (CircularArc)GetSubject();
			}
			set {
				SetSubject(value);
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// The space-name editor is given the subject before the null check, so it also
			// receives null.
			ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

			if (Subject != null) {
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
			}

			SetupControl();
		}

		protected override void OnFitToImage()
		{
			// Fitting needs both a subject and an image; otherwise the request is ignored without
			// any message.
			if (Subject == null || Image == null) {
				return;
			}
			Subject.FitToImage(Image, 0.5, 0.5);
		}

		protected override void OnHideFitInImageChanged()
		{
			SetupEnablement();
		}

		protected override void OnHideSelectedSpaceNameChanged()
		{
			SetupControl();
		}

		protected override void OnImageChanged()
		{
			ctrlSelectedSpaceNameEdit.Image = Image;
			SetupEnablement();
		}

		protected override void OnReadOnlyChanged()
		{
			SetupEnablement();
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();

			SetupEnablement();
		}

		protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// The cached flags are refreshed only when the change flags overlap this constant;
			// other property changes leave enablement unchanged.
			if ((e.StateFlags & 557088L) != 0L) {
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;

				SetupEnablement();
			}
		}

		private void SetupControl()
		{
			SetupLayout();
			SetupEnablement();
		}

		private void SetupEnablement()
		{
			// The DOF bits that the center, radius and angle checks below all share.
			const CircularArcDOFConstants mask = (CircularArcDOFConstants) 6;

			bool enableDOF = true;

			ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
			ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;
			BtnFitInImage.Visible = !HideFitInImage;

			// Center fields lock when the control is read-only, when a subject exists but is not
			// interactive, or when the DOF value has none of the shared bits and no sign bit. With
			// no subject, only ReadOnly and the cached DOF value count.
			bool disableCenter = ReadOnly || (Subject != null && !_mInteractive) ||
								 ((int) _mGraphicDofEnable & (int.MinValue | (int) mask)) == 0;

			// Radius stays editable only if at least one of the shared bits is set.
			bool disableRadius = ReadOnly || (Subject != null && !_mInteractive) || (_mGraphicDofEnable & mask) == 0;

			// The angle fields also accept bit 1 in addition to the shared bits.
			bool disableAngles = (ReadOnly || (Subject != null && !_mInteractive) ||
								  ((int) _mGraphicDofEnable & (1 | (int) mask)) == 0);

			// Fitting changes every parameter, so any locked group disables it. For example, a DOF
			// value with only bit 1 set keeps the angles editable but locks center and radius,
			// which disables the button.
			if (disableCenter || disableRadius || disableAngles) enableDOF = false;

			mPropertyProvider.SetForceReadOnly(numCenterX, disableCenter);
			mPropertyProvider.SetForceReadOnly(numCenterY, disableCenter);
			mPropertyProvider.SetForceReadOnly(numRadius, disableRadius);
			mPropertyProvider.SetForceReadOnly(numAngleStart, disableAngles);
			mPropertyProvider.SetForceReadOnly(numAngleSpan, disableAngles);

			// The button also needs a subject and an image, and the subject must not be in use.
			BtnFitInImage.Enabled = (Subject != null && !SubjectInUse && Image != null) && enableDOF;
		}

		/// <summary>
		/// Top is written only when it differs, which avoids extra relayout on repeated calls.
		/// </summary>
		private void SetupLayout()
		{
			if (HideSelectedSpaceName) {

				// Move the control up by the size (34px) of the SelectedSpaceName control.
				if (tlpCircularArcEdit.Top != 0) tlpCircularArcEdit.Top = 0;

			} else {

				// Make sure there is space for editing the SelectedSpaceName.
				if (tlpCircularArcEdit.Top != 34) tlpCircularArcEdit.Top = 34;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a 34-pixel space-name editor at the top, then a three-column table with
		/// five 20-pixel rows of fields and a 23-pixel row for the fit button.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
			this.lblCenterX = new System.Windows.Forms.Label();
			this.numCenterX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblCenterY = new System.Windows.Forms.Label();
			this.numCenterY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.lblRadius = new System.Windows.Forms.Label();
			this.numRadius = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.btnAngleStart = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
			this.lblAngleStart = new System.Windows.Forms.Label();
			this.numAngleStart = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.btnAngleSpan = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
			this.lblAngleSpan = new System.Windows.Forms.Label();
			this.numAngleSpan = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.tlpCircularArcEdit = new System.Windows.Forms.TableLayoutPanel();
			this.tlpCircularArcEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtnFitInImage
			// 
			this.BtnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
			this.BtnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BtnFitInImage.Location = new System.Drawing.Point(81, 102);
			this.BtnFitInImage.Size = new System.Drawing.Size(97, 19);
			this.BtnFitInImage.TabIndex = 12;
			this.BtnFitInImage.UseCompatibleTextRendering = true;
			this.BtnFitInImage.UseVisualStyleBackColor = false;
			// 
			// ctrlSelectedSpaceNameEdit
			// 
			this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
			this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(0);
			this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
			this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
			this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(210, 34);
			this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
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
			this.MElectricProvider.SetElectric(this.numCenterX, true);
			this.numCenterX.HideSpinnersWhenReadOnly = true;
			this.numCenterX.Location = new System.Drawing.Point(79, 0);
			this.numCenterX.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterX.Name = "numCenterX";
			this.mPropertyProvider.SetPath(this.numCenterX, "CenterX");
			this.numCenterX.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterX, SubjectInUseModeConstants.Queue);
			this.numCenterX.TabIndex = 1;
			this.numCenterX.Value = 1d;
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
			this.MElectricProvider.SetElectric(this.numCenterY, true);
			this.numCenterY.HideSpinnersWhenReadOnly = true;
			this.numCenterY.Location = new System.Drawing.Point(79, 20);
			this.numCenterY.Margin = new System.Windows.Forms.Padding(0);
			this.numCenterY.Name = "numCenterY";
			this.mPropertyProvider.SetPath(this.numCenterY, "CenterY");
			this.numCenterY.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCenterY, SubjectInUseModeConstants.Queue);
			this.numCenterY.TabIndex = 3;
			this.numCenterY.Value = 1d;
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
			this.MElectricProvider.SetElectric(this.numRadius, true);
			this.numRadius.HideSpinnersWhenReadOnly = true;
			this.numRadius.Location = new System.Drawing.Point(79, 40);
			this.numRadius.Margin = new System.Windows.Forms.Padding(0);
			this.numRadius.Minimum = 0d;
			this.numRadius.MinimumInclusive = false;
			this.numRadius.Name = "numRadius";
			this.mPropertyProvider.SetPath(this.numRadius, "Radius");
			this.numRadius.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numRadius, SubjectInUseModeConstants.Queue);
			this.numRadius.TabIndex = 5;
			this.numRadius.Value = 1d;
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
			this.MElectricProvider.SetElectric(this.numAngleStart, true);
			this.numAngleStart.HideSpinnersWhenReadOnly = true;
			this.numAngleStart.Location = new System.Drawing.Point(79, 60);
			this.numAngleStart.Margin = new System.Windows.Forms.Padding(0);
			this.numAngleStart.Name = "numAngleStart";
			this.mPropertyProvider.SetPath(this.numAngleStart, "AngleStart");
			this.numAngleStart.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleStart, SubjectInUseModeConstants.Queue);
			this.numAngleStart.TabIndex = 7;
			this.numAngleStart.Value = 1d;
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
			this.MElectricProvider.SetElectric(this.numAngleSpan, true);
			this.numAngleSpan.HideSpinnersWhenReadOnly = true;
			this.numAngleSpan.Location = new System.Drawing.Point(79, 80);
			this.numAngleSpan.Margin = new System.Windows.Forms.Padding(0);
			this.numAngleSpan.Name = "numAngleSpan";
			this.mPropertyProvider.SetPath(this.numAngleSpan, "AngleSpan");
			this.numAngleSpan.Size = new System.Drawing.Size(101, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleSpan, SubjectInUseModeConstants.Queue);
			this.numAngleSpan.TabIndex = 10;
			this.numAngleSpan.Value = 1d;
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
			this.tlpCircularArcEdit.Controls.Add(this.BtnFitInImage, 1, 5);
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
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.btnAngleStart, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.btnAngleSpan, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblAngleSpan, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblAngleStart, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblRadius, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblCenterY, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.lblCenterX, 0);
			this.tlpCircularArcEdit.Controls.SetChildIndex(this.numCenterX, 0);
			// 
			// CircularArcEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpCircularArcEdit);
			this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
			this.Name = "CircularArcEdit";
			this.Size = new System.Drawing.Size(215, 157);
			this.tlpCircularArcEdit.ResumeLayout(false);
			this.tlpCircularArcEdit.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
