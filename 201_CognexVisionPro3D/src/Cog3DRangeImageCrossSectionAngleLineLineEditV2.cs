/*
 * A WinForms editor control for a line-line angle cross-section operator. Two combo boxes pick the
 * operator's two line-segment inputs, and further controls edit its angle tolerance and
 * supplementary-angle setting. The numeric boxes and check boxes are bound to subject properties
 * through the property-provider paths set in InitializeComponent. The combo boxes are filled by
 * hand: on initialization and on each subject change, updateComboBoxContent rebuilds both lists
 * from the subject's line-type operator names. The constructor must call InitializeComponent
 * before LocalizeStrings and the button pairing, because both touch controls that it creates.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;



using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Display.Controls;
using Cognex.VisionPro3D.Controls.Resources;


namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The user control that is used to edit a Cog3DRangeImageCrossSectionAngleLineLine.
	/// </summary>
	[ToolboxItem(false)]
	public class Cog3DRangeImageCrossSectionAngleLineLineEditV2 : Cognex.VisionPro.CogEditControlBaseV2
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox cboLineSegment1;
		private System.Windows.Forms.Label lblLineSegment1;
		private System.Windows.Forms.Label lblLineSegment2;
		private System.Windows.Forms.ComboBox cboLineSegment2;
		private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleMax;
		private Cognex.VisionPro.Implementation.CogDegRadButton btnAngleMin;
		private System.Windows.Forms.Label lblMax;
		private System.Windows.Forms.Label lblMin;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numAngleMax;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numAngleMin;
		private System.Windows.Forms.CheckBox chkAngleEnable;
		private GroupBox grpTolerances;
		private CheckBox chkSupplementaryAngle;

		/// <summary>
		/// Creates a Cog3DRangeImageCrossSectionAngleLineLineEditV2.
		/// </summary>
		public Cog3DRangeImageCrossSectionAngleLineLineEditV2() : this(false, false)
		{
		}


		/// <summary>
		/// Creates a Cog3DRangeImageCrossSectionAngleLineLineEditV2().
		/// </summary>
		/// <param name="subjectInUse">Whether a subject is in use with the control.</param>
		/// <param name="enableDelegateQueuing">Whether to queue values and events until the running process is complete.</param>
		public Cog3DRangeImageCrossSectionAngleLineLineEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			LocalizeStrings();
			// The base constructor always receives false. The caller's value is applied here, once
			// the controls exist and carry localized text.
			SubjectInUse = subjectInUse;
			// Links each degree/radian button to the numeric box it serves.
			this.btnAngleMin.NumericControl = numAngleMin;
			this.btnAngleMax.NumericControl = numAngleMax;
		}

		/// <summary>
		/// Typed view of the base subject. The cast throws InvalidCastException if the base holds a
		/// subject of another type.
		/// </summary>
		public new Cog3DRangeImageCrossSectionAngleLineLine Subject
		{
			get
			{
				return (Cog3DRangeImageCrossSectionAngleLineLine)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// Guard needed because updateComboBoxContent dereferences Subject without checking it.
			if (Subject != null)
			{
				updateComboBoxContent();
			}
		}

		protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if (Subject != null)
			{
				updateComboBoxContent();
			}
		}


		/// <summary>
		/// Rebuilds both lists from scratch so they never keep stale names. If the operator query
		/// returns null, both lists stay empty but the current selections are still written as
		/// text.
		/// </summary>
		private void updateComboBoxContent()
		{
			cboLineSegment1.Items.Clear();
			cboLineSegment2.Items.Clear();
			System.Collections.ArrayList temp = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Line);
			if (temp != null)
			{
				for (int j = 0; j < temp.Count; j++)
				{
					// Skips the subject's own name so the operator cannot pick itself as an input.
					// For example, names {"L1","L2","Angle"} with the subject named "Angle" give
					// both lists L1 and L2.
					if (temp[j].ToString() != Subject.Name)
					{
						this.cboLineSegment1.Items.Add(temp[j]);
						this.cboLineSegment2.Items.Add(temp[j]);
					}
				}
			}
			// Text is set after the items are filled, so a stored name that is absent from the
			// list still shows.
			this.cboLineSegment1.Text = Subject.LineSegment1;
			this.cboLineSegment2.Text = Subject.LineSegment2;
		}

		private void cboPointOperators1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Assigns only when the text differs, so reselecting the current entry leaves the
			// subject untouched.
			if (Subject.LineSegment1 != this.cboLineSegment1.Text)
			{
				Subject.LineSegment1 = this.cboLineSegment1.Text;
			}
		}

		private void cboPointOperators2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (Subject.LineSegment2 != this.cboLineSegment2.Text)
			{
				Subject.LineSegment2 = this.cboLineSegment2.Text;
			}
		}



		/// <summary>
		/// Each label and its input control share one tooltip key, so both show the same hint.
		/// </summary>
		private void LocalizeStrings()
		{
			lblMin.Text = LocalizeString("RkTolMin");
			lblMax.Text = LocalizeString("RkTolMax");
			chkAngleEnable.Text = LocalizeString("RkTolAngle");
			grpTolerances.Text = LocalizeString("RkTolerances");

			SetToolTip(lblMin, "RkTolMinTT");
			SetToolTip(numAngleMin, "RkTolMinTT");
			SetToolTip(lblMax, "RkTolMaxTT");
			SetToolTip(numAngleMax, "RkTolMaxTT");
			SetToolTip(chkAngleEnable, "RkTolAngleTT");
			SetToolTip(grpTolerances, "RkTolerancesTT");

			lblLineSegment1.Text = LocalizeString("RkLineSegment1");
			lblLineSegment2.Text = LocalizeString("RkLineSegment2");
			chkSupplementaryAngle.Text = LocalizeString("RkSupplementaryAngle");
			

			SetToolTip(lblLineSegment1, "RkLineSegment1TT");
			SetToolTip(cboLineSegment1, "RkLineSegment1TT");
			SetToolTip(lblLineSegment2, "RkLineSegment2TT");
			SetToolTip(cboLineSegment2, "RkLineSegment2TT");
			SetToolTip(chkSupplementaryAngle, "RkSupplementaryAngleTT");
		}

		private static string LocalizeString(string key)
		{
			// Every key is looked up in the Cog3DResourceKeys resource set.
			return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
		}

		private void SetToolTip(Control ctl, string rkey)
		{
			// mToolTips is supplied by the base control.
			mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on an explicit Dispose, not from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cboLineSegment1 = new System.Windows.Forms.ComboBox();
			this.lblLineSegment1 = new System.Windows.Forms.Label();
			this.lblLineSegment2 = new System.Windows.Forms.Label();
			this.cboLineSegment2 = new System.Windows.Forms.ComboBox();
			this.btnAngleMax = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.btnAngleMin = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.lblMax = new System.Windows.Forms.Label();
			this.lblMin = new System.Windows.Forms.Label();
			this.numAngleMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numAngleMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkAngleEnable = new System.Windows.Forms.CheckBox();
			this.grpTolerances = new System.Windows.Forms.GroupBox();
			this.chkSupplementaryAngle = new System.Windows.Forms.CheckBox();
			this.grpTolerances.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboLineSegment1
			// 
			this.cboLineSegment1.FormattingEnabled = true;
			this.cboLineSegment1.Location = new System.Drawing.Point(7, 20);
			this.cboLineSegment1.Name = "cboLineSegment1";
			this.cboLineSegment1.Size = new System.Drawing.Size(195, 21);
			this.cboLineSegment1.TabIndex = 13;
			this.cboLineSegment1.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
			// 
			// lblLineSegment1
			// 
			this.lblLineSegment1.AutoSize = true;
			this.lblLineSegment1.Location = new System.Drawing.Point(4, 4);
			this.lblLineSegment1.Name = "lblLineSegment1";
			this.lblLineSegment1.Size = new System.Drawing.Size(160, 13);
			this.lblLineSegment1.TabIndex = 14;
			this.lblLineSegment1.Text = "~LineSegment1 Operator Name:";
			// 
			// lblLineSegment2
			// 
			this.lblLineSegment2.AutoSize = true;
			this.lblLineSegment2.Location = new System.Drawing.Point(256, 4);
			this.lblLineSegment2.Name = "lblLineSegment2";
			this.lblLineSegment2.Size = new System.Drawing.Size(160, 13);
			this.lblLineSegment2.TabIndex = 15;
			this.lblLineSegment2.Text = "~LineSegment2 Operator Name:";
			// 
			// cboLineSegment2
			// 
			this.cboLineSegment2.FormattingEnabled = true;
			this.cboLineSegment2.Location = new System.Drawing.Point(259, 20);
			this.cboLineSegment2.Name = "cboLineSegment2";
			this.cboLineSegment2.Size = new System.Drawing.Size(195, 21);
			this.cboLineSegment2.TabIndex = 16;
			this.cboLineSegment2.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators2_SelectedIndexChanged);
			// 
			// btnAngleMax
			// 
			this.btnAngleMax.Location = new System.Drawing.Point(150, 49);
			this.btnAngleMax.Name = "btnAngleMax";
			this.btnAngleMax.Size = new System.Drawing.Size(37, 23);
			this.btnAngleMax.TabIndex = 31;
			this.btnAngleMax.UseVisualStyleBackColor = true;
			// 
			// btnAngleMin
			// 
			this.btnAngleMin.Location = new System.Drawing.Point(72, 49);
			this.btnAngleMin.Name = "btnAngleMin";
			this.btnAngleMin.Size = new System.Drawing.Size(37, 23);
			this.btnAngleMin.TabIndex = 30;
			this.btnAngleMin.UseVisualStyleBackColor = true;
			// 
			// lblMax
			// 
			this.lblMax.AutoSize = true;
			this.lblMax.Location = new System.Drawing.Point(150, 11);
			this.lblMax.Name = "lblMax";
			this.lblMax.Size = new System.Drawing.Size(34, 13);
			this.lblMax.TabIndex = 29;
			this.lblMax.Text = "~Max";
			// 
			// lblMin
			// 
			this.lblMin.AutoSize = true;
			this.lblMin.Location = new System.Drawing.Point(75, 11);
			this.lblMin.Name = "lblMin";
			this.lblMin.Size = new System.Drawing.Size(31, 13);
			this.lblMin.TabIndex = 28;
			this.lblMin.Text = "~Min";
			// 
			// numAngleMax
			// 
			this.mElectricProvider.SetElectric(this.numAngleMax, true);
			this.numAngleMax.Location = new System.Drawing.Point(150, 27);
			this.numAngleMax.Name = "numAngleMax";
			this.mPropertyProvider.SetPath(this.numAngleMax, "AngleTolerance.Max");
			this.numAngleMax.Size = new System.Drawing.Size(58, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleMax, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.numAngleMax.TabIndex = 27;
			// 
			// numAngleMin
			// 
			this.mElectricProvider.SetElectric(this.numAngleMin, true);
			this.numAngleMin.Location = new System.Drawing.Point(74, 27);
			this.numAngleMin.Name = "numAngleMin";
			this.mPropertyProvider.SetPath(this.numAngleMin, "AngleTolerance.Min");
			this.numAngleMin.Size = new System.Drawing.Size(62, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numAngleMin, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.numAngleMin.TabIndex = 26;
			// 
			// chkAngleEnable
			// 
			this.chkAngleEnable.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkAngleEnable, true);
			this.chkAngleEnable.Location = new System.Drawing.Point(7, 30);
			this.chkAngleEnable.Name = "chkAngleEnable";
			this.mPropertyProvider.SetPath(this.chkAngleEnable, "AngleTolerance.Enabled");
			this.chkAngleEnable.Size = new System.Drawing.Size(60, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkAngleEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.chkAngleEnable.TabIndex = 25;
			this.chkAngleEnable.Text = "~Angle";
			this.chkAngleEnable.UseVisualStyleBackColor = true;
			// 
			// grpTolerances
			// 
			this.grpTolerances.Controls.Add(this.lblMax);
			this.grpTolerances.Controls.Add(this.btnAngleMax);
			this.grpTolerances.Controls.Add(this.lblMin);
			this.grpTolerances.Controls.Add(this.btnAngleMin);
			this.grpTolerances.Controls.Add(this.chkAngleEnable);
			this.grpTolerances.Controls.Add(this.numAngleMax);
			this.grpTolerances.Controls.Add(this.numAngleMin);
			this.grpTolerances.Location = new System.Drawing.Point(7, 107);
			this.grpTolerances.Name = "grpTolerances";
			this.grpTolerances.Size = new System.Drawing.Size(218, 84);
			this.grpTolerances.TabIndex = 32;
			this.grpTolerances.TabStop = false;
			this.grpTolerances.Text = "~Tolerances";
			// 
			// chkSupplementaryAngle
			// 
			this.chkSupplementaryAngle.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkSupplementaryAngle, true);
			this.chkSupplementaryAngle.Location = new System.Drawing.Point(7, 67);
			this.chkSupplementaryAngle.Name = "chkSupplementaryAngle";
			this.mPropertyProvider.SetPath(this.chkSupplementaryAngle, "SupplementaryAngle");
			this.chkSupplementaryAngle.Size = new System.Drawing.Size(133, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkSupplementaryAngle, Cognex.VisionPro.CogSubjectInUseModeConstants.WhenSubjectInUse);
			this.chkSupplementaryAngle.TabIndex = 33;
			this.chkSupplementaryAngle.Text = "~Supplementary Angle";
			this.chkSupplementaryAngle.UseVisualStyleBackColor = true;
			// 
			// Cog3DRangeImageCrossSectionAngleLineLineEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkSupplementaryAngle);
			this.Controls.Add(this.grpTolerances);
			this.Controls.Add(this.cboLineSegment2);
			this.Controls.Add(this.lblLineSegment2);
			this.Controls.Add(this.lblLineSegment1);
			this.Controls.Add(this.cboLineSegment1);
			this.Name = "Cog3DRangeImageCrossSectionAngleLineLineEditV2";
			this.Size = new System.Drawing.Size(472, 277);
			this.grpTolerances.ResumeLayout(false);
			this.grpTolerances.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


	}
}
