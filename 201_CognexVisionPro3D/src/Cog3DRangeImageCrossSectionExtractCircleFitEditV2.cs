/*
 * Provides an edit control for a circle-fit cross-section operator that sets tolerance limits for
 * RMS, center X, center Y and radius, and manages the operator's list of affine-rectangle regions.
 * Tolerance check boxes and numeric boxes are bound to the subject through property paths in
 * InitializeComponent. The region combo box mirrors the subject's Regions count and
 * SelectedRegionIndex, and picking an entry writes the index back to the subject. A change
 * notification carrying bit 128 then re-binds the embedded region editor to the selected region
 * and refreshes its image.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D
{
	[ToolboxItem(false)]
	public class Cog3DRangeImageCrossSectionExtractCircleFitEditV2 : CogEditControlBaseV2
	{
		private IContainer components;
		private Button btnAddRegion;
		private ComboBox cboRegion;
		private Label lblRegionIndex;
		private Button btnDeleteRegion;
		private CogRegionEditV2 cogRegionCtrl;
		private Label lblMin;
		private Label lblMax;
		private CheckBox chkRMSEnable;
		private CheckBox chkCenterXEnable;
		private CheckBox chkCenterYEnable;
		private CheckBox chkRadiusEnable;
		private CogNumericUpDown numRMSMin;
		private CogNumericUpDown numRMSMax;
		private CogNumericUpDown numCenterXMin;
		private CogNumericUpDown numCenterXMax;
		private CogNumericUpDown numCenterYMin;
		private CogNumericUpDown numCenterYMax;
		private CogNumericUpDown numRadiusMin;
		private CogNumericUpDown numRadiusMax;
		private GroupBox grpTolerances;
		private GroupBox grpRegions;

		public Cog3DRangeImageCrossSectionExtractCircleFitEditV2() : this(false, false)
		{
		}
		/// <summary>
		/// Holds every gate made by CreateGate so that Dispose can release them.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// The base always receives false, and subjectInUse is applied only after the controls are
		/// built and their texts localized.
		/// </summary>
		public Cog3DRangeImageCrossSectionExtractCircleFitEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			LocalizeStrings();
			SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Binds the region editor to the region at SelectedRegionIndex, refreshes its image, syncs
		/// the combo box, and marks that region's graphic as selected.
		/// </summary>
		private void SelectedRegionIndex_Changed()
		{
			if (Subject != null && ((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions != null)
			{
				((CogEditControlBaseV2)cogRegionCtrl).SetSubjectAndInitialize(((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions[((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex]);
				SetImageUsedForProfileDisplay();
				cboRegion.SelectedIndex = ((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex;
				(((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions[((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex] as ICogGraphicInteractive).Selected = true;
			}
		}

		/// <summary>
		/// AssertSafe runs first, then the gate is tied to this control, the current Subject and
		/// the given property path.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate result = new CogGate(this, Subject, path);
			mGates.Add(result);
			return result;
		}

		public Cog3DRangeImageCrossSectionExtractCircleFit Subject
		{
			get
			{
				return (Cog3DRangeImageCrossSectionExtractCircleFit)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Always starts on region 0, so the subject must hold at least one region when it is
		/// assigned.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			if (Subject != null)
			{
				UpdateRegionComboBox();
				cboRegion.SelectedIndex = 0;
				((CogEditControlBaseV2)cogRegionCtrl).SetSubjectAndInitialize(((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions[0]);
				SetImageUsedForProfileDisplay();
			}
		}

		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if (Subject != null)
			{
				UpdateRegionComboBox();
				// Only bit 128 re-binds the region editor; any other change just rebuilds the
				// combo box.
				if ((e.StateFlags & 128L) != 0L)
				{
					SelectedRegionIndex_Changed();
				}
			}
		}

		/// <summary>
		/// AddDefaultRegion appends, so the new region sits at Count - 1; with 2 regions, the new
		/// one gets index 2 and becomes selected.
		/// </summary>
		private void btnAddRegion_Click(object sender, EventArgs e)
		{
			((Cog3DRangeImageCrossSectionOperatorBase)Subject).AddDefaultRegion();
			((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex = ((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions.Count - 1;
			cboRegion.SelectedIndex = ((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex;
		}

		/// <summary>
		/// Lists the indexes "0" to "Count-1". Setting SelectedIndex at the end fires
		/// cboRegion_SelectedIndexChanged, which writes back only on a difference.
		/// </summary>
		private void UpdateRegionComboBox()
		{
			cboRegion.Items.Clear();
			for (int i = 0; i < ((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions.Count; i++)
			{
				if (!cboRegion.Items.Contains(i.ToString()))
				{
					cboRegion.Items.Add(i.ToString());
				}
			}
			cboRegion.SelectedIndex = ((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex;
		}

		private void btnDeleteRegion_Click(object sender, EventArgs e)
		{
			// At least one region must remain; with exactly one, the user sees a localized message
			// and nothing is removed.
			if (((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions.Count > 1)
			{
				int index = Convert.ToInt32(cboRegion.SelectedIndex);
				((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions.RemoveAt(index);
				((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex = 0;
				UpdateRegionComboBox();
			}
			else
			{
				MessageBox.Show(LocalizeString("RkCannotDeleteLastRegion"));
			}
		}

		private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writes only when the index differs, so a selection pushed from the subject does not
			// get written back to it.
			if (((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex != cboRegion.SelectedIndex)
			{
				((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex = cboRegion.SelectedIndex;
			}
		}

		/// <summary>
		/// Matches by reference, not by shape values; if rec is not in Regions, the selection stays
		/// unchanged.
		/// </summary>
		public void SetRegion(CogRectangleAffine rec)
		{
			for (int i = 0; i < ((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions.Count; i++)
			{
				if ((object)rec == (object)((Cog3DRangeImageCrossSectionOperatorBase)Subject).Regions[i])
				{
					((Cog3DRangeImageCrossSectionOperatorBase)Subject).SelectedRegionIndex = i;
				}
			}
		}

		public void SetImageUsedForProfileDisplay()
		{
			// Clearing first makes the editor receive a new assignment even when the subject
			// returns the same image object.
			cogRegionCtrl.Image = null;
			cogRegionCtrl.Image = ((Cog3DRangeImageCrossSectionOperatorBase)Subject).ImageUsedForProfileDisplay;
		}

		private void Cog3DRangeImageCrossSectionExtractCircleFitEditV2_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Overwrites the "~" design-time texts and sets tooltips; all four Min boxes share one
		/// tooltip key, as do all four Max boxes.
		/// </summary>
		private void LocalizeStrings()
		{
			grpRegions.Text = LocalizeString("RkRegions");
			lblRegionIndex.Text = LocalizeString("RkRegionsIndex");
			btnAddRegion.Text = LocalizeString("RkRegionsAdd");
			btnDeleteRegion.Text = LocalizeString("RkRegionsDelete");
			SetToolTip(grpRegions, "RkRegionsTT");
			SetToolTip(lblRegionIndex, "RkRegionsIndexTT");
			SetToolTip(cboRegion, "RkRegionsIndexTT");
			SetToolTip(btnAddRegion, "RkRegionsAddTT");
			SetToolTip(btnDeleteRegion, "RkRegionsDeleteTT");
			lblMin.Text = LocalizeString("RkTolMin");
			lblMax.Text = LocalizeString("RkTolMax");
			chkRMSEnable.Text = LocalizeString("RkTolRMS");
			chkCenterXEnable.Text = LocalizeString("RkTolCenterX");
			chkCenterYEnable.Text = LocalizeString("RkTolCenterY");
			chkRadiusEnable.Text = LocalizeString("RkTolRadius");
			grpTolerances.Text = LocalizeString("RkTolerances");
			SetToolTip(lblMin, "RkTolMinTT");
			SetToolTip(numRadiusMin, "RkTolMinTT");
			SetToolTip(numCenterXMin, "RkTolMinTT");
			SetToolTip(numCenterYMin, "RkTolMinTT");
			SetToolTip(numRMSMin, "RkTolMinTT");
			SetToolTip(lblMax, "RkTolMaxTT");
			SetToolTip(numRadiusMax, "RkTolMaxTT");
			SetToolTip(numCenterXMax, "RkTolMaxTT");
			SetToolTip(numCenterYMax, "RkTolMaxTT");
			SetToolTip(numRMSMax, "RkTolMaxTT");
			SetToolTip(grpTolerances, "RkTolerancesTT");
			SetToolTip(chkRMSEnable, "RkTolRMSTT");
			SetToolTip(chkCenterXEnable, "RkTolCenterXTT");
			SetToolTip(chkCenterYEnable, "RkTolCenterYTT");
			SetToolTip(chkRadiusEnable, "RkTolRadiusTT");
		}

		/// <summary>
		/// Looks keys up in the Cog3DResourceKeys resources through CogLocalizer.
		/// </summary>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);
		}

		private void SetToolTip(Control ctl, string rkey)
		{
			// mToolTips comes from the base class; the key is localized before use.
			mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the region image, then every gate, then the designer components; the base
			// dispose runs in every case.
			if (disposing && components != null)
			{
				cogRegionCtrl.Image = null;
				foreach (ICogGate mGate in mGates)
				{
					((IDisposable)mGate).Dispose();
				}
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each tolerance control gets a property path relative to Subject, such as
		/// "RadiusTolerance.Min", with subject-in-use mode Always.
		/// </summary>
		private void InitializeComponent()
		{
			btnAddRegion = new Button();
			cboRegion = new ComboBox();
			lblRegionIndex = new Label();
			btnDeleteRegion = new Button();
			cogRegionCtrl = new CogRegionEditV2();
			lblMin = new Label();
			lblMax = new Label();
			chkRMSEnable = new CheckBox();
			chkCenterXEnable = new CheckBox();
			chkCenterYEnable = new CheckBox();
			chkRadiusEnable = new CheckBox();
			numRMSMin = new CogNumericUpDown();
			numRMSMax = new CogNumericUpDown();
			numCenterXMin = new CogNumericUpDown();
			numCenterXMax = new CogNumericUpDown();
			numCenterYMin = new CogNumericUpDown();
			numCenterYMax = new CogNumericUpDown();
			numRadiusMin = new CogNumericUpDown();
			numRadiusMax = new CogNumericUpDown();
			grpTolerances = new GroupBox();
			grpRegions = new GroupBox();
			grpTolerances.SuspendLayout();
			grpRegions.SuspendLayout();
			SuspendLayout();
			btnAddRegion.Location = new Point(153, 13);
			btnAddRegion.Name = "btnAddRegion";
			btnAddRegion.Size = new Size(60, 23);
			btnAddRegion.TabIndex = 10;
			btnAddRegion.Text = "~Add";
			btnAddRegion.UseVisualStyleBackColor = true;
			btnAddRegion.Click += btnAddRegion_Click;
			cboRegion.DropDownStyle = ComboBoxStyle.DropDownList;
			cboRegion.FormattingEnabled = true;
			cboRegion.Location = new Point(70, 38);
			cboRegion.Name = "cboRegion";
			cboRegion.Size = new Size(62, 21);
			cboRegion.TabIndex = 11;
			cboRegion.SelectedIndexChanged += cboRegion_SelectedIndexChanged;
			lblRegionIndex.AutoSize = true;
			lblRegionIndex.Location = new Point(6, 42);
			lblRegionIndex.Name = "lblRegionIndex";
			lblRegionIndex.Size = new Size(43, 13);
			lblRegionIndex.TabIndex = 12;
			lblRegionIndex.Text = "~Index:";
			btnDeleteRegion.Location = new Point(153, 37);
			btnDeleteRegion.Name = "btnDeleteRegion";
			btnDeleteRegion.Size = new Size(60, 23);
			btnDeleteRegion.TabIndex = 13;
			btnDeleteRegion.Text = "~Delete";
			btnDeleteRegion.UseVisualStyleBackColor = true;
			btnDeleteRegion.Click += btnDeleteRegion_Click;
			cogRegionCtrl.AllowedShapes = CogRegionEditAllowedShapeConstants.RectangleAffine;
			cogRegionCtrl.Location = new Point(231, 3);
			cogRegionCtrl.MaximumSize = new Size(224, 268);
			cogRegionCtrl.MinimumSize = new Size(224, 268);
			cogRegionCtrl.Name = "cogRegionCtrl";
			cogRegionCtrl.Size = new Size(224, 268);
			cogRegionCtrl.TabIndex = 14;
			lblMin.AutoSize = true;
			lblMin.Location = new Point(81, 11);
			lblMin.Name = "lblMin";
			lblMin.Size = new Size(31, 13);
			lblMin.TabIndex = 20;
			lblMin.Text = "~Min";
			lblMax.AutoSize = true;
			lblMax.Location = new Point(150, 11);
			lblMax.Name = "lblMax";
			lblMax.Size = new Size(34, 13);
			lblMax.TabIndex = 21;
			lblMax.Text = "~Max";
			chkRMSEnable.AutoSize = true;
			mElectricProvider.SetElectric(chkRMSEnable, true);
			chkRMSEnable.Location = new Point(9, 26);
			chkRMSEnable.Name = "chkRMSEnable";
			mPropertyProvider.SetPath(chkRMSEnable, "RMSTolerance.Enabled");
			chkRMSEnable.Size = new Size(57, 17);
			mPropertyProvider.SetSubjectInUseMode(chkRMSEnable, CogSubjectInUseModeConstants.Always);
			chkRMSEnable.TabIndex = 24;
			chkRMSEnable.Text = "~RMS";
			chkRMSEnable.UseVisualStyleBackColor = true;
			chkCenterXEnable.AutoSize = true;
			mElectricProvider.SetElectric(chkCenterXEnable, true);
			chkCenterXEnable.Location = new Point(9, 47);
			chkCenterXEnable.Name = "chkCenterXEnable";
			mPropertyProvider.SetPath(chkCenterXEnable, "CenterXTolerance.Enabled");
			chkCenterXEnable.Size = new Size(71, 17);
			mPropertyProvider.SetSubjectInUseMode(chkCenterXEnable, CogSubjectInUseModeConstants.Always);
			chkCenterXEnable.TabIndex = 25;
			chkCenterXEnable.Text = "~CenterX";
			chkCenterXEnable.UseVisualStyleBackColor = true;
			chkCenterYEnable.AutoSize = true;
			mElectricProvider.SetElectric(chkCenterYEnable, true);
			chkCenterYEnable.Location = new Point(9, 68);
			chkCenterYEnable.Name = "chkCenterYEnable";
			mPropertyProvider.SetPath(chkCenterYEnable, "CenterYTolerance.Enabled");
			chkCenterYEnable.Size = new Size(71, 17);
			mPropertyProvider.SetSubjectInUseMode(chkCenterYEnable, CogSubjectInUseModeConstants.Always);
			chkCenterYEnable.TabIndex = 26;
			chkCenterYEnable.Text = "~CenterY";
			chkCenterYEnable.UseVisualStyleBackColor = true;
			chkRadiusEnable.AutoSize = true;
			mElectricProvider.SetElectric(chkRadiusEnable, true);
			chkRadiusEnable.Location = new Point(9, 89);
			chkRadiusEnable.Name = "chkRadiusEnable";
			mPropertyProvider.SetPath(chkRadiusEnable, "RadiusTolerance.Enabled");
			chkRadiusEnable.Size = new Size(66, 17);
			mPropertyProvider.SetSubjectInUseMode(chkRadiusEnable, CogSubjectInUseModeConstants.Always);
			chkRadiusEnable.TabIndex = 27;
			chkRadiusEnable.Text = "~Radius";
			chkRadiusEnable.UseVisualStyleBackColor = true;
			mElectricProvider.SetElectric(numRMSMin, true);
			numRMSMin.Location = new Point(81, 26);
			numRMSMin.Name = "numRMSMin";
			mPropertyProvider.SetPath(numRMSMin, "RMSTolerance.Min");
			numRMSMin.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numRMSMin, CogSubjectInUseModeConstants.Always);
			numRMSMin.TabIndex = 29;
			mElectricProvider.SetElectric(numRMSMax, true);
			numRMSMax.Location = new Point(153, 26);
			numRMSMax.Name = "numRMSMax";
			mPropertyProvider.SetPath(numRMSMax, "RMSTolerance.Max");
			numRMSMax.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numRMSMax, CogSubjectInUseModeConstants.Always);
			numRMSMax.TabIndex = 30;
			mElectricProvider.SetElectric(numCenterXMin, true);
			numCenterXMin.Location = new Point(81, 47);
			numCenterXMin.Name = "numCenterXMin";
			mPropertyProvider.SetPath(numCenterXMin, "CenterXTolerance.Min");
			numCenterXMin.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numCenterXMin, CogSubjectInUseModeConstants.Always);
			numCenterXMin.TabIndex = 31;
			mElectricProvider.SetElectric(numCenterXMax, true);
			numCenterXMax.Location = new Point(153, 47);
			numCenterXMax.Name = "numCenterXMax";
			mPropertyProvider.SetPath(numCenterXMax, "CenterXTolerance.Max");
			numCenterXMax.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numCenterXMax, CogSubjectInUseModeConstants.Always);
			numCenterXMax.TabIndex = 32;
			mElectricProvider.SetElectric(numCenterYMin, true);
			numCenterYMin.Location = new Point(81, 68);
			numCenterYMin.Name = "numCenterYMin";
			mPropertyProvider.SetPath(numCenterYMin, "CenterYTolerance.Min");
			numCenterYMin.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numCenterYMin, CogSubjectInUseModeConstants.Always);
			numCenterYMin.TabIndex = 33;
			mElectricProvider.SetElectric(numCenterYMax, true);
			numCenterYMax.Location = new Point(153, 68);
			numCenterYMax.Name = "numCenterYMax";
			mPropertyProvider.SetPath(numCenterYMax, "CenterYTolerance.Max");
			numCenterYMax.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numCenterYMax, CogSubjectInUseModeConstants.Always);
			numCenterYMax.TabIndex = 34;
			mElectricProvider.SetElectric(numRadiusMin, true);
			numRadiusMin.Location = new Point(81, 89);
			numRadiusMin.Name = "numRadiusMin";
			mPropertyProvider.SetPath(numRadiusMin, "RadiusTolerance.Min");
			numRadiusMin.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numRadiusMin, CogSubjectInUseModeConstants.Always);
			numRadiusMin.TabIndex = 35;
			mElectricProvider.SetElectric(numRadiusMax, true);
			numRadiusMax.Location = new Point(153, 89);
			numRadiusMax.Name = "numRadiusMax";
			mPropertyProvider.SetPath(numRadiusMax, "RadiusTolerance.Max");
			numRadiusMax.Size = new Size(62, 20);
			mPropertyProvider.SetSubjectInUseMode(numRadiusMax, CogSubjectInUseModeConstants.Always);
			numRadiusMax.TabIndex = 36;
			grpTolerances.Controls.Add(lblMin);
			grpTolerances.Controls.Add(lblMax);
			grpTolerances.Controls.Add(numRadiusMax);
			grpTolerances.Controls.Add(numRadiusMin);
			grpTolerances.Controls.Add(numCenterYMax);
			grpTolerances.Controls.Add(chkRadiusEnable);
			grpTolerances.Controls.Add(numCenterYMin);
			grpTolerances.Controls.Add(numCenterXMax);
			grpTolerances.Controls.Add(chkRMSEnable);
			grpTolerances.Controls.Add(chkCenterYEnable);
			grpTolerances.Controls.Add(numCenterXMin);
			grpTolerances.Controls.Add(numRMSMin);
			grpTolerances.Controls.Add(numRMSMax);
			grpTolerances.Controls.Add(chkCenterXEnable);
			grpTolerances.Location = new Point(3, 3);
			grpTolerances.Name = "grpTolerances";
			grpTolerances.Size = new Size(221, 115);
			grpTolerances.TabIndex = 39;
			grpTolerances.TabStop = false;
			grpTolerances.Text = "~Tolerances";
			grpRegions.Controls.Add(btnDeleteRegion);
			grpRegions.Controls.Add(lblRegionIndex);
			grpRegions.Controls.Add(btnAddRegion);
			grpRegions.Controls.Add(cboRegion);
			grpRegions.Location = new Point(6, 205);
			grpRegions.Name = "grpRegions";
			grpRegions.Size = new Size(219, 66);
			grpRegions.TabIndex = 40;
			grpRegions.TabStop = false;
			grpRegions.Text = "~Regions";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(grpRegions);
			base.Controls.Add(grpTolerances);
			base.Controls.Add(cogRegionCtrl);
			base.Name = "Cog3DRangeImageCrossSectionExtractCircleFitEditV2";
			base.Size = new Size(472, 277);
			Load += Cog3DRangeImageCrossSectionExtractCircleFitEditV2_Load;
			grpTolerances.ResumeLayout(false);
			grpTolerances.PerformLayout();
			grpRegions.ResumeLayout(false);
			grpRegions.PerformLayout();
			ResumeLayout(false);
		}
	}
}
