/*
 * Windows Forms edit control for a range-image cross-section operator that measures a
 * point-to-line distance. The distance tolerance boxes, their enable check box and the
 * nearest-type combo are bound to subject properties by path through mPropertyProvider in
 * InitializeComponent. The point and line-segment combos are filled and written back by hand
 * instead. Whenever a subject is set or reports a change, updateComboBoxContent rebuilds both
 * lists from the subject's sibling operators of the matching output type and shows the current
 * choices. A user's selection flows back to the subject through the two SelectedIndexChanged
 * handlers.
 */
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Collections.Generic;
using System.Collections;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation.InternalUtils;
using RK = Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Edit control for a <see cref="Cog3DRangeImageCrossSectionDistancePointLine"/> operator.
	/// </summary>
	[ToolboxItem(false)]
	public class Cog3DRangeImageCrossSectionDistancePointLineEditV2 :
		CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Not bound by a property path; its items and text are managed by updateComboBoxContent
        /// and cboPointOperators1_SelectedIndexChanged.
        /// </summary>
        private ComboBox cboPoint;
        private Label lblPoint;
        private Label lblLineSegment;
        private ComboBox cboLineSegment;
        /// <summary>
        /// Bound to DistanceTolerance.Max in InitializeComponent, with numXMin bound to
        /// DistanceTolerance.Min.
        /// </summary>
        private CogNumericUpDown numXMax;
        private CogNumericUpDown numXMin;
        private CheckBox chkDistanceEnable;
        private Label lblMax;
        private Label lblMin;
        private GroupBox grpTolerances;
        private ComboBox cboNearestType;
        private Label lblNearestType;

		/// <summary>
		/// Initializes a new <see cref="Cog3DRangeImageCrossSectionDistancePointLineEditV2"/> object.
		/// </summary>
		public Cog3DRangeImageCrossSectionDistancePointLineEditV2() : this(false,false)
		{
		}


		/// <summary>
		/// Every gate built by CreateGate is kept here, one entry per call.
		/// </summary>
		List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// Initializes a new Cog3DRangeImageCrossSectionDistancePointLineEditV2 object.
		/// </summary>
		/// <param name="subjectInUse"><see langword="true" />If true then the subject
		/// is not undoable otherwise it is undoable.</param>
		public Cog3DRangeImageCrossSectionDistancePointLineEditV2( bool subjectInUse , bool enableDelegateQueuing ) : base( false  , enableDelegateQueuing)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Runs after InitializeComponent because it overwrites the placeholder captions the
			// designer code assigns.
			LocalizeStrings();

			//----------------------------------------
			//Set the default constructor values here
			//set defaults that are user setable
			this.SubjectInUse = subjectInUse;
		}


		ICogGate CreateGate( params string[] path )
		{
			// The gate captures the Subject current at this moment, so a gate made before a
			// subject is set holds that earlier value.
			this.AssertSafe();
			ICogGate gate = new CogGate( this , this.Subject , path );
			mGates.Add( gate );
			return gate;
		}


		/// <summary>
		/// Gets or sets the <see cref="Cog3DRangeImageCrossSectionDistancePointLine"/> to be edited
        /// by this <see cref="Cog3DRangeImageCrossSectionDistancePointLineEditV2 "/> control.
		/// The default value is <c>null</c>.
		/// </summary>
		public new Cog3DRangeImageCrossSectionDistancePointLine Subject
		{
			get
			{
				// A null subject casts to null, which is the documented default.
				return (Cog3DRangeImageCrossSectionDistancePointLine)GetSubject();
			}
			set
			{
				SetSubject( value );
			}
		}


	
		/// <summary>
		/// Override for derived classes to initialize UI ready for editing
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

            //This method gets called on Set having passed validation. 
			if( this.Subject != null)
			{
                // Guarded because updateComboBoxContent dereferences Subject without checking it.
                updateComboBoxContent();
			}
		}

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Rebuilds the lists on every change notification, so renamed, added or removed
            // sibling operators appear without resetting the subject.
            updateComboBoxContent();
        }

        private void updateComboBoxContent()
        {
            cboPoint.Items.Clear();
            cboLineSegment.Items.Clear();

            // Lists only operators whose output type is Point; a null result leaves the combo
            // empty.
            ArrayList list = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Point);
            if (null != list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Skips the subject's own name so the operator cannot reference itself, e.g.
                    // names {"P1","Dist1","P2"} with Subject.Name "Dist1" give items P1 and P2.
                    if (list[i].ToString() == Subject.Name)
                        continue;
                    cboPoint.Items.Add(list[i]);
                }
            }
            list = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.Line);
            if (null != list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].ToString() == Subject.Name)
                        continue;
                    cboLineSegment.Items.Add(list[i]);
                }
            }

            // Text is restored after the lists are cleared and refilled. This combo keeps the
            // default editable style, so a stored name is shown even when it is not among the
            // items.
            cboPoint.Text = Subject.Point;
            cboLineSegment.Text = Subject.LineSegment;
        }

        private void cboPointOperators1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Compares first so that restoring Text in updateComboBoxContent, which can raise this
            // event, writes nothing when the value already matches. That avoids another change
            // notification and rebuild.
            if (Subject.Point != cboPoint.Text)
            {
                Subject.Point = cboPoint.Text;
            }
        }

        private void cboPointOperators2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard as the point handler, applied to the line-segment combo and LineSegment
            // property.
            if (Subject.LineSegment != cboLineSegment.Text)
            {
                Subject.LineSegment = cboLineSegment.Text;
            }
        }

		private void LocalizeStrings()
		{
			// (all resource key literals in this file)
			// RkTolMin
			// RkTolMinTT
			// RkTolMax
			// RkTolMaxTT
			// RkTolDistance
			// RkTolDistanceTT
			// RkTolerances
			// RkTolerancesTT
            // RkPoint
            // RkPointTT
            // RkLineSegment
            // RkLineSegmentTT
            // RkNearestType
            // RkNearestTypeTT
			lblMin.Text = LocalizeString( RK.RkTolMin );
			lblMax.Text = LocalizeString( RK.RkTolMax );
            chkDistanceEnable.Text = LocalizeString(RK.RkTolDistance);
			grpTolerances.Text = LocalizeString( RK.RkTolerances );
			// Each label and the input beside it share one tooltip key, so both show the same
			// hint.
			SetToolTip(lblMin, RK.RkTolMinTT);
			SetToolTip(numXMin, RK.RkTolMinTT);
			SetToolTip(lblMax, RK.RkTolMaxTT);
			SetToolTip(numXMax, RK.RkTolMaxTT);
			SetToolTip(chkDistanceEnable, RK.RkTolDistanceTT);
			SetToolTip(grpTolerances, RK.RkTolerancesTT);
            lblPoint.Text = LocalizeString(RK.RkPoint);
            lblLineSegment.Text = LocalizeString(RK.RkLineSegment);
            lblNearestType.Text = LocalizeString(RK.RkNearestType);
            SetToolTip(lblPoint, RK.RkPointTT);
            SetToolTip(cboPoint, RK.RkPointTT);
            SetToolTip(lblLineSegment, RK.RkLineSegmentTT);
            SetToolTip(cboLineSegment, RK.RkLineSegmentTT);
            SetToolTip(lblNearestType, RK.RkNearestTypeTT);
            SetToolTip(cboNearestType, RK.RkNearestTypeTT);
		}
		private static string LocalizeString( string key )
		{
			// Looks the key up in the resources of the resource-key type for the current culture.
			return CogLocalizer.GetString( typeof( RK ) , key );
		}
		private void SetToolTip(Control ctl, string rkey)
		{
			this.mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; disposal of the base state is left to
			// base.Dispose.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cboPoint = new System.Windows.Forms.ComboBox();
            this.lblPoint = new System.Windows.Forms.Label();
            this.lblLineSegment = new System.Windows.Forms.Label();
            this.cboLineSegment = new System.Windows.Forms.ComboBox();
            this.numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkDistanceEnable = new System.Windows.Forms.CheckBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.grpTolerances = new System.Windows.Forms.GroupBox();
            this.cboNearestType = new System.Windows.Forms.ComboBox();
            this.lblNearestType = new System.Windows.Forms.Label();
            this.grpTolerances.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboPoint
            // 
            this.cboPoint.FormattingEnabled = true;
            this.cboPoint.Location = new System.Drawing.Point(12, 20);
            this.cboPoint.Name = "cboPoint";
            this.cboPoint.Size = new System.Drawing.Size(195, 21);
            this.cboPoint.TabIndex = 13;
            this.cboPoint.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
            // 
            // lblPoint
            // 
            this.lblPoint.AutoSize = true;
            this.lblPoint.Location = new System.Drawing.Point(9, 4);
            this.lblPoint.Name = "lblPoint";
            this.lblPoint.Size = new System.Drawing.Size(116, 13);
            this.lblPoint.TabIndex = 14;
            this.lblPoint.Text = "~Point Operator Name:";
            // 
            // lblLineSegment
            // 
            this.lblLineSegment.AutoSize = true;
            this.lblLineSegment.Location = new System.Drawing.Point(261, 4);
            this.lblLineSegment.Name = "lblLineSegment";
            this.lblLineSegment.Size = new System.Drawing.Size(154, 13);
            this.lblLineSegment.TabIndex = 15;
            this.lblLineSegment.Text = "~LineSegment Operator Name:";
            // 
            // cboLineSegment
            // 
            this.cboLineSegment.FormattingEnabled = true;
            this.cboLineSegment.Location = new System.Drawing.Point(264, 20);
            this.cboLineSegment.Name = "cboLineSegment";
            this.cboLineSegment.Size = new System.Drawing.Size(195, 21);
            this.cboLineSegment.TabIndex = 16;
            this.cboLineSegment.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators2_SelectedIndexChanged);
            // 
            // numXMax
            // 
            this.mElectricProvider.SetElectric(this.numXMax, true);
            this.numXMax.Location = new System.Drawing.Point(165, 27);
            this.numXMax.Name = "numXMax";
            this.mPropertyProvider.SetPath(this.numXMax, "DistanceTolerance.Max");
            this.numXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.numXMax.TabIndex = 41;
            // 
            // numXMin
            // 
            this.mElectricProvider.SetElectric(this.numXMin, true);
            this.numXMin.Location = new System.Drawing.Point(89, 27);
            this.numXMin.Name = "numXMin";
            this.mPropertyProvider.SetPath(this.numXMin, "DistanceTolerance.Min");
            this.numXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.numXMin.TabIndex = 40;
            // 
            // chkDistanceEnable
            // 
            this.chkDistanceEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkDistanceEnable, true);
            this.chkDistanceEnable.Location = new System.Drawing.Point(7, 27);
            this.chkDistanceEnable.Name = "chkDistanceEnable";
            this.mPropertyProvider.SetPath(this.chkDistanceEnable, "DistanceTolerance.Enabled");
            this.chkDistanceEnable.Size = new System.Drawing.Size(75, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkDistanceEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.chkDistanceEnable.TabIndex = 38;
            this.chkDistanceEnable.Text = "~Distance";
            this.chkDistanceEnable.UseVisualStyleBackColor = true;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(165, 11);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(34, 13);
            this.lblMax.TabIndex = 37;
            this.lblMax.Text = "~Max";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(90, 11);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(31, 13);
            this.lblMin.TabIndex = 36;
            this.lblMin.Text = "~Min";
            // 
            // grpTolerances
            // 
            this.grpTolerances.Controls.Add(this.lblMax);
            this.grpTolerances.Controls.Add(this.lblMin);
            this.grpTolerances.Controls.Add(this.chkDistanceEnable);
            this.grpTolerances.Controls.Add(this.numXMax);
            this.grpTolerances.Controls.Add(this.numXMin);
            this.grpTolerances.Location = new System.Drawing.Point(12, 125);
            this.grpTolerances.Name = "grpTolerances";
            this.grpTolerances.Size = new System.Drawing.Size(241, 60);
            this.grpTolerances.TabIndex = 44;
            this.grpTolerances.TabStop = false;
            this.grpTolerances.Text = "~Tolerances";
            // 
            // cboNearestType
            // 
            this.mElectricProvider.SetElectric(this.cboNearestType, true);
            this.cboNearestType.FormattingEnabled = true;
            this.cboNearestType.Location = new System.Drawing.Point(12, 80);
            this.cboNearestType.Name = "cboNearestType";
            this.mPropertyProvider.SetPath(this.cboNearestType, "NearestType");
            this.cboNearestType.Size = new System.Drawing.Size(195, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboNearestType, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.cboNearestType.TabIndex = 46;
            // 
            // lblNearestType
            // 
            this.lblNearestType.AutoSize = true;
            this.lblNearestType.Location = new System.Drawing.Point(9, 64);
            this.lblNearestType.Name = "lblNearestType";
            this.lblNearestType.Size = new System.Drawing.Size(81, 13);
            this.lblNearestType.TabIndex = 45;
            this.lblNearestType.Text = "~Nearest Type:";
            // 
            // Cog3DRangeImageCrossSectionDistancePointLineEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboNearestType);
            this.Controls.Add(this.lblNearestType);
            this.Controls.Add(this.grpTolerances);
            this.Controls.Add(this.cboLineSegment);
            this.Controls.Add(this.lblLineSegment);
            this.Controls.Add(this.lblPoint);
            this.Controls.Add(this.cboPoint);
            this.Name = "Cog3DRangeImageCrossSectionDistancePointLineEditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.grpTolerances.ResumeLayout(false);
            this.grpTolerances.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
