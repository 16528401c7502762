/*
 * Shows the measurements and grades of a 2D symbol AIM verification result in read-only text
 * boxes. The constructor builds the controls, then replaces their placeholder captions and sets
 * tooltips from localized resource strings. The Subject property stores the result in the base
 * edit control. InitializeFromSubject reads it back, caches it and writes each property's text
 * into its matching box, or blanks every box when there is no result. Nothing in this class writes
 * values back to the result.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.TwoDSymbol;

namespace Cognex.VisionPro.TwoDSymbol
{
    /// <summary>
    /// Inherits the subject handling and the mToolTips component used in LocalizeGUI from
    /// CogEditControlBaseV2.
    /// </summary>
    public class Cog2DSymbolVerifyAimResultControl : CogEditControlBaseV2
	{
        /**************************************************************************************************
        *                Member Variables
        **************************************************************************************************/
        #region Private Var

        private Cog2DSymbolVerifyAIMResult mAIMResult = null;

        #endregion Private Var

        #region Designer Generated Code
        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Eleven text boxes show values and grades, and the labels and group boxes caption them.
        /// In each group the raw value sits at x=165 and its grade at x=405; the two overall grades
        /// sit at the top of the control.
        /// </summary>
        internal TextBox txtRefDecodeGradeRslt;
        internal TextBox txtSymGradeRslt;
        internal GroupBox grpPrintRslt;
        internal TextBox txtPrintGradeRslt;
        internal Label lblPrintGradeRslt;
        internal GroupBox grpAxialRslt;
        internal TextBox txtAxialNonUniformGradeRslt;
        internal Label lblAxialNonUniformGradeRslt;
        internal GroupBox grpSymbolRslt;
        internal TextBox txtContGradeRslt;
        internal Label lblContGradeRslt;
        internal GroupBox grpUnusedRslt;
        internal TextBox txtErrCorrectionGradeRslt;
        internal Label lblErrCorrectionGradeRslt;
        internal Label lblRefDecodeGradeRslt;
        internal Label lblSymGradeRslt;
        private Label lblPrintHorizontalRslt;
        private Label lblPrintVerticalRslt;
        private TextBox txtPrintHorizontalRslt;
        private TextBox txtPrintVerticalRslt;
        private TextBox txtAxialNonUniformRslt;
        private Label lblContrastRslt;
        private TextBox txtContrastRslt;
        private Label lblErrCorrectionRslt;
        private TextBox txtErrCorrectionRslt;
        private Label lblAxialNonUniformRslt;
        #endregion

        /// <summary>
        /// Defaults to a subject that is not in use and no delegate queuing.
        /// </summary>
        public Cog2DSymbolVerifyAimResultControl()
            : this(false, false)
		{
		}
        /// <summary>
        /// subjectInUse is not passed to the base constructor; it is applied through SubjectInUse
        /// only after the controls exist. InitializeComponent must run before LocalizeGUI, because
        /// LocalizeGUI dereferences the labels and would throw while they are still null.
        /// </summary>
        public Cog2DSymbolVerifyAimResultControl(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
             
            //Perform Localization
            LocalizeGUI();
			
			// this control supports running its subject in another appdomain (making a snapshot of subject state)
			base.SubjectInUse = subjectInUse;
		}

       /// <summary>
       /// Looks key up in the resource table identified by Cog2DSymbolResourceKeys; the keys are
       /// opaque identifiers shared with that table.
       /// </summary>
       private string GString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.TwoDSymbol.Implementation.Resources.Cog2DSymbolResourceKeys), key);
        }
        /// <summary>
        /// Here is where strings are localized:
        /// </summary>
        private void LocalizeGUI()
        {
            // Overwrites the "~"-prefixed placeholder captions that InitializeComponent assigns,
            // so every visible caption comes from resources.
            lblSymGradeRslt.Text = GString("Rk1013");
            lblRefDecodeGradeRslt.Text = GString("Rk1014");
            grpAxialRslt.Text = GString("Rk1004");
            grpPrintRslt.Text = GString("Rk1000");
            grpSymbolRslt.Text = GString("Rk1007");
            grpUnusedRslt.Text = GString("Rk1010");

            lblAxialNonUniformRslt.Text = GString("Rk1005");
            lblAxialNonUniformGradeRslt.Text = GString("Rk1006");

            lblPrintHorizontalRslt.Text = GString("Rk1001");
            lblPrintVerticalRslt.Text = GString("Rk1002");
            lblPrintGradeRslt.Text = GString("Rk1003");

            lblContrastRslt.Text = GString("Rk1008");
            lblContGradeRslt.Text = GString("Rk1009");

            lblErrCorrectionRslt.Text = GString("Rk1011");
            lblErrCorrectionGradeRslt.Text = GString("Rk1012");

            // Tootip SoftControls
            mToolTips.SetToolTip(this.lblSymGradeRslt, GString("Rk1081"));
            // Each label and its text box share one tooltip key, so hovering over either shows the
            // same help text.
            mToolTips.SetToolTip(this.txtSymGradeRslt, GString("Rk1081"));
            mToolTips.SetToolTip(this.lblRefDecodeGradeRslt, GString("Rk1082"));
            mToolTips.SetToolTip(this.txtRefDecodeGradeRslt, GString("Rk1082"));
            mToolTips.SetToolTip(this.grpAxialRslt, GString("Rk1069"));
            mToolTips.SetToolTip(this.grpPrintRslt, GString("Rk1068"));
            mToolTips.SetToolTip(this.grpSymbolRslt, GString("Rk1070"));
            mToolTips.SetToolTip(this.grpUnusedRslt, GString("Rk1071"));

            //RSLT SoftControls
            mToolTips.SetToolTip(this.lblAxialNonUniformRslt, GString("Rk1075"));
            mToolTips.SetToolTip(this.txtAxialNonUniformRslt, GString("Rk1075"));
            mToolTips.SetToolTip(this.lblAxialNonUniformGradeRslt, GString("Rk1076"));
            mToolTips.SetToolTip(this.txtAxialNonUniformGradeRslt, GString("Rk1076"));

            mToolTips.SetToolTip(this.lblPrintHorizontalRslt, GString("Rk1072"));
            mToolTips.SetToolTip(this.txtPrintHorizontalRslt, GString("Rk1072"));
            mToolTips.SetToolTip(this.lblPrintVerticalRslt, GString("Rk1073"));
            mToolTips.SetToolTip(this.txtPrintVerticalRslt, GString("Rk1073"));
            mToolTips.SetToolTip(this.lblPrintGradeRslt, GString("Rk1074"));
            mToolTips.SetToolTip(this.txtPrintGradeRslt, GString("Rk1074"));

            mToolTips.SetToolTip(this.lblContrastRslt, GString("Rk1077"));
            mToolTips.SetToolTip(this.txtContrastRslt, GString("Rk1077"));
            mToolTips.SetToolTip(this.lblContGradeRslt, GString("Rk1078"));
            mToolTips.SetToolTip(this.txtContGradeRslt, GString("Rk1078"));

            mToolTips.SetToolTip(this.lblErrCorrectionRslt, GString("Rk1079"));
            mToolTips.SetToolTip(this.txtErrCorrectionRslt, GString("Rk1079"));
            mToolTips.SetToolTip(this.lblErrCorrectionGradeRslt, GString("Rk1080"));
            mToolTips.SetToolTip(this.txtErrCorrectionGradeRslt, GString("Rk1080"));
        }

        #region CogEditControlBaseV2 overrides
        /**************************************************************************************************
        *                Accessor Properties
        **************************************************************************************************/
		/// <summary>
		/// Gets and sets the subject of this edit control
		/// </summary>
		public Cog2DSymbolVerifyAIMResult Subject
		{
			get
			{
				// The cast yields null when no subject is set; a stored subject of any other type
				// would raise InvalidCastException here.
				return (Cog2DSymbolVerifyAIMResult)base.GetSubject();
			}
			set
			{
				// The value is handed to the base class, which keeps it; this class holds no copy
				// until InitializeFromSubject runs.
				base.SetSubject(value);
			}
		}
        #endregion CogEditControlBaseV2 overrides

        #region Subject State Change Handling
        /// <summary>
        /// Called to initialize the user panel from the subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The base initialization runs first, and only then is the subject cached in
            // mAIMResult.
            base.InitializeFromSubject();

            // the subject's type is guaranteed to be the type declared as the subject type
            mAIMResult = Subject;

            // With no result, all eleven boxes are cleared so values from a previously shown
            // result do not remain on screen.
            if(mAIMResult == null)
            {
                txtSymGradeRslt.Text          = "";
                txtRefDecodeGradeRslt.Text    = "";
                txtAxialNonUniformRslt.Text   = "";
                txtAxialNonUniformGradeRslt.Text = "";
                txtPrintHorizontalRslt.Text   = "";
                txtPrintVerticalRslt.Text     = "";
                txtPrintGradeRslt.Text        = "";
                txtContrastRslt.Text          = "";
                txtContGradeRslt.Text         = "";
                txtErrCorrectionGradeRslt.Text = "";
                txtErrCorrectionRslt.Text     = "";
                return;
            }            

            // Each box receives its property's own ToString output, with no rounding or formatting
            // applied here. Every property is read on each call, so the boxes always reflect the
            // subject as it stands now.
            txtSymGradeRslt.Text            = mAIMResult.OverallSymbolGrade.ToString();
            txtRefDecodeGradeRslt.Text      = mAIMResult.ReferenceDecodeGrade.ToString();
            txtAxialNonUniformRslt.Text     = mAIMResult.AxialNonuniformity.ToString();
            txtAxialNonUniformGradeRslt.Text = mAIMResult.AxialNonuniformityGrade.ToString();
            txtPrintHorizontalRslt.Text     = mAIMResult.PrintGrowthHorizontal.ToString();
            txtPrintVerticalRslt.Text       = mAIMResult.PrintGrowthVertical.ToString();
            txtPrintGradeRslt.Text          = mAIMResult.PrintGrowthGrade.ToString();
            txtContrastRslt.Text            = mAIMResult.SymbolContrast.ToString();
            txtContGradeRslt.Text           = mAIMResult.SymbolContrastGrade.ToString();
            txtErrCorrectionRslt.Text       = mAIMResult.UnusedErrorCorrection.ToString();
            txtErrCorrectionGradeRslt.Text  = mAIMResult.UnusedErrorCorrectionGrade.ToString();

        }

        #endregion Subject State Change Handling

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit dispose (disposing true). The null check
			// matters because InitializeComponent never assigns components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base dispose runs in both cases so it can release what it owns.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds four group boxes (print growth, axial, symbol, unused error correction) plus the
		/// two overall-grade rows, all with fixed pixel positions. Layout is suspended while
		/// properties are set and resumed at the end. Every text box is ReadOnly, and each "~"
		/// caption is a placeholder that LocalizeGUI replaces.
		/// </summary>
		private void InitializeComponent()
        {
            this.txtRefDecodeGradeRslt = new System.Windows.Forms.TextBox();
            this.txtSymGradeRslt = new System.Windows.Forms.TextBox();
            this.grpPrintRslt = new System.Windows.Forms.GroupBox();
            this.lblPrintHorizontalRslt = new System.Windows.Forms.Label();
            this.lblPrintVerticalRslt = new System.Windows.Forms.Label();
            this.txtPrintHorizontalRslt = new System.Windows.Forms.TextBox();
            this.txtPrintVerticalRslt = new System.Windows.Forms.TextBox();
            this.txtPrintGradeRslt = new System.Windows.Forms.TextBox();
            this.lblPrintGradeRslt = new System.Windows.Forms.Label();
            this.grpAxialRslt = new System.Windows.Forms.GroupBox();
            this.lblAxialNonUniformRslt = new System.Windows.Forms.Label();
            this.txtAxialNonUniformRslt = new System.Windows.Forms.TextBox();
            this.txtAxialNonUniformGradeRslt = new System.Windows.Forms.TextBox();
            this.lblAxialNonUniformGradeRslt = new System.Windows.Forms.Label();
            this.grpSymbolRslt = new System.Windows.Forms.GroupBox();
            this.lblContrastRslt = new System.Windows.Forms.Label();
            this.txtContrastRslt = new System.Windows.Forms.TextBox();
            this.txtContGradeRslt = new System.Windows.Forms.TextBox();
            this.lblContGradeRslt = new System.Windows.Forms.Label();
            this.grpUnusedRslt = new System.Windows.Forms.GroupBox();
            this.lblErrCorrectionRslt = new System.Windows.Forms.Label();
            this.txtErrCorrectionRslt = new System.Windows.Forms.TextBox();
            this.txtErrCorrectionGradeRslt = new System.Windows.Forms.TextBox();
            this.lblErrCorrectionGradeRslt = new System.Windows.Forms.Label();
            this.lblRefDecodeGradeRslt = new System.Windows.Forms.Label();
            this.lblSymGradeRslt = new System.Windows.Forms.Label();
            this.grpPrintRslt.SuspendLayout();
            this.grpAxialRslt.SuspendLayout();
            this.grpSymbolRslt.SuspendLayout();
            this.grpUnusedRslt.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRefDecodeGradeRslt
            // 
            this.txtRefDecodeGradeRslt.AcceptsReturn = true;
            this.txtRefDecodeGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.txtRefDecodeGradeRslt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRefDecodeGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRefDecodeGradeRslt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRefDecodeGradeRslt.Location = new System.Drawing.Point(264, 25);
            this.txtRefDecodeGradeRslt.MaxLength = 0;
            this.txtRefDecodeGradeRslt.Name = "txtRefDecodeGradeRslt";
            this.txtRefDecodeGradeRslt.ReadOnly = true;
            this.txtRefDecodeGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRefDecodeGradeRslt.Size = new System.Drawing.Size(54, 20);
            this.txtRefDecodeGradeRslt.TabIndex = 28;
            this.txtRefDecodeGradeRslt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtSymGradeRslt
            // 
            this.txtSymGradeRslt.AcceptsReturn = true;
            this.txtSymGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.txtSymGradeRslt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSymGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymGradeRslt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSymGradeRslt.Location = new System.Drawing.Point(264, 2);
            this.txtSymGradeRslt.MaxLength = 0;
            this.txtSymGradeRslt.Name = "txtSymGradeRslt";
            this.txtSymGradeRslt.ReadOnly = true;
            this.txtSymGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSymGradeRslt.Size = new System.Drawing.Size(54, 20);
            this.txtSymGradeRslt.TabIndex = 26;
            this.txtSymGradeRslt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpPrintRslt
            // 
            this.grpPrintRslt.BackColor = System.Drawing.SystemColors.Control;
            this.grpPrintRslt.Controls.Add(this.lblPrintHorizontalRslt);
            this.grpPrintRslt.Controls.Add(this.lblPrintVerticalRslt);
            this.grpPrintRslt.Controls.Add(this.txtPrintHorizontalRslt);
            this.grpPrintRslt.Controls.Add(this.txtPrintVerticalRslt);
            this.grpPrintRslt.Controls.Add(this.txtPrintGradeRslt);
            this.grpPrintRslt.Controls.Add(this.lblPrintGradeRslt);
            this.grpPrintRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpPrintRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpPrintRslt.Location = new System.Drawing.Point(3, 95);
            this.grpPrintRslt.Name = "grpPrintRslt";
            this.grpPrintRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpPrintRslt.Size = new System.Drawing.Size(469, 70);
            this.grpPrintRslt.TabIndex = 24;
            this.grpPrintRslt.TabStop = false;
            this.grpPrintRslt.Text = "~Print Growth";
            // 
            // lblPrintHorizontalRslt
            // 
            this.lblPrintHorizontalRslt.AutoSize = true;
            this.lblPrintHorizontalRslt.Location = new System.Drawing.Point(6, 21);
            this.lblPrintHorizontalRslt.Name = "lblPrintHorizontalRslt";
            this.lblPrintHorizontalRslt.Size = new System.Drawing.Size(64, 13);
            this.lblPrintHorizontalRslt.TabIndex = 21;
            this.lblPrintHorizontalRslt.Text = "~Horizontal:";
            // 
            // lblPrintVerticalRslt
            // 
            this.lblPrintVerticalRslt.AutoSize = true;
            this.lblPrintVerticalRslt.Location = new System.Drawing.Point(6, 47);
            this.lblPrintVerticalRslt.Name = "lblPrintVerticalRslt";
            this.lblPrintVerticalRslt.Size = new System.Drawing.Size(52, 13);
            this.lblPrintVerticalRslt.TabIndex = 20;
            this.lblPrintVerticalRslt.Text = "~Vertical:";
            // 
            // txtPrintHorizontalRslt
            // 
            this.txtPrintHorizontalRslt.Location = new System.Drawing.Point(165, 17);
            this.txtPrintHorizontalRslt.Name = "txtPrintHorizontalRslt";
            this.txtPrintHorizontalRslt.ReadOnly = true;
            this.txtPrintHorizontalRslt.Size = new System.Drawing.Size(74, 20);
            this.txtPrintHorizontalRslt.TabIndex = 20;
            // 
            // txtPrintVerticalRslt
            // 
            this.txtPrintVerticalRslt.Location = new System.Drawing.Point(165, 44);
            this.txtPrintVerticalRslt.Name = "txtPrintVerticalRslt";
            this.txtPrintVerticalRslt.ReadOnly = true;
            this.txtPrintVerticalRslt.Size = new System.Drawing.Size(74, 20);
            this.txtPrintVerticalRslt.TabIndex = 19;
            // 
            // txtPrintGradeRslt
            // 
            this.txtPrintGradeRslt.AcceptsReturn = true;
            this.txtPrintGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.txtPrintGradeRslt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPrintGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPrintGradeRslt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPrintGradeRslt.Location = new System.Drawing.Point(405, 17);
            this.txtPrintGradeRslt.MaxLength = 0;
            this.txtPrintGradeRslt.Name = "txtPrintGradeRslt";
            this.txtPrintGradeRslt.ReadOnly = true;
            this.txtPrintGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPrintGradeRslt.Size = new System.Drawing.Size(54, 20);
            this.txtPrintGradeRslt.TabIndex = 12;
            this.txtPrintGradeRslt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPrintGradeRslt
            // 
            this.lblPrintGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.lblPrintGradeRslt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPrintGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrintGradeRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPrintGradeRslt.Location = new System.Drawing.Point(245, 21);
            this.lblPrintGradeRslt.Name = "lblPrintGradeRslt";
            this.lblPrintGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPrintGradeRslt.Size = new System.Drawing.Size(162, 19);
            this.lblPrintGradeRslt.TabIndex = 11;
            this.lblPrintGradeRslt.Text = "~Grade:";
            // 
            // grpAxialRslt
            // 
            this.grpAxialRslt.BackColor = System.Drawing.SystemColors.Control;
            this.grpAxialRslt.Controls.Add(this.lblAxialNonUniformRslt);
            this.grpAxialRslt.Controls.Add(this.txtAxialNonUniformRslt);
            this.grpAxialRslt.Controls.Add(this.txtAxialNonUniformGradeRslt);
            this.grpAxialRslt.Controls.Add(this.lblAxialNonUniformGradeRslt);
            this.grpAxialRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAxialRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpAxialRslt.Location = new System.Drawing.Point(3, 45);
            this.grpAxialRslt.Name = "grpAxialRslt";
            this.grpAxialRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpAxialRslt.Size = new System.Drawing.Size(469, 44);
            this.grpAxialRslt.TabIndex = 23;
            this.grpAxialRslt.TabStop = false;
            this.grpAxialRslt.Text = "~Axial";
            // 
            // lblAxialNonUniformRslt
            // 
            this.lblAxialNonUniformRslt.AutoSize = true;
            this.lblAxialNonUniformRslt.Location = new System.Drawing.Point(6, 19);
            this.lblAxialNonUniformRslt.Name = "lblAxialNonUniformRslt";
            this.lblAxialNonUniformRslt.Size = new System.Drawing.Size(81, 13);
            this.lblAxialNonUniformRslt.TabIndex = 22;
            this.lblAxialNonUniformRslt.Text = "~Nonuniformity:";
            // 
            // txtAxialNonUniformRslt
            // 
            this.txtAxialNonUniformRslt.Location = new System.Drawing.Point(165, 16);
            this.txtAxialNonUniformRslt.Name = "txtAxialNonUniformRslt";
            this.txtAxialNonUniformRslt.ReadOnly = true;
            this.txtAxialNonUniformRslt.Size = new System.Drawing.Size(74, 20);
            this.txtAxialNonUniformRslt.TabIndex = 21;
            // 
            // txtAxialNonUniformGradeRslt
            // 
            this.txtAxialNonUniformGradeRslt.AcceptsReturn = true;
            this.txtAxialNonUniformGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.txtAxialNonUniformGradeRslt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAxialNonUniformGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAxialNonUniformGradeRslt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAxialNonUniformGradeRslt.Location = new System.Drawing.Point(405, 16);
            this.txtAxialNonUniformGradeRslt.MaxLength = 0;
            this.txtAxialNonUniformGradeRslt.Name = "txtAxialNonUniformGradeRslt";
            this.txtAxialNonUniformGradeRslt.ReadOnly = true;
            this.txtAxialNonUniformGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAxialNonUniformGradeRslt.Size = new System.Drawing.Size(54, 20);
            this.txtAxialNonUniformGradeRslt.TabIndex = 10;
            this.txtAxialNonUniformGradeRslt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAxialNonUniformGradeRslt
            // 
            this.lblAxialNonUniformGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.lblAxialNonUniformGradeRslt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblAxialNonUniformGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxialNonUniformGradeRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAxialNonUniformGradeRslt.Location = new System.Drawing.Point(245, 19);
            this.lblAxialNonUniformGradeRslt.Name = "lblAxialNonUniformGradeRslt";
            this.lblAxialNonUniformGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblAxialNonUniformGradeRslt.Size = new System.Drawing.Size(164, 20);
            this.lblAxialNonUniformGradeRslt.TabIndex = 9;
            this.lblAxialNonUniformGradeRslt.Text = "~Nonuniformity Grade:";
            // 
            // grpSymbolRslt
            // 
            this.grpSymbolRslt.BackColor = System.Drawing.SystemColors.Control;
            this.grpSymbolRslt.Controls.Add(this.lblContrastRslt);
            this.grpSymbolRslt.Controls.Add(this.txtContrastRslt);
            this.grpSymbolRslt.Controls.Add(this.txtContGradeRslt);
            this.grpSymbolRslt.Controls.Add(this.lblContGradeRslt);
            this.grpSymbolRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSymbolRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpSymbolRslt.Location = new System.Drawing.Point(3, 171);
            this.grpSymbolRslt.Name = "grpSymbolRslt";
            this.grpSymbolRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpSymbolRslt.Size = new System.Drawing.Size(469, 44);
            this.grpSymbolRslt.TabIndex = 22;
            this.grpSymbolRslt.TabStop = false;
            this.grpSymbolRslt.Text = "~Symbol";
            // 
            // lblContrastRslt
            // 
            this.lblContrastRslt.AutoSize = true;
            this.lblContrastRslt.Location = new System.Drawing.Point(6, 20);
            this.lblContrastRslt.Name = "lblContrastRslt";
            this.lblContrastRslt.Size = new System.Drawing.Size(56, 13);
            this.lblContrastRslt.TabIndex = 19;
            this.lblContrastRslt.Text = "~Contrast:";
            // 
            // txtContrastRslt
            // 
            this.txtContrastRslt.Location = new System.Drawing.Point(165, 17);
            this.txtContrastRslt.Name = "txtContrastRslt";
            this.txtContrastRslt.ReadOnly = true;
            this.txtContrastRslt.Size = new System.Drawing.Size(74, 20);
            this.txtContrastRslt.TabIndex = 18;
            // 
            // txtContGradeRslt
            // 
            this.txtContGradeRslt.AcceptsReturn = true;
            this.txtContGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.txtContGradeRslt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtContGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContGradeRslt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtContGradeRslt.Location = new System.Drawing.Point(405, 18);
            this.txtContGradeRslt.MaxLength = 0;
            this.txtContGradeRslt.Name = "txtContGradeRslt";
            this.txtContGradeRslt.ReadOnly = true;
            this.txtContGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtContGradeRslt.Size = new System.Drawing.Size(54, 20);
            this.txtContGradeRslt.TabIndex = 15;
            this.txtContGradeRslt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblContGradeRslt
            // 
            this.lblContGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.lblContGradeRslt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblContGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContGradeRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblContGradeRslt.Location = new System.Drawing.Point(245, 20);
            this.lblContGradeRslt.Name = "lblContGradeRslt";
            this.lblContGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblContGradeRslt.Size = new System.Drawing.Size(162, 19);
            this.lblContGradeRslt.TabIndex = 13;
            this.lblContGradeRslt.Text = "~Contrast Grade:";
            // 
            // grpUnusedRslt
            // 
            this.grpUnusedRslt.BackColor = System.Drawing.SystemColors.Control;
            this.grpUnusedRslt.Controls.Add(this.lblErrCorrectionRslt);
            this.grpUnusedRslt.Controls.Add(this.txtErrCorrectionRslt);
            this.grpUnusedRslt.Controls.Add(this.txtErrCorrectionGradeRslt);
            this.grpUnusedRslt.Controls.Add(this.lblErrCorrectionGradeRslt);
            this.grpUnusedRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpUnusedRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpUnusedRslt.Location = new System.Drawing.Point(3, 221);
            this.grpUnusedRslt.Name = "grpUnusedRslt";
            this.grpUnusedRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpUnusedRslt.Size = new System.Drawing.Size(469, 44);
            this.grpUnusedRslt.TabIndex = 21;
            this.grpUnusedRslt.TabStop = false;
            this.grpUnusedRslt.Text = "~Unused Error";
            // 
            // lblErrCorrectionRslt
            // 
            this.lblErrCorrectionRslt.AutoSize = true;
            this.lblErrCorrectionRslt.Location = new System.Drawing.Point(6, 21);
            this.lblErrCorrectionRslt.Name = "lblErrCorrectionRslt";
            this.lblErrCorrectionRslt.Size = new System.Drawing.Size(65, 13);
            this.lblErrCorrectionRslt.TabIndex = 18;
            this.lblErrCorrectionRslt.Text = "~Correction:";
            // 
            // txtErrCorrectionRslt
            // 
            this.txtErrCorrectionRslt.Location = new System.Drawing.Point(165, 18);
            this.txtErrCorrectionRslt.Name = "txtErrCorrectionRslt";
            this.txtErrCorrectionRslt.ReadOnly = true;
            this.txtErrCorrectionRslt.Size = new System.Drawing.Size(74, 20);
            this.txtErrCorrectionRslt.TabIndex = 17;
            // 
            // txtErrCorrectionGradeRslt
            // 
            this.txtErrCorrectionGradeRslt.AcceptsReturn = true;
            this.txtErrCorrectionGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.txtErrCorrectionGradeRslt.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtErrCorrectionGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtErrCorrectionGradeRslt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtErrCorrectionGradeRslt.Location = new System.Drawing.Point(405, 17);
            this.txtErrCorrectionGradeRslt.MaxLength = 0;
            this.txtErrCorrectionGradeRslt.Name = "txtErrCorrectionGradeRslt";
            this.txtErrCorrectionGradeRslt.ReadOnly = true;
            this.txtErrCorrectionGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtErrCorrectionGradeRslt.Size = new System.Drawing.Size(54, 20);
            this.txtErrCorrectionGradeRslt.TabIndex = 16;
            this.txtErrCorrectionGradeRslt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblErrCorrectionGradeRslt
            // 
            this.lblErrCorrectionGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.lblErrCorrectionGradeRslt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblErrCorrectionGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrCorrectionGradeRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblErrCorrectionGradeRslt.Location = new System.Drawing.Point(245, 20);
            this.lblErrCorrectionGradeRslt.Name = "lblErrCorrectionGradeRslt";
            this.lblErrCorrectionGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblErrCorrectionGradeRslt.Size = new System.Drawing.Size(164, 19);
            this.lblErrCorrectionGradeRslt.TabIndex = 14;
            this.lblErrCorrectionGradeRslt.Text = "~Correction Grade:";
            // 
            // lblRefDecodeGradeRslt
            // 
            this.lblRefDecodeGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.lblRefDecodeGradeRslt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRefDecodeGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefDecodeGradeRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRefDecodeGradeRslt.Location = new System.Drawing.Point(3, 25);
            this.lblRefDecodeGradeRslt.Name = "lblRefDecodeGradeRslt";
            this.lblRefDecodeGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblRefDecodeGradeRslt.Size = new System.Drawing.Size(253, 20);
            this.lblRefDecodeGradeRslt.TabIndex = 27;
            this.lblRefDecodeGradeRslt.Text = "~Reference Decode Grade:";
            // 
            // lblSymGradeRslt
            // 
            this.lblSymGradeRslt.BackColor = System.Drawing.SystemColors.Control;
            this.lblSymGradeRslt.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSymGradeRslt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymGradeRslt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSymGradeRslt.Location = new System.Drawing.Point(3, 4);
            this.lblSymGradeRslt.Name = "lblSymGradeRslt";
            this.lblSymGradeRslt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSymGradeRslt.Size = new System.Drawing.Size(253, 20);
            this.lblSymGradeRslt.TabIndex = 25;
            this.lblSymGradeRslt.Text = "~Overall Symbol Grade:";
            // 
            // Cog2DSymbolVerifyAimResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtRefDecodeGradeRslt);
            this.Controls.Add(this.txtSymGradeRslt);
            this.Controls.Add(this.grpPrintRslt);
            this.Controls.Add(this.grpAxialRslt);
            this.Controls.Add(this.grpSymbolRslt);
            this.Controls.Add(this.grpUnusedRslt);
            this.Controls.Add(this.lblRefDecodeGradeRslt);
            this.Controls.Add(this.lblSymGradeRslt);
            this.Name = "Cog2DSymbolVerifyAimResultControl";
            this.Size = new System.Drawing.Size(475, 268);
            this.grpPrintRslt.ResumeLayout(false);
            this.grpPrintRslt.PerformLayout();
            this.grpAxialRslt.ResumeLayout(false);
            this.grpAxialRslt.PerformLayout();
            this.grpSymbolRslt.ResumeLayout(false);
            this.grpSymbolRslt.PerformLayout();
            this.grpUnusedRslt.ResumeLayout(false);
            this.grpUnusedRslt.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
