/*
 * Windows Forms edit control for a range-image cross-section operator that takes a point from an
 * area result. The X and Y tolerance boxes, their enable check boxes and the point-type combo are
 * bound to subject properties by path through mPropertyProvider in InitializeComponent. The
 * area-result combo is filled and written back by hand. Whenever a subject is set or reports a
 * change, updateComboBoxContent rebuilds that combo from sibling operators whose output is a
 * single area and shows the subject's current Area. A user's pick reaches the subject through the
 * SelectedIndexChanged handler.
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
	/// Edit control for a <see cref="Cog3DRangeImageCrossSectionPointAreaResult"/> operator.
	/// </summary>
	[ToolboxItem(false)]
	public class Cog3DRangeImageCrossSectionPointAreaResultEditV2 :
		CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Not bound by a property path; updateComboBoxContent fills it and
        /// cboPointOperators1_SelectedIndexChanged writes the choice to Subject.Area.
        /// </summary>
        private ComboBox cboAreaResult;
        private Label lblAreaResult;
        private Label lblAreaResultPoint;
        /// <summary>
        /// Bound to the subject's PointType property in InitializeComponent rather than filled by
        /// hand.
        /// </summary>
        private ComboBox cboAreaResultPoint;
        /// <summary>
        /// The four boxes map to YTolerance.Max, YTolerance.Min, XTolerance.Max and XTolerance.Min
        /// respectively.
        /// </summary>
        private CogNumericUpDown numYMax;
        private CogNumericUpDown numYMin;
        private CogNumericUpDown numXMax;
        private CogNumericUpDown numXMin;
        private CheckBox chkYEnable;
        private CheckBox chkXEnable;
        private Label lblMax;
        private Label lblMin;
        private GroupBox grpTolerances;

		/// <summary>
		/// Initializes a new <see cref="Cog3DRangeImageCrossSectionPointAreaResultEditV2"/> object.
		/// </summary>
		public Cog3DRangeImageCrossSectionPointAreaResultEditV2() : this(false,false)
		{
		}


		/// <summary>
		/// Collects each gate returned by CreateGate.
		/// </summary>
		List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// Initializes a new Cog3DRangeImageCrossSectionPointAreaResultEditV2 object.
		/// </summary>
		/// <param name="subjectInUse"><see langword="true" />If true then the subject
		/// is not undoable otherwise it is undoable.</param>
		public Cog3DRangeImageCrossSectionPointAreaResultEditV2( bool subjectInUse , bool enableDelegateQueuing ) : base( false  , enableDelegateQueuing)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must follow InitializeComponent, which creates the controls and sets their
			// placeholder captions.
			LocalizeStrings();

			//----------------------------------------
			//Set the default constructor values here
			//set defaults that are user setable
			this.SubjectInUse = subjectInUse;
		}


		ICogGate CreateGate( params string[] path )
		{
			// The gate is tied to whatever Subject is set when this runs.
			this.AssertSafe();
			ICogGate gate = new CogGate( this , this.Subject , path );
			mGates.Add( gate );
			return gate;
		}


		/// <summary>
		/// Gets or sets the <see cref="Cog3DRangeImageCrossSectionPointAreaResult"/> to be edited
        /// by this <see cref="Cog3DRangeImageCrossSectionPointAreaResultEditV2 "/> control.
		/// The default value is <c>null</c>.
		/// </summary>
		public new Cog3DRangeImageCrossSectionPointAreaResult Subject
		{
			get
			{
				return (Cog3DRangeImageCrossSectionPointAreaResult)GetSubject();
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
                // Guarded since updateComboBoxContent reads Subject members directly.
                updateComboBoxContent();
			}
		}

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Runs on every change notification from the subject, keeping the list in step with
            // the sibling operators.
            updateComboBoxContent();
        }

        private void updateComboBoxContent()
        {
            cboAreaResult.Items.Clear();

            // Only operators producing a single area are offered; a null list leaves the combo
            // empty.
            ArrayList list = Subject.GetNamesOfOperatorsByType(Cog3DRangeImageCrossSectionOutputTypeConstants.SingleArea);
            if (null != list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // The subject's own name is skipped, e.g. names {"A1","Pt1"} with Subject.Name
                    // "Pt1" leave only A1.
                    if (list[i].ToString() == Subject.Name)
                        continue;
                    cboAreaResult.Items.Add(list[i]);
                }
            }

            // This combo uses the DropDownList style, so the Text assignment selects a matching
            // item rather than showing free text.
            cboAreaResult.Text = Subject.Area;
        }

        private void cboPointOperators1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The equality check keeps the selection restored by updateComboBoxContent from
            // writing the same value back and raising another change.
            if (Subject.Area != cboAreaResult.Text)
            {
                Subject.Area = cboAreaResult.Text;
            }
        }

		private void LocalizeStrings()
		{
			// (all resource key literals in this file)
			// RkTolMin
			// RkTolMinTT
			// RkTolMax
			// RkTolMaxTT
			// RkTolX
			// RkTolXTT
			// RkTolY
			// RkTolYTT
			// RkTolerances
			// RkTolerancesTT
		    // RkAreaResult
		    // RkAreaResultTT
		    // RkPointOfAreaResult
		    // RkPointOfAreaResultTT
			lblMin.Text = LocalizeString( RK.RkTolMin );
			lblMax.Text = LocalizeString( RK.RkTolMax );
			// The X and Y check-box captions are set separately because each enables its own
			// tolerance row.
			chkXEnable.Text = LocalizeString( RK.RkTolX );
			chkYEnable.Text = LocalizeString( RK.RkTolY );
			grpTolerances.Text = LocalizeString( RK.RkTolerances );
			SetToolTip(lblMin, RK.RkTolMinTT);
			SetToolTip(numXMin, RK.RkTolMinTT);
			SetToolTip(numYMin, RK.RkTolMinTT);
			SetToolTip(lblMax, RK.RkTolMaxTT);
			SetToolTip(numXMax, RK.RkTolMaxTT);
			SetToolTip(numYMax, RK.RkTolMaxTT);
			SetToolTip(chkXEnable, RK.RkTolXTT);
			SetToolTip(chkYEnable, RK.RkTolYTT);
			SetToolTip(grpTolerances, RK.RkTolerancesTT);
		    lblAreaResult.Text = LocalizeString(RK.RkAreaResult);
            lblAreaResultPoint.Text = LocalizeString(RK.RkPointOfAreaResult);
		    SetToolTip(lblAreaResult, RK.RkAreaResultTT);
		    SetToolTip(cboAreaResult, RK.RkAreaResultTT);
		    SetToolTip(lblAreaResultPoint, RK.RkPointOfAreaResultTT);
		}
		private static string LocalizeString( string key )
		{
			// Resolves the key against the resource-key type's resources.
			return CogLocalizer.GetString( typeof( RK ) , key );
		}
		private void SetToolTip(Control ctl, string rkey)
		{
			// mToolTips is used without a declaration here, so the tooltip component is shared
			// with the base control.
			this.mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container only on an explicit dispose, then lets the base
			// clean up its own state.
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
            this.cboAreaResult = new System.Windows.Forms.ComboBox();
            this.lblAreaResult = new System.Windows.Forms.Label();
            this.lblAreaResultPoint = new System.Windows.Forms.Label();
            this.cboAreaResultPoint = new System.Windows.Forms.ComboBox();
            this.numYMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numYMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numXMax = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numXMin = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.chkYEnable = new System.Windows.Forms.CheckBox();
            this.chkXEnable = new System.Windows.Forms.CheckBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.grpTolerances = new System.Windows.Forms.GroupBox();
            this.grpTolerances.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboAreaResult
            // 
            this.cboAreaResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaResult.FormattingEnabled = true;
            this.cboAreaResult.Location = new System.Drawing.Point(12, 21);
            this.cboAreaResult.Name = "cboAreaResult";
            this.cboAreaResult.Size = new System.Drawing.Size(287, 21);
            this.cboAreaResult.TabIndex = 13;
            this.cboAreaResult.SelectedIndexChanged += new System.EventHandler(this.cboPointOperators1_SelectedIndexChanged);
            // 
            // lblAreaResult
            // 
            this.lblAreaResult.AutoSize = true;
            this.lblAreaResult.Location = new System.Drawing.Point(9, 4);
            this.lblAreaResult.Name = "lblAreaResult";
            this.lblAreaResult.Size = new System.Drawing.Size(144, 13);
            this.lblAreaResult.TabIndex = 14;
            this.lblAreaResult.Text = "~AreaResult Operator Name:";
            // 
            // lblAreaResultPoint
            // 
            this.lblAreaResultPoint.AutoSize = true;
            this.lblAreaResultPoint.Location = new System.Drawing.Point(9, 48);
            this.lblAreaResultPoint.Name = "lblAreaResultPoint";
            this.lblAreaResultPoint.Size = new System.Drawing.Size(110, 13);
            this.lblAreaResultPoint.TabIndex = 15;
            this.lblAreaResultPoint.Text = "~Point Of AreaResult:";
            // 
            // cboAreaResultPoint
            // 
            this.cboAreaResultPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAreaResultPoint.FormattingEnabled = true;
            this.cboAreaResultPoint.Location = new System.Drawing.Point(12, 64);
            this.cboAreaResultPoint.Name = "cboAreaResultPoint";
            this.mPropertyProvider.SetPath(this.cboAreaResultPoint, "PointType");
            this.cboAreaResultPoint.Size = new System.Drawing.Size(287, 21);
            this.cboAreaResultPoint.TabIndex = 16;
            // 
            // numYMax
            // 
            this.mElectricProvider.SetElectric(this.numYMax, true);
            this.numYMax.Location = new System.Drawing.Point(150, 47);
            this.numYMax.Name = "numYMax";
            this.mPropertyProvider.SetPath(this.numYMax, "YTolerance.Max");
            this.numYMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numYMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.numYMax.TabIndex = 43;
            // 
            // numYMin
            // 
            this.mElectricProvider.SetElectric(this.numYMin, true);
            this.numYMin.Location = new System.Drawing.Point(72, 47);
            this.numYMin.Name = "numYMin";
            this.mPropertyProvider.SetPath(this.numYMin, "YTolerance.Min");
            this.numYMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numYMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.numYMin.TabIndex = 42;
            // 
            // numXMax
            // 
            this.mElectricProvider.SetElectric(this.numXMax, true);
            this.numXMax.Location = new System.Drawing.Point(150, 27);
            this.numXMax.Name = "numXMax";
            this.mPropertyProvider.SetPath(this.numXMax, "XTolerance.Max");
            this.numXMax.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXMax, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.numXMax.TabIndex = 41;
            // 
            // numXMin
            // 
            this.mElectricProvider.SetElectric(this.numXMin, true);
            this.numXMin.Location = new System.Drawing.Point(72, 27);
            this.numXMin.Name = "numXMin";
            this.mPropertyProvider.SetPath(this.numXMin, "XTolerance.Min");
            this.numXMin.Size = new System.Drawing.Size(62, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numXMin, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.numXMin.TabIndex = 40;
            // 
            // chkYEnable
            // 
            this.chkYEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkYEnable, true);
            this.chkYEnable.Location = new System.Drawing.Point(7, 47);
            this.chkYEnable.Name = "chkYEnable";
            this.mPropertyProvider.SetPath(this.chkYEnable, "YTolerance.Enabled");
            this.chkYEnable.Size = new System.Drawing.Size(40, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkYEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.chkYEnable.TabIndex = 39;
            this.chkYEnable.Text = "~Y";
            this.chkYEnable.UseVisualStyleBackColor = true;
            // 
            // chkXEnable
            // 
            this.chkXEnable.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkXEnable, true);
            this.chkXEnable.Location = new System.Drawing.Point(7, 27);
            this.chkXEnable.Name = "chkXEnable";
            this.mPropertyProvider.SetPath(this.chkXEnable, "XTolerance.Enabled");
            this.chkXEnable.Size = new System.Drawing.Size(40, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkXEnable, Cognex.VisionPro.CogSubjectInUseModeConstants.Safe);
            this.chkXEnable.TabIndex = 38;
            this.chkXEnable.Text = "~X";
            this.chkXEnable.UseVisualStyleBackColor = true;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(150, 11);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(34, 13);
            this.lblMax.TabIndex = 37;
            this.lblMax.Text = "~Max";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(75, 11);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(31, 13);
            this.lblMin.TabIndex = 36;
            this.lblMin.Text = "~Min";
            // 
            // grpTolerances
            // 
            this.grpTolerances.Controls.Add(this.lblMax);
            this.grpTolerances.Controls.Add(this.numYMax);
            this.grpTolerances.Controls.Add(this.numYMin);
            this.grpTolerances.Controls.Add(this.lblMin);
            this.grpTolerances.Controls.Add(this.chkXEnable);
            this.grpTolerances.Controls.Add(this.chkYEnable);
            this.grpTolerances.Controls.Add(this.numXMax);
            this.grpTolerances.Controls.Add(this.numXMin);
            this.grpTolerances.Location = new System.Drawing.Point(12, 97);
            this.grpTolerances.Name = "grpTolerances";
            this.grpTolerances.Size = new System.Drawing.Size(221, 78);
            this.grpTolerances.TabIndex = 44;
            this.grpTolerances.TabStop = false;
            this.grpTolerances.Text = "~Tolerances";
            // 
            // Cog3DRangeImageCrossSectionPointAreaResultEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpTolerances);
            this.Controls.Add(this.cboAreaResultPoint);
            this.Controls.Add(this.lblAreaResultPoint);
            this.Controls.Add(this.lblAreaResult);
            this.Controls.Add(this.cboAreaResult);
            this.Name = "Cog3DRangeImageCrossSectionPointAreaResultEditV2";
            this.Size = new System.Drawing.Size(472, 277);
            this.grpTolerances.ResumeLayout(false);
            this.grpTolerances.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
