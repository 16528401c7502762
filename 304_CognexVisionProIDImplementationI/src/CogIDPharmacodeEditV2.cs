using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ID;
using Cognex.VisionPro.ID.Implementation.Resources;

namespace Cognex.VisionPro.ID.Implementation.Internal
{
    /// <summary>
    /// Edit control used for <see cref="CogIDPharmacode2V2"/> subjects.
    /// To create a new <see cref="CogIDPharmacodeEditV2"/> drop a Cognex CVPIDControls.
    /// CogIDPharmacodeEditV2 control from the toolbox onto your form.
    /// </summary>
    /// <remarks>
    /// The control will display the configurable attributes of a <see cref="CogIDPharmacode2V2"/>.
    /// </remarks>
    /// <example>
    /// <code source="../../Programming/CodeDomeSamples/CS/IDControlSample.cs" region="IdMain" />
    /// <code source="../../Programming/CodeDomeSamples/VB/IDControlSample.vb" region="IdMain" />
    /// </example>
    /// <seealso cref="CogIDWithLengthRangeEditBase"/>
    /// <seealso cref="CogIDI2Of5EditV2"/>
    public class CogIDPharmacodeEditV2 : CogIDWithLengthRangeEditBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblHorizontalDirection;
		private System.Windows.Forms.Label lblOrientation;
		private System.Windows.Forms.Label lblVerticalDirection;
		private System.Windows.Forms.ComboBox cboOrientation;
		private System.Windows.Forms.ComboBox cboVerticalDirection;
		private System.Windows.Forms.ComboBox cboHorizontalDirection;
        /// <summary>
        /// Constructs a new <see cref="CogIDPharmacodeEditV2"/>.
        /// </summary>
        public CogIDPharmacodeEditV2() : this(false, false)
		{
		}

        /// <summary>
        /// Constructs a new <see cref="CogIDPharmacodeEditV2"/>.
        /// </summary>
        /// <param name="subjectInUse">Initial value of <see cref="CogEditControlBaseV2.SubjectInUse"/>.</param>
        /// <param name="enableDelegateQueuing">Initial value of <see cref="CogEditControlBaseV2.DelegateQueuingEnabled"/>.</param>
        public CogIDPharmacodeEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, 1, 6)
		{
			InitializeComponent();
			LocalizeStrings();
			// Runs before the handler is attached and before any subject exists, so with no
			// subject both direction boxes keep their current state.
			setDirectionEnablement();
			// Attached after the first enablement pass so that pass does not fire through the
			// handler.
			cboOrientation.SelectedIndexChanged += new EventHandler(cboOrientation_SelectedIndexChanged);
			SubjectInUse = subjectInUse;	
		}
		// This sets the direction boxes to be enabled or disabled 
		// depending on the current orientation
		private void setDirectionEnablement()		
		{
			// Cast uses as, so a subject of another type is treated like no subject and nothing
			// changes.
			CogIDPharmacode pharm = (GetSubject() as CogIDPharmacode);
			// Test if the pharmacode is not null
			if (pharm!=null)
			{
				// If orientation is any then set the directions to be enabled
				if (pharm.Orientation == CogIDOrientationConstants.Any)
				{
					// Any orientation allows both directions to be edited.
					mPropertyProvider.SetForceDisabled(cboHorizontalDirection,false);
					mPropertyProvider.SetForceDisabled(cboVerticalDirection,false);
				}
				// If orientation is horizontal then set the horizontal direction to be enabled
				// and the vertical direction to be disabled
				if(pharm.Orientation == CogIDOrientationConstants.Horizontal)
				{
					// Horizontal reading only uses the horizontal direction, so the vertical one
					// is locked.
					mPropertyProvider.SetForceDisabled(cboHorizontalDirection,false);
					mPropertyProvider.SetForceDisabled(cboVerticalDirection,true);
				}
				// If orientation is vertical then set the vertical direction to be enabled
				// adn the horizontal direction to be disabled
				if(pharm.Orientation == CogIDOrientationConstants.Vertical)
				{
					// Vertical reading only uses the vertical direction, so the horizontal one is
					// locked.
					mPropertyProvider.SetForceDisabled(cboHorizontalDirection,true);
					mPropertyProvider.SetForceDisabled(cboVerticalDirection,false);
				}
			}
		}
		// if the orientation combo box is changed then set the direction boxes
        // to be enabled/disabled accordingly
		private void cboOrientation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reads the subject, not the combo, so this relies on the combo having already pushed
			// the new orientation to the subject.
			setDirectionEnablement();
		}
		// make sure to call setDirectionEnablement in InitializeFromSubject
		// because the direction boxes will not be enabled if Orientation is Any.
		protected override void InitializeFromSubject()
		{
			// The base runs first so the subject and its Enabled state are settled before the
			// direction boxes are forced.
			base.InitializeFromSubject ();
			setDirectionEnablement();
		}
		// make sure to call setDirectionEnablement in SubjectValuesChanged
		// because the direction boxes will not be enabled if the Orientation
		// is Any.
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			// Base handling comes first so forced-disabled flags are applied after the provider
			// refreshes the controls.
			base.SubjectValuesChanged (sender, e);
			setDirectionEnablement();
		}
		private void LocalizeStrings()
		{
			lblOrientation.Text = LocalizeString("RkOrientation");
			lblHorizontalDirection.Text = CogIDEditBase.LocalizeString("RkHorizontalDirection");
			lblVerticalDirection.Text = CogIDEditBase.LocalizeString("RkVerticalDirection");
			
			// Each Tag table maps an enum value to its display text for the bound combo box.
			Hashtable orientationTable = new Hashtable();
			orientationTable[CogIDOrientationConstants.Horizontal] = LocalizeString("RkHorizontal");
			orientationTable[CogIDOrientationConstants.Vertical] = LocalizeString("RkVertical");
			orientationTable[CogIDOrientationConstants.Any] = LocalizeString("RkAny");
			cboOrientation.Tag = orientationTable;

			Hashtable horizontalDirectionTable = new Hashtable();
			horizontalDirectionTable[CogIDHorizontalDirectionConstants.LeftToRight] = LocalizeString("RkLeftToRight");
			horizontalDirectionTable[CogIDHorizontalDirectionConstants.RightToLeft] = LocalizeString("RkRightToLeft");
			cboHorizontalDirection.Tag = horizontalDirectionTable;

			Hashtable verticalDirectionTable = new Hashtable();
			verticalDirectionTable[CogIDVerticalDirectionConstants.TopToBottom] = LocalizeString("RkTopToBottom");
			verticalDirectionTable[CogIDVerticalDirectionConstants.BottomToTop] = LocalizeString("RkBottomToTop");
			cboVerticalDirection.Tag = verticalDirectionTable;		

			// Set the tool tips
			mToolTips.SetToolTip(lblOrientation, LocalizeString("RkOrientationTip"));
			mToolTips.SetToolTip(cboOrientation, LocalizeString("RkOrientationTip"));
			mToolTips.SetToolTip(lblHorizontalDirection, LocalizeString("RkHorizontalDirectionTip"));
			mToolTips.SetToolTip(cboHorizontalDirection, LocalizeString("RkHorizontalDirectionTip"));
			mToolTips.SetToolTip(lblVerticalDirection, LocalizeString("RkVerticalDirectionTip"));
			mToolTips.SetToolTip(cboVerticalDirection, LocalizeString("RkVerticalDirectionTip"));
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
            this.cboOrientation = new System.Windows.Forms.ComboBox();
            this.cboHorizontalDirection = new System.Windows.Forms.ComboBox();
            this.cboVerticalDirection = new System.Windows.Forms.ComboBox();
            this.lblOrientation = new System.Windows.Forms.Label();
            this.lblHorizontalDirection = new System.Windows.Forms.Label();
            this.lblVerticalDirection = new System.Windows.Forms.Label();
            this.pnlBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBasePanel
            // 
            this.pnlBasePanel.Controls.Add(this.lblHorizontalDirection);
            this.pnlBasePanel.Controls.Add(this.lblOrientation);
            this.pnlBasePanel.Controls.Add(this.lblVerticalDirection);
            this.pnlBasePanel.Controls.Add(this.cboOrientation);
            this.pnlBasePanel.Controls.Add(this.cboVerticalDirection);
            this.pnlBasePanel.Controls.Add(this.cboHorizontalDirection);
            this.pnlBasePanel.Controls.SetChildIndex(this.cboHorizontalDirection, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.cboVerticalDirection, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.cboOrientation, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.lblVerticalDirection, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.lblOrientation, 0);
            this.pnlBasePanel.Controls.SetChildIndex(this.lblHorizontalDirection, 0);
            // 
            // cboOrientation
            // 
            this.mElectricProvider.SetElectric(this.cboOrientation, true);
            this.cboOrientation.FormattingEnabled = true;
            this.cboOrientation.Location = new System.Drawing.Point(130, 55);
            this.cboOrientation.Name = "cboOrientation";
            this.mPropertyProvider.SetPath(this.cboOrientation, "Orientation");
            this.cboOrientation.Size = new System.Drawing.Size(100, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboOrientation, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.cboOrientation.TabIndex = 14;
            // 
            // cboHorizontalDirection
            // 
            this.mElectricProvider.SetElectric(this.cboHorizontalDirection, true);
            this.cboHorizontalDirection.FormattingEnabled = true;
            this.cboHorizontalDirection.Location = new System.Drawing.Point(130, 80);
            this.cboHorizontalDirection.Name = "cboHorizontalDirection";
            this.mPropertyProvider.SetPath(this.cboHorizontalDirection, "HorizontalDirection");
            this.cboHorizontalDirection.Size = new System.Drawing.Size(100, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboHorizontalDirection, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.cboHorizontalDirection.TabIndex = 15;
            // 
            // cboVerticalDirection
            // 
            this.mElectricProvider.SetElectric(this.cboVerticalDirection, true);
            this.cboVerticalDirection.FormattingEnabled = true;
            this.cboVerticalDirection.Location = new System.Drawing.Point(130, 105);
            this.cboVerticalDirection.Name = "cboVerticalDirection";
            this.mPropertyProvider.SetPath(this.cboVerticalDirection, "VerticalDirection");
            this.cboVerticalDirection.Size = new System.Drawing.Size(100, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboVerticalDirection, Cognex.VisionPro.CogSubjectInUseModeConstants.DoNotPutControlInUse);
            this.cboVerticalDirection.TabIndex = 16;
            // 
            // lblOrientation
            // 
            this.lblOrientation.AutoSize = true;
            this.lblOrientation.Location = new System.Drawing.Point(12, 57);
            this.lblOrientation.Name = "lblOrientation";
            this.lblOrientation.Size = new System.Drawing.Size(68, 13);
            this.lblOrientation.TabIndex = 17;
            this.lblOrientation.Text = "~Orientation:";
            // 
            // lblHorizontalDirection
            // 
            this.lblHorizontalDirection.AutoSize = true;
            this.lblHorizontalDirection.Location = new System.Drawing.Point(12, 83);
            this.lblHorizontalDirection.Name = "lblHorizontalDirection";
            this.lblHorizontalDirection.Size = new System.Drawing.Size(109, 13);
            this.lblHorizontalDirection.TabIndex = 18;
            this.lblHorizontalDirection.Text = "~Horizontal Direction:";
            // 
            // lblVerticalDirection
            // 
            this.lblVerticalDirection.AutoSize = true;
            this.lblVerticalDirection.Location = new System.Drawing.Point(12, 109);
            this.lblVerticalDirection.Name = "lblVerticalDirection";
            this.lblVerticalDirection.Size = new System.Drawing.Size(94, 13);
            this.lblVerticalDirection.TabIndex = 19;
            this.lblVerticalDirection.Text = "~Vertical Direction";
            // 
            // CogIDPharmacodeEditV2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "CogIDPharmacodeEditV2";
            this.pnlBasePanel.ResumeLayout(false);
            this.pnlBasePanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
