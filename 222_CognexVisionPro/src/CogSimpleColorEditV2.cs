/*
 * A WinForms editor for a CogSimpleColor: a name box, a color-space chooser, three plane spinners
 * bound by path to Plane0 to Plane2, and a swatch panel showing the color. Subject callbacks
 * (InitializeFromSubject, SubjectValuesChanged, SubjectInUseChanged) refresh the cached swatch
 * color and color space, then call SetupEnablement, which relabels the planes and applies the
 * read-only settings. When the user commits a new space in the combo box, the current planes are
 * converted between RGB and HSI, clamped to at most 255, and written back. mOldColorSpace records
 * the previous space so the handler can tell whether a conversion is needed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro{
    [ToolboxItem(true)] 
    [ToolboxBitmap(typeof(CogSimpleColorEditV2), "Bitmaps.CogToolRegion.bmp")]
    public class CogSimpleColorEditV2 : CogEditControlBaseV2 {
        #region Private Data

        /// <summary>
        /// mSelectedSpace picks the plane labels, and mOldColorSpace holds the space that was in
        /// effect before the most recent subject change.
        /// </summary>
        CogImageColorSpaceConstants mSelectedSpace = CogImageColorSpaceConstants.RGB;
        bool                   mReadOnly                                             = false;
        bool                   mColorSpaceIsReadOnly                                 = false;
        /// <summary>
        /// mPnlColor is the swatch color taken from the subject; mInitialColor is the panel's
        /// designer color, restored when no subject is set.
        /// </summary>
        System.Drawing.Color   mPnlColor;    
        System.Drawing.Color   mInitialColor; 
        CogImageColorSpaceConstants mOldColorSpace             = CogImageColorSpaceConstants.RGB;

        #endregion end of Private Data

        #region Designer Generated Variables
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblSpace;
        private System.Windows.Forms.ComboBox cbSpace;
        private System.Windows.Forms.Label lblPlane0;
        private System.Windows.Forms.Label lblPlane1;
        private System.Windows.Forms.Label lblPlane2;
        private CogNumericUpDown numPlane0;
        private CogNumericUpDown numPlane1;
        private CogNumericUpDown numPlane2;
        private System.Windows.Forms.Panel pnlColor;
        private TextBox txtSpace;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        public CogSimpleColorEditV2()
            : this(false, false) {
        }
        /// <summary>
        /// Constructor 
        /// </summary>
        public CogSimpleColorEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing) {
            InitializeComponent();
            // Captured right after InitializeComponent, so it holds the panel's default back color
            // before any subject tints it.
            mInitialColor = pnlColor.BackColor;
            mPnlColor = pnlColor.BackColor; 
            LocalizeGUI();
            SubjectInUse = subjectInUse;
        }

        void LocalizeGUI()
        {
            // Items are added RGB first and HSI second; the selection handler relies on index 0
            // meaning RGB and index 1 meaning HSI.
            this.cbSpace.Items.Add(this.GetLocalText( "RkSimpleColorSpaceRGB"));
            this.cbSpace.Items.Add(this.GetLocalText("RkSimpleColorSpaceHSI"));
            this.lblName.Text = this.GetLocalText("RkSimpleColorNameLabel");             
            this.lblSpace.Text = this.GetLocalText("RkSimpleColorSpaceLabel");             
            // Plane labels start blank and are filled in by SetupEnablement once a subject
            // supplies a color space.
            this.lblPlane0.Text = "";           
            this.lblPlane1.Text = "";              
            this.lblPlane2.Text = "";       

            string toolTip = GetLocalText("RkSimpleColorNameTip"); 
            mToolTips.SetToolTip(this.lblName,toolTip);
            mToolTips.SetToolTip(this.txtName,toolTip);

            toolTip = GetLocalText("RkSimpleColorSpaceTip"); 
            mToolTips.SetToolTip(this.lblSpace,toolTip);
            mToolTips.SetToolTip(this.cbSpace,toolTip);
            mToolTips.SetToolTip(this.txtSpace,toolTip);

            toolTip = GetLocalText("RkSimpleColorPlane0Tip"); 
            mToolTips.SetToolTip(this.lblPlane0,toolTip);
            mToolTips.SetToolTip(this.numPlane0,toolTip);

            toolTip = GetLocalText("RkSimpleColorPlane1Tip"); 
            mToolTips.SetToolTip(this.lblPlane1,toolTip);
            mToolTips.SetToolTip(this.numPlane1,toolTip);

            toolTip = GetLocalText("RkSimpleColorPlane2Tip"); 
            mToolTips.SetToolTip(this.lblPlane2,toolTip);
            mToolTips.SetToolTip(this.numPlane2,toolTip);

            toolTip = GetLocalText("RkSimpleColorPanelTip"); 
            mToolTips.SetToolTip(this.pnlColor,toolTip);
        }

        string GetLocalText(string sKeyString)
        {
		    return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),sKeyString);
	    }

        #endregion end of Constructor

        #region Subject 
        /// <summary>
        /// Gets and sets the subject
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public CogSimpleColor Subject {
            get {
                return (CogSimpleColor)GetSubject ();
            }
            set {
                SetSubject(value);
            }
        }
        #endregion
        #region ReadOnly
        /// <summary>
        /// Gets and sets the read only
        /// </summary>
        public bool ColorSpaceIsReadOnly
        {
            get
            {               
                return mColorSpaceIsReadOnly;
            }
            set
            {
                // Unlike ReadOnly, this setter always reapplies enablement, even when the value is
                // unchanged.
                mColorSpaceIsReadOnly = value;
                SetupEnablement();
            }
        }

        /// <summary>
        /// Gets and sets the ReadOnly
        /// </summary>
        public bool ReadOnly {
            get {
                return mReadOnly;
            }
            set {
                if (value == mReadOnly)
                    return;
                mReadOnly = value;
                SetupEnablement();
            }
        }
        #endregion
        #region private InitializeFromSubject
        /// <summary>
        /// Initialize the control from the subject
        /// </summary>
        protected override void InitializeFromSubject() {
            base.InitializeFromSubject();
            if (this.Subject != null) {
                mPnlColor = Subject.SystemColorValue;
                // Both the selected and the previous space start at the subject's space, so the
                // first combo box commit compares against the real current value.
                mSelectedSpace = Subject.ColorSpace;
                mOldColorSpace = Subject.ColorSpace;
            }
            SetupEnablement();
        }
        #endregion
        #region SubjectInUseChanged
        /// <summary>
        /// Subject SubjectInUseChanged
        /// </summary>
        protected override void SubjectInUseChanged() {
            base.SubjectInUseChanged();
            SetupEnablement();
        }
        #endregion    
        #region SubjectValuesChanged
        /// <summary>
        /// Subject Values Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e) {
            base.SubjectValuesChanged(sender,e);
            mPnlColor = Subject.SystemColorValue;
            // The old space is recorded before it is overwritten, keeping a one-step history that
            // cbSpace_SelectedIndexChanged compares against.
            mOldColorSpace = mSelectedSpace;
            mSelectedSpace = Subject.ColorSpace;             
            SetupEnablement();
        }
        #endregion
        #region Private SetupEnablement
        private void SetupEnablement() {
            // With no subject, the labels are blanked and the swatch goes back to its initial
            // color; read-only settings are left as they were.
            if (Subject == null) { 
                this.lblPlane0.Text = "";
                this.lblPlane1.Text = "";   
                this.lblPlane2.Text = "";
                pnlColor.BackColor = mInitialColor;
                return;
            }
            if (mSelectedSpace == CogImageColorSpaceConstants.RGB)
            {               
                 this.lblPlane0.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorRedLabel"); 
                 this.lblPlane1.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorGreenLabel"); 
                 this.lblPlane2.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorBlueLabel"); 
            }
            else if(mSelectedSpace == CogImageColorSpaceConstants.HSI)
            {
                this.lblPlane0.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorHueLabel"); 
                this.lblPlane1.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorSaturationLabel"); 
                this.lblPlane2.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorIntensityLabel"); 
            }

            // The combo box and the text box sit at the same position and are bound to the same
            // property, so exactly one of them is shown, depending on ColorSpaceIsReadOnly.
            this.cbSpace.Visible = !mColorSpaceIsReadOnly;
            this.txtSpace.Visible = mColorSpaceIsReadOnly;

            pnlColor.BackColor = mPnlColor; 
	        mPropertyProvider.SetForceReadOnly(txtName,this.mReadOnly);
	        mPropertyProvider.SetForceDisabled(cbSpace,this.mReadOnly);
            // The color space textbox is read-only rather than disabled, so its value stays legible.
            mPropertyProvider.SetForceReadOnly(txtSpace, true);
            mPropertyProvider.SetForceReadOnly(numPlane0,this.mReadOnly);
            mPropertyProvider.SetForceReadOnly(numPlane1,this.mReadOnly);
            mPropertyProvider.SetForceReadOnly(numPlane2,this.mReadOnly);
        }
        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Wired to SelectionChangeCommitted, so it runs only when the user commits a choice in the
        /// combo box, not when the value is set from code.
        /// </summary>
        private void cbSpace_SelectedIndexChanged(object sender, EventArgs e) {
            // If the subject's space still equals the recorded previous space, no space switch
            // happened and the planes are left as they are.
            if(this.Subject != null && this.mOldColorSpace == this.Subject.ColorSpace){
                return;
            }
            if(this.cbSpace.SelectedIndex  == 0) {
                this.lblPlane0.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorRedLabel"); 
                this.lblPlane1.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorGreenLabel"); 
                this.lblPlane2.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorBlueLabel");             
            }
            else {
                this.lblPlane0.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorHueLabel"); 
                this.lblPlane1.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorSaturationLabel"); 
                this.lblPlane2.Text = CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys),"RkSimpleColorIntensityLabel");             
            }
            if (Subject == null)
                return;

            // The copy is labelled with the space the planes were in before the switch, so the
            // converter reads them correctly: choosing HSI treats them as RGB, and choosing RGB
            // treats them as HSI.
            CogSimpleColor col = new CogSimpleColor(Subject);

            if (this.cbSpace.SelectedIndex == 1){
                col.ColorSpace = CogImageColorSpaceConstants.RGB;
                CogSimpleColor newCol = CogImageConvert.GetHSIColor(col);
                Subject.Plane0 = this.limitPlaneValue(newCol.Plane0);
                Subject.Plane1 = this.limitPlaneValue(newCol.Plane1);
                Subject.Plane2 = this.limitPlaneValue(newCol.Plane2);
            }
            else if (this.cbSpace.SelectedIndex == 0){
                col.ColorSpace = CogImageColorSpaceConstants.HSI;
                CogSimpleColor newCol = CogImageConvert.GetRGBColor(col);
                Subject.Plane0 = this.limitPlaneValue(newCol.Plane0);
                Subject.Plane1 = this.limitPlaneValue(newCol.Plane1);
                Subject.Plane2 = this.limitPlaneValue(newCol.Plane2);
            }
            // Recording the new space makes a repeated commit of the same choice a no-op through
            // the early return above.
            this.mOldColorSpace = Subject.ColorSpace;
        }

        /// <summary>
        /// Clamps only from above: 300 becomes 255 and 255 stays 255, while 254.9 or a negative
        /// value is returned unchanged.
        /// </summary>
        private double limitPlaneValue(double dArg) {
            if (dArg < 255)
                return dArg;
            else
                return 255;
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Releases designer components if any were created, then lets the base control clean
            // up.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblSpace = new System.Windows.Forms.Label();
            this.cbSpace = new System.Windows.Forms.ComboBox();
            this.lblPlane0 = new System.Windows.Forms.Label();
            this.lblPlane1 = new System.Windows.Forms.Label();
            this.lblPlane2 = new System.Windows.Forms.Label();
            this.numPlane0 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numPlane1 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numPlane2 = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.txtSpace = new System.Windows.Forms.TextBox();
            this.SuspendLayout();             
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 19);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";             
            this.txtName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.mElectricProvider.SetElectric(this.txtName, true);
            this.txtName.Location = new System.Drawing.Point(52, 15);
            this.txtName.Name = "txtName"; 
            this.mPropertyProvider.SetPath(this.txtName, "Name");
            this.txtName.Size = new System.Drawing.Size(105, 20);
            this.txtName.TabIndex = 2;            
            this.lblSpace.AutoSize = true;
            this.lblSpace.Location = new System.Drawing.Point(6, 46);
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(41, 13);
            this.lblSpace.TabIndex = 3;
            this.lblSpace.Text = "Space:";
            // 
            // cbSpace
            // 
            this.mElectricProvider.SetElectric(this.cbSpace, true);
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
            this.numPlane0.Location = new System.Drawing.Point(48, 83);
            this.numPlane0.Maximum = 255d;
            this.numPlane0.Minimum = 0d;
            this.numPlane0.Name = "numPlane0";
            this.mPropertyProvider.SetPath(this.numPlane0, "Plane0");
            this.mPropertyProvider.SetSubjectInUseMode(this.numPlane0, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.mElectricProvider.SetElectric(this.numPlane0, true);
            this.numPlane0.Size = new System.Drawing.Size(50, 20);
            this.numPlane0.TabIndex = 8;
            this.numPlane0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numPlane1
            // 
            this.numPlane1.Location = new System.Drawing.Point(48, 104);
            this.numPlane1.Maximum = 255d;
            this.numPlane1.Minimum = 0d;
            this.numPlane1.Name = "numPlane1";
            this.mPropertyProvider.SetPath(this.numPlane1, "Plane1");
            this.mPropertyProvider.SetSubjectInUseMode(this.numPlane1, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.mElectricProvider.SetElectric(this.numPlane1, true);
            this.numPlane1.Size = new System.Drawing.Size(50, 20);
            this.numPlane1.TabIndex = 9;
            this.numPlane1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numPlane2
            // 
            this.numPlane2.Location = new System.Drawing.Point(48, 125);
            this.numPlane2.Maximum = 255d;
            this.numPlane2.Minimum = 0d;
            this.numPlane2.Name = "numPlane2";
            this.mPropertyProvider.SetPath(this.numPlane2, "Plane2");
            this.mPropertyProvider.SetSubjectInUseMode(this.numPlane2, Cognex.VisionPro.CogSubjectInUseModeConstants.Queue);
            this.mElectricProvider.SetElectric(this.numPlane2, true);
            this.numPlane2.Size = new System.Drawing.Size(50, 20);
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
            // CogSimpleColorEditV2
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
            this.Name = "CogSimpleColorEditV2";
            this.Size = new System.Drawing.Size(170, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
        }        
        #endregion


    }
}
