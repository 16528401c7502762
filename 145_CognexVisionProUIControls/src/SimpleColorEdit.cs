/*
 * Edits a color subject with three plane values in either RGB or HSI, shows the current color in a
 * swatch panel, and lets the user switch color spaces. The designer setup binds the name box,
 * space selector and plane spinners to subject properties through the base class's property
 * provider. This class keeps the swatch color and the current and previous color space in fields.
 * Subject initialization and change callbacks refresh those fields and then call SetupEnablement,
 * which redraws labels, swatch, visibility and read-only state. Committing a new space in the
 * combo box converts the subject's planes in place between RGB and HSI.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cognex.Rbbt;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Display;
using Cognex.VisionProUI.Controls.Implementation;


namespace Cognex.VisionProUI.Controls
{
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Cognex.VisionProUI.Controls.SimpleColorEdit),"Bitmaps.ToolRegion.bmp")]
    public class SimpleColorEdit : Cognex.VisionProUI.Controls.EditControlBase
    {
		#region Private Data...

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblSpace;
		private System.Windows.Forms.ComboBox cbSpace;
		private System.Windows.Forms.Label lblPlane0;
		private System.Windows.Forms.Label lblPlane1;
		private System.Windows.Forms.Label lblPlane2;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numPlane0;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numPlane1;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numPlane2;
		private System.Windows.Forms.Panel pnlColor;
		private System.Windows.Forms.TextBox txtSpace;
		
		/// <summary>
		/// When true, SetupEnablement forces the name box and plane spinners read-only and the
		/// space combo box disabled.
		/// </summary>
		private bool mReadOnly;
		/// <summary>
		/// When true, the space is shown in the read-only text box instead of the combo box; both
		/// sit at the same location.
		/// </summary>
		private bool mColorSpaceIsReadOnly;
		/// <summary>
		/// Space that decides which plane labels SetupEnablement shows; refreshed from the subject
		/// on initialization and on change.
		/// </summary>
		private MivaNix.ImageColorSpaceConstants mSelectedSpace = MivaNix.ImageColorSpaceConstants.Rgb; // default
		/// <summary>
		/// Space recorded at the last initialization, change or conversion; the combo handler
		/// compares the subject's space with it to decide whether to convert.
		/// </summary>
		private MivaNix.ImageColorSpaceConstants mOldColorSpace = MivaNix.ImageColorSpaceConstants.Rgb;
		private MivaNix.Color32 mPnlColor;	// color held in the panel

		/// <summary>
		/// Taken in the constructor from the panel's back color, which InitializeComponent leaves
		/// at its default.
		/// </summary>
		private MivaNix.Color32 mInitialColor;    // used to reset the panel color when there is no subject

		#endregion Private Data...


        #region Public Construction...

		public SimpleColorEdit() : this (false, false) {}
		/// <summary>
		/// Passes false for subject-in-use to the base and applies the requested value last, after
		/// the controls are created and localized, because the SubjectInUseChanged override below
		/// works on those controls.
		/// </summary>
		public SimpleColorEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing, false)
        {
			InitializeComponent();
			mInitialColor = pnlColor.BackColor.ToColor32();
			mPnlColor = pnlColor.BackColor.ToColor32();
			LocalizeGUI();

			SubjectInUse = subjectInUse;
		}

		private void LocalizeGUI()
		{
            // Item order matters: index 0 is RGB and index 1 is HSI, which is what
            // cbSpace_SelectedIndexChanged tests.
            cbSpace.Items.Add(GetLocalText("RkSimpleColorSpaceRGB"));
            cbSpace.Items.Add(GetLocalText("RkSimpleColorSpaceHSI"));
            lblName.Text = GetLocalText("RkSimpleColorNameLabel");
            lblSpace.Text = GetLocalText("RkSimpleColorSpaceLabel");
            // Plane labels stay blank until a subject is present; SetupEnablement fills them
            // according to the color space.
            lblPlane0.Text = "";
            lblPlane1.Text = "";
            lblPlane2.Text = "";

			string sToolTip = GetLocalText("RkSimpleColorNameTip");
			mToolTips.SetToolTip(lblName, sToolTip);
			mToolTips.SetToolTip(txtName, sToolTip);

			sToolTip = GetLocalText("RkSimpleColorSpaceTip");
			mToolTips.SetToolTip(lblSpace, sToolTip);
			mToolTips.SetToolTip(cbSpace, sToolTip);
            mToolTips.SetToolTip(txtSpace, sToolTip);

			sToolTip = GetLocalText("RkSimpleColorPlane0Tip");
			mToolTips.SetToolTip(lblPlane0, sToolTip);
			mToolTips.SetToolTip(numPlane0, sToolTip);

			sToolTip = GetLocalText("RkSimpleColorPlane1Tip");
			mToolTips.SetToolTip(lblPlane1, sToolTip);
			mToolTips.SetToolTip(numPlane1, sToolTip);

			sToolTip = GetLocalText("RkSimpleColorPlane2Tip");
			mToolTips.SetToolTip(lblPlane2, sToolTip);
			mToolTips.SetToolTip(numPlane2, sToolTip);
            
            sToolTip = GetLocalText("RkSimpleColorPanelTip");
			mToolTips.SetToolTip(pnlColor, sToolTip);
		}

		/// <summary>
		/// Looks up a string in the control library's resources; ResourceManager.GetString yields
		/// null for a key it does not find.
		/// </summary>
		private String GetLocalText(string sKeyString)
		{
			return Cognex.VisionProUI.Controls.Properties.Resources.ResourceManager.GetString(sKeyString);
		}

        #endregion Public Construction...
		
		#region Public Properties...
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public MivaNix.SimpleColor Subject
		{
			get 
			{				
				return (MivaNix.SimpleColor)GetSubject();
			}
			set 
			{
				SetSubject(value);
			}
		}

		public bool ColorSpaceIsReadOnly
		{
			get { return mColorSpaceIsReadOnly; }
			set 
			{ 
				// Unlike ReadOnly, this refreshes the display on every assignment, even when the
				// value is unchanged.
				mColorSpaceIsReadOnly = value;
				SetupEnablement();
			}
		}

		public bool ReadOnly
		{
			get 
			{ 
				return mReadOnly;
			}
			set 
			{
				// Skips the refresh when the value does not change.
				if (value == mReadOnly) return;
				mReadOnly = value;
				SetupEnablement();
			}
		}
		
		#endregion Public Properties...
		
		#region Protected...

		/// <summary>
		/// Copies the subject's color and space into the fields and sets the previous space equal
		/// to the current one, so no conversion is pending; with no subject the fields keep their
		/// last values and SetupEnablement shows the empty state.
		/// </summary>
		protected override void InitializeFromSubject()
        {
			base.InitializeFromSubject();
            
			if (Subject != null)
			{
				mPnlColor = Subject.ColorValue;
				mSelectedSpace = Subject.ColorSpace;
				mOldColorSpace = Subject.ColorSpace;
			}
			SetupEnablement();
        }

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
            SetupEnablement();
		}

		protected override void SubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			mPnlColor = Subject.ColorValue;
			// The space held before this change becomes the previous space, so if the subject
			// moved from Rgb to Hsi the combo handler sees them differ and converts the planes.
			mOldColorSpace = mSelectedSpace;
			mSelectedSpace = Subject.ColorSpace;
			SetupEnablement();
		}

		#endregion Protected...
		
		#region Private Helpers...

		private void SetupEnablement()
		{
            // With no subject, it blanks the plane labels, restores the initial swatch color and
            // returns before touching visibility or read-only state.
            if (Subject == null)
			{
                lblPlane0.Text = "";
                lblPlane1.Text = "";
                lblPlane2.Text = "";
                pnlColor.BackColor = mInitialColor.ToColor();
                return;
			}

            // Plane labels follow mSelectedSpace; a space other than Rgb or Hsi leaves the labels
            // as they were.
            if (mSelectedSpace == MivaNix.ImageColorSpaceConstants.Rgb)
            {
                lblPlane0.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorRedLabel;
                lblPlane1.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorGreenLabel;
                lblPlane2.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorBlueLabel;
                
            }
            else if (mSelectedSpace == MivaNix.ImageColorSpaceConstants.Hsi)
            {
                lblPlane0.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorHueLabel;
                lblPlane1.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorSaturationLabel;
                lblPlane2.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorIntensityLabel;                
            }

			// The combo box and text box overlap, so exactly one of them is visible.
			cbSpace.Visible = !mColorSpaceIsReadOnly;
			txtSpace.Visible = mColorSpaceIsReadOnly;
            pnlColor.BackColor = mPnlColor.ToColor();

			mPropertyProvider.SetForceReadOnly(txtName, mReadOnly);
			mPropertyProvider.SetForceDisabled(cbSpace, mReadOnly);
            // The space text box is always read-only; it only displays the space.
            mPropertyProvider.SetForceReadOnly(txtSpace, true);
			mPropertyProvider.SetForceReadOnly(numPlane0, mReadOnly);
			mPropertyProvider.SetForceReadOnly(numPlane1, mReadOnly);
			mPropertyProvider.SetForceReadOnly(numPlane2, mReadOnly);
		}

		/// <summary>
		/// Runs on SelectionChangeCommitted, which WinForms raises for selection changes made by
		/// the user, not for programmatic ones.
		/// </summary>
		private void cbSpace_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Skips conversion when the subject's space still equals the space recorded at the
            // last update, so re-committing the current choice leaves the planes unchanged; with
            // no subject the labels are still updated below.
            if (Subject != null && mOldColorSpace == Subject.ColorSpace)
                return; // do not convert

            if (cbSpace.SelectedIndex == 0)
            {
                lblPlane0.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorRedLabel;
                lblPlane1.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorGreenLabel;
                lblPlane2.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorBlueLabel;
            }
            else
            {
                lblPlane0.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorHueLabel;
                lblPlane1.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorSaturationLabel;
                lblPlane2.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorIntensityLabel;
            }

            if (Subject == null)
                return;

		    // Works on a deep copy so that relabeling its space does not touch the subject before
		    // the new plane values are written.
		    var color = (SimpleColor)Serializer.DeepCopyObject(Subject);
            // Index 1 means HSI was chosen: the copy is labelled Rgb so its current planes are
            // read as RGB and converted to HSI; index 0 does the reverse. Each result is capped at
            // 255 before it is written back.
            if (cbSpace.SelectedIndex == 1)
		    {
                color.ColorSpace = ImageColorSpaceConstants.Rgb;
                var convertedColor = MivaNix.ImageProcessing.ImageUtils.GetHSIColor(color);
                Subject.Plane0 = limitPlaneValue(convertedColor.Plane0);
                Subject.Plane1 = limitPlaneValue(convertedColor.Plane1);
                Subject.Plane2 = limitPlaneValue(convertedColor.Plane2);
            }
            else if (cbSpace.SelectedIndex == 0)
            {
                color.ColorSpace = ImageColorSpaceConstants.Hsi;
                var convertedColor = MivaNix.ImageProcessing.ImageUtils.GetRGBColor(color);
                Subject.Plane0 = limitPlaneValue(convertedColor.Plane0);
                Subject.Plane1 = limitPlaneValue(convertedColor.Plane1);
                Subject.Plane2 = limitPlaneValue(convertedColor.Plane2);
            }

			// Records the subject's space so a later commit of the same choice does not convert
			// again.
			mOldColorSpace = Subject.ColorSpace;		
		}

	    /// <summary>
	    /// Applies only an upper bound: 300.2 becomes 255 and 12.5 stays 12.5. NaN also becomes
	    /// 255, since the comparison is false for it.
	    /// </summary>
	    private double limitPlaneValue(double dArg)
	    {
            if (!(dArg < 255.0)) return 255.0; 
	        return dArg;
	    }
	    #endregion Private Helpers...
		
		#region Component Designer generated code...
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the disposing path releases the components container; the base call runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblSpace = new System.Windows.Forms.Label();
			this.cbSpace = new System.Windows.Forms.ComboBox();
			this.lblPlane0 = new System.Windows.Forms.Label();
			this.lblPlane1 = new System.Windows.Forms.Label();
			this.lblPlane2 = new System.Windows.Forms.Label();
            this.numPlane0 = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numPlane1 = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numPlane2 = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
			this.pnlColor = new System.Windows.Forms.Panel();
			this.txtSpace = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(6, 19);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			// 
			// txtName
			// 
			this.txtName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.MElectricProvider.SetElectric(this.txtName, true);
			this.txtName.Location = new System.Drawing.Point(52, 15);
			this.txtName.Name = "txtName";
			this.mPropertyProvider.SetPath(this.txtName, "Name");
			this.txtName.Size = new System.Drawing.Size(105, 20);
			this.txtName.TabIndex = 2;
			// 
			// lblSpace
			// 
			this.lblSpace.AutoSize = true;
			this.lblSpace.Location = new System.Drawing.Point(6, 46);
			this.lblSpace.Name = "lblSpace";
			this.lblSpace.Size = new System.Drawing.Size(41, 13);
			this.lblSpace.TabIndex = 3;
			this.lblSpace.Text = "Space:";
			// 
			// cbSpace
			// 
			this.MElectricProvider.SetElectric(this.cbSpace, true);
			this.cbSpace.FormattingEnabled = true;
			this.cbSpace.Location = new System.Drawing.Point(62, 43);
			this.cbSpace.MaxDropDownItems = 2;
			this.cbSpace.Name = "cbSpace";
			this.mPropertyProvider.SetPath(this.cbSpace, "ColorSpace");
			this.cbSpace.Size = new System.Drawing.Size(50, 21);
			this.cbSpace.TabIndex = 4;
            this.cbSpace.SelectionChangeCommitted += new System.EventHandler(this.cbSpace_SelectedIndexChanged);
			// 
			// lblPlane0
			// 
			this.lblPlane0.AutoSize = true;
			this.lblPlane0.Location = new System.Drawing.Point(6, 85);
			this.lblPlane0.Name = "lblPlane0";
			this.lblPlane0.Size = new System.Drawing.Size(23, 13);
			this.lblPlane0.TabIndex = 5;
			this.lblPlane0.Text = "P0:";
			// 
			// lblPlane1
			// 
			this.lblPlane1.AutoSize = true;
			this.lblPlane1.Location = new System.Drawing.Point(6, 106);
			this.lblPlane1.Name = "lblPlane1";
			this.lblPlane1.Size = new System.Drawing.Size(23, 13);
			this.lblPlane1.TabIndex = 6;
			this.lblPlane1.Text = "P1:";
			// 
			// lblPlane2
			// 
			this.lblPlane2.AutoSize = true;
			this.lblPlane2.Location = new System.Drawing.Point(6, 127);
			this.lblPlane2.Name = "lblPlane2";
			this.lblPlane2.Size = new System.Drawing.Size(23, 13);
			this.lblPlane2.TabIndex = 7;
			this.lblPlane2.Text = "P2:";
			// 
			// numPlane0
			// 
			this.MElectricProvider.SetElectric(this.numPlane0, true);
			this.numPlane0.Location = new System.Drawing.Point(48, 98);
            this.numPlane0.Maximum = 255;
            this.numPlane0.Minimum = 0;
			this.numPlane0.Name = "numPlane0";
			this.mPropertyProvider.SetPath(this.numPlane0, "Plane0");
            this.numPlane0.Size = new System.Drawing.Size(50, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numPlane0, SubjectInUseModeConstants.Queue);
			this.numPlane0.TabIndex = 8;
			this.numPlane0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numPlane1
			// 
			this.MElectricProvider.SetElectric(this.numPlane1, true);
			this.numPlane1.Location = new System.Drawing.Point(48, 119);
            this.numPlane1.Maximum = 255;
            this.numPlane1.Minimum = 0;
			this.numPlane1.Name = "numPlane1";
			this.mPropertyProvider.SetPath(this.numPlane1, "Plane1");
            this.numPlane1.Size = new System.Drawing.Size(50, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numPlane1, SubjectInUseModeConstants.Queue);
			this.numPlane1.TabIndex = 9;
			this.numPlane1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// numPlane2
			// 
			this.MElectricProvider.SetElectric(this.numPlane2, true);
			this.numPlane2.Location = new System.Drawing.Point(48, 140);
            this.numPlane2.Maximum = 255;
            this.numPlane2.Minimum = 0;
			this.numPlane2.Name = "numPlane2";
			this.mPropertyProvider.SetPath(this.numPlane2, "Plane2");
            this.numPlane2.Size = new System.Drawing.Size(50, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numPlane2, SubjectInUseModeConstants.Queue);
			this.numPlane2.TabIndex = 10;
			this.numPlane2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// pnlColor
			// 
			this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlColor.Location = new System.Drawing.Point(107, 83);
			this.pnlColor.Name = "pnlColor";
			this.pnlColor.Size = new System.Drawing.Size(50, 60);
			this.pnlColor.TabIndex = 11;
			// 
			// txtSpace
			// 
			this.txtSpace.Location = new System.Drawing.Point(62, 43);
			this.txtSpace.Name = "txtSpace";
			this.mPropertyProvider.SetPath(this.txtSpace, "ColorSpace");
			this.txtSpace.Size = new System.Drawing.Size(50, 20);
			this.txtSpace.TabIndex = 12;
			// 
			// SimpleColorEdit
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.txtSpace);
			this.Controls.Add(this.pnlColor);
			this.Controls.Add(this.numPlane2);
			this.Controls.Add(this.numPlane1);
			this.Controls.Add(this.numPlane0);
			this.Controls.Add(this.lblPlane2);
			this.Controls.Add(this.lblPlane1);
			this.Controls.Add(this.lblPlane0);
			this.Controls.Add(this.cbSpace);
			this.Controls.Add(this.lblSpace);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblName);
			this.Name = "SimpleColorEdit";
			this.Size = new System.Drawing.Size(170, 160);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion Component Designer generated code...
	}
}
