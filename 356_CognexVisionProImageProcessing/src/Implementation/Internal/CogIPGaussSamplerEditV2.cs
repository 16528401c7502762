/*
 * A WinForms edit control for a one-image Gauss sampler subject. Designer-built numeric boxes,
 * text boxes and combo boxes are bound by property path to the subject through mPropertyProvider.
 * The constructor builds the controls and attaches a number formatter to the two sigma boxes. It
 * then creates a gate that watches IntermediateImageComputationPolicy and sets localized captions
 * and tooltips. Gates kept in mGates are pointed at each new subject in InitializeFromSubject and
 * are disposed with the control. A toggle button shows or hides the right-hand advanced controls,
 * and the care-pels fraction box is enabled only while the policy is UseCarePels.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogIPGaussSamplerEditV2.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class CogIPGaussSamplerEditV2 : CogEditControlBaseV2
	{
		private System.ComponentModel.IContainer components;
	    private Cognex.VisionPro.Implementation.CogNumericUpDown numSampleY;
		private Label lblLeftSampleY;
	    private Cognex.VisionPro.Implementation.CogNumericUpDown numSampleX;
		private Label lblLeftSampleX;
		private GroupBox grpme1;
	    private Cognex.VisionPro.Implementation.CogNumericUpDown numSmoothnessY;
		private Label lblLeftSmoothnessY;
	    private Cognex.VisionPro.Implementation.CogNumericUpDown numSmoothnessX;
		private Label lblLeftSmoothnessX;
		private GroupBox grpme2;
		private Label lblLeftSigmaY;
		private Label lblLeftSigmaX;
		private GroupBox grpSigma;
	    private Cognex.VisionPro.Implementation.CogNumericUpDown numMagnitudeShift;
		private Label lblLeftMagnitudeShift;
		private TextBox txtSigmaY;
		private TextBox txtSigmaX;
		private ImageList mImageList;
		private Button btnAdvancedParams;
		/// <summary>
		/// Each gate made by CreateGate lands here, so InitializeFromSubject can retarget it and
		/// Dispose can release it.
		/// </summary>
		private readonly System.Collections.Generic.List<ICogGate> mGates = new System.Collections.Generic.List<ICogGate>();
		private Label lblOutputSelect;
		private ComboBox cboOutputSelect;
		private Label lblIntermediateImageMaskSelect;
		private ComboBox cboIntermediateImageMaskSelect;
		private Label lblIntermediateImageComputationPolicy;
		private ComboBox cboIntermediateImageComputationPolicy;
		private CogNumericUpDown numCarePelsMinFraction;
		private Label lblCarePelsMinFraction;
		#region Constructor, Dispose, Subject

		public CogIPGaussSamplerEditV2()
            : this(false, false)
        {
			
		}//constructor
		
		public CogIPOneImageGaussSampler Subject
			  {
			// The as-cast yields null both when no subject is set and when the subject is some
			// other type.
			get {return GetSubject() as CogIPOneImageGaussSampler;}
			set {SetSubject(value);}
		}//Subject
		

		/// <summary>
		/// One instance serves both sigma text boxes.
		/// </summary>
		ICogControlValueConverter mDoubleToStringFormatter = new DoubleToStringFormatter();

		/// <summary>
		/// The base is always built with subjectInUse false, and the caller's value is applied only
		/// as the last step, once controls, gate and text exist.
		/// </summary>
		public CogIPGaussSamplerEditV2(bool subjectInUse, bool enableDelegateQueuing) : 
			base(false, enableDelegateQueuing)
		{
		    
			InitializeComponent();

			// Must follow InitializeComponent, because the sigma text boxes are created there.
			InitializeSigmaControls();
			
			// The gate is built with the current subject, which may be none. InitializeFromSubject
			// later gives it the real subject, and its Changed event then refreshes the care-pels
			// enable state.
			ICogGate gate = CreateGate("IntermediateImageComputationPolicy");
			gate.Changed +=new CogChangedEventHandler(OnIntermediateImageComputationPolicyChanged);

			LocalizeStrings();

			SubjectInUse = subjectInUse;

		}//constructor
		
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// Without this, the gates would keep watching the previous subject's policy property.
			foreach (ICogGate gate in mGates)
			{
				gate.Subject = GetSubject();
			}
		}//InitializeFromSubject
		
		
		
		private void InitializeSigmaControls()
		{
			mPropertyProvider.SetControlValueConverter(txtSigmaX, mDoubleToStringFormatter);
			mPropertyProvider.SetControlValueConverter(txtSigmaY, mDoubleToStringFormatter);
		}//InitalizeSigmaControls
		
		private void OnIntermediateImageComputationPolicyChanged(Object sender, CogChangedEventArgs e)
		{
			// Disabled first, so with no subject the box stays disabled.
			numCarePelsMinFraction.Enabled = false;
			if(Subject != null)
			{
				CogIPComputationPolicyConstants policy = Subject.IntermediateImageComputationPolicy;
				// For example, switching the policy to UseCarePels enables the fraction box, and
				// any other value disables it again.
				bool propEnable = (policy == CogIPComputationPolicyConstants.UseCarePels);
				numCarePelsMinFraction.Enabled = propEnable;
			}
		}//OnIntermediateImageComputationPolicyChanged

		private ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate gate = new CogGate(this, GetSubject(), path);
			// Registering here ties the gate's lifetime to this control's Dispose.
			mGates.Add(gate);
			return gate;
		}//CreateGate

		#endregion
		#region Strings

		private static string LocalizeString(string key)
		{
			// Keys are resolved against the CogControlsResourceKeys resources.
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}//LocalizeString

		private void SetToolTip(Control ctrl, string key)
		{
			mToolTips.SetToolTip(ctrl, LocalizeString(key));
		}//SetToolTIp
	
		private void LocalizeStrings()
		{
			lblLeftMagnitudeShift.Text = LocalizeString("RkIPOneImage1063");
			grpSigma.Text = LocalizeString("RkIPOneImage1065");
			lblLeftSigmaX.Text = LocalizeString("RkIPOneImage1067");
			lblLeftSigmaY.Text = LocalizeString("RkIPOneImage1069");
			grpme2.Text = LocalizeString("RkIPOneImage1071");
			lblLeftSmoothnessX.Text = LocalizeString("RkIPOneImage1073");
			lblLeftSmoothnessY.Text = LocalizeString("RkIPOneImage1075");
			grpme1.Text = LocalizeString("RkIPOneImage1077");
			// The sample labels reuse the smoothness X and Y caption keys, so both groups show the
			// same axis captions.
			lblLeftSampleX.Text = LocalizeString("RkIPOneImage1073");
			lblLeftSampleY.Text = LocalizeString("RkIPOneImage1075");
			lblOutputSelect.Text = LocalizeString("RkIPOneImageOutputSelect");
			lblIntermediateImageMaskSelect.Text = LocalizeString("RkIPOneImageIntermediateImageMaskSelect");
			lblIntermediateImageComputationPolicy.Text = LocalizeString("RkIPOneImageIntermediateImageComputationPolicy");
			lblCarePelsMinFraction.Text = LocalizeString("RkIPOneImageCarePelsMinFraction");

		    SetToolTip(grpme1, "RkIPOneImage1078");

		    SetToolTip(grpSigma, "RkIPOneImage1066");
		    SetToolTip(lblLeftSigmaX, "RkIPOneImage1068");
		    SetToolTip(txtSigmaX, "RkIPOneImage1068");
		    // Both sigma labels and boxes share one tooltip key. Smoothness and sample use
		    // separate X and Y keys.
		    SetToolTip(lblLeftSigmaY, "RkIPOneImage1068");
		    SetToolTip(txtSigmaY, "RkIPOneImage1068");

		    SetToolTip(grpme2, "RkIPOneImage1072");
		    SetToolTip(lblLeftMagnitudeShift, "RkIPOneImage1064");
		    SetToolTip(numMagnitudeShift, "RkIPOneImage1064");
		    SetToolTip(lblLeftSmoothnessX, "RkIPOneImage1074");
		    SetToolTip(numSmoothnessX, "RkIPOneImage1074");
		    SetToolTip(lblLeftSmoothnessY, "RkIPOneImage1076");
		    SetToolTip(numSmoothnessY, "RkIPOneImage1076");
		    SetToolTip(lblLeftSampleX, "RkIPOneImage1080");
		    SetToolTip(numSampleX, "RkIPOneImage1080");
		    SetToolTip(lblLeftSampleY, "RkIPOneImage1082");
		    SetToolTip(numSampleY, "RkIPOneImage1082");
			
			SetToolTip(btnAdvancedParams, "RkIPOneImageAdvancedParamsTip");
			SetToolTip(lblOutputSelect, "RkIPOneImageOutputSelectTip");
			SetToolTip(cboOutputSelect, "RkIPOneImageOutputSelectTip");
			SetToolTip(lblIntermediateImageMaskSelect, "RkIPOneImageIntermediateImageMaskSelectTip");
			SetToolTip(cboIntermediateImageMaskSelect, "RkIPOneImageIntermediateImageMaskSelectTip");
			SetToolTip(lblIntermediateImageComputationPolicy, "RkIPOneImageIntermediateImageComputationPolicyTip");
			SetToolTip(cboIntermediateImageComputationPolicy, "RkIPOneImageIntermediateImageComputationPolicyTip");
			SetToolTip(lblCarePelsMinFraction, "RkIPOneImageCarePelsMinFractionTip");
			SetToolTip(numCarePelsMinFraction, "RkIPOneImageCarePelsMinFractionTip");
		}//LocalizeStrings

		#endregion
		#region Event Handlers

		/// <summary>
		/// Only visibility changes here. The Enabled state of numCarePelsMinFraction stays under
		/// the policy handler's control.
		/// </summary>
		private void ShowAdvancedParams(bool bShow)
		{
			lblOutputSelect.Visible = bShow;
			cboOutputSelect.Visible = bShow;
			
			lblIntermediateImageMaskSelect.Visible = bShow;
			cboIntermediateImageMaskSelect.Visible = bShow;
			
			lblIntermediateImageComputationPolicy.Visible = bShow;
			cboIntermediateImageComputationPolicy.Visible = bShow;

			lblCarePelsMinFraction.Visible = bShow;
			numCarePelsMinFraction.Visible = bShow;
		}

		private void btnAdvancedParams_Click(object sender, EventArgs e)
		{
			// ImageIndex alternates between 0 and 1 (expand and collapse images). From the
			// designer's 0, a click gives 1 and shows the advanced controls, and the next click
			// gives (1+1)%2=0 and hides them. This matches the designer's initial Visible=false.
			btnAdvancedParams.ImageIndex = (btnAdvancedParams.ImageIndex + 1) % 2;
			ShowAdvancedParams(btnAdvancedParams.ImageIndex == 1);
		}

		#endregion

		#region Code added by us to get the UserControl to work correctly with Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Gates are released before the container's components, and only on an explicit
				// dispose.
				foreach (ICogGate gate in mGates)
				{
					gate.Dispose();
				}
    
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPGaussSamplerEditV2));
			this.lblLeftMagnitudeShift = new System.Windows.Forms.Label();
			this.numMagnitudeShift = new CogNumericUpDown();
			this.grpSigma = new System.Windows.Forms.GroupBox();
			this.txtSigmaY = new System.Windows.Forms.TextBox();
			this.txtSigmaX = new System.Windows.Forms.TextBox();
			this.lblLeftSigmaY = new System.Windows.Forms.Label();
			this.lblLeftSigmaX = new System.Windows.Forms.Label();
			this.grpme2 = new System.Windows.Forms.GroupBox();
			this.lblLeftSmoothnessY = new System.Windows.Forms.Label();
			this.numSmoothnessY = new CogNumericUpDown();
			this.lblLeftSmoothnessX = new System.Windows.Forms.Label();
			this.numSmoothnessX = new CogNumericUpDown();
			this.grpme1 = new System.Windows.Forms.GroupBox();
			this.lblLeftSampleY = new System.Windows.Forms.Label();
			this.numSampleY = new CogNumericUpDown();
			this.lblLeftSampleX = new System.Windows.Forms.Label();
			this.numSampleX = new CogNumericUpDown();
			this.mImageList = new System.Windows.Forms.ImageList(this.components);
			this.btnAdvancedParams = new System.Windows.Forms.Button();
			this.lblOutputSelect = new System.Windows.Forms.Label();
			this.cboOutputSelect = new System.Windows.Forms.ComboBox();
			this.lblIntermediateImageMaskSelect = new System.Windows.Forms.Label();
			this.cboIntermediateImageMaskSelect = new System.Windows.Forms.ComboBox();
			this.lblIntermediateImageComputationPolicy = new System.Windows.Forms.Label();
			this.cboIntermediateImageComputationPolicy = new System.Windows.Forms.ComboBox();
			this.numCarePelsMinFraction = new CogNumericUpDown();
			this.lblCarePelsMinFraction = new System.Windows.Forms.Label();
			this.grpSigma.SuspendLayout();
			this.grpme2.SuspendLayout();
			this.grpme1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblLeftMagnitudeShift
			// 
			this.lblLeftMagnitudeShift.AutoSize = true;
			this.lblLeftMagnitudeShift.Location = new System.Drawing.Point(8, 157);
			this.lblLeftMagnitudeShift.Name = "lblLeftMagnitudeShift";
			this.lblLeftMagnitudeShift.Size = new System.Drawing.Size(91, 13);
			this.lblLeftMagnitudeShift.TabIndex = 0;
			this.lblLeftMagnitudeShift.Text = "~Magnitude Shift:";
			// 
			// numMagnitudeShift
			// 
			this.mElectricProvider.SetElectric(this.numMagnitudeShift, true);
			this.numMagnitudeShift.Location = new System.Drawing.Point(143, 153);
			this.numMagnitudeShift.Maximum = 7;
			this.numMagnitudeShift.Minimum = -7;
			this.numMagnitudeShift.Name = "numMagnitudeShift";
			this.mPropertyProvider.SetPath(this.numMagnitudeShift, "MagnitudeShift");
			this.numMagnitudeShift.Size = new System.Drawing.Size(40, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numMagnitudeShift, Cognex.VisionPro.CogSubjectInUseModeConstants.RequireInBindMode);
			this.numMagnitudeShift.TabIndex = 0;
			// 
			// grpSigma
			// 
			this.grpSigma.Controls.Add(this.txtSigmaY);
			this.grpSigma.Controls.Add(this.txtSigmaX);
			this.grpSigma.Controls.Add(this.lblLeftSigmaY);
			this.grpSigma.Controls.Add(this.lblLeftSigmaX);
			this.grpSigma.Location = new System.Drawing.Point(143, 74);
			this.grpSigma.Name = "grpSigma";
			this.grpSigma.Size = new System.Drawing.Size(131, 65);
			this.grpSigma.TabIndex = 2;
			this.grpSigma.TabStop = false;
			this.grpSigma.Text = "~Sigma";
			// 
			// txtSigmaY
			// 
			this.txtSigmaY.Location = new System.Drawing.Point(42, 39);
			this.txtSigmaY.Name = "txtSigmaY";
			this.mPropertyProvider.SetPath(this.txtSigmaY, "SigmaY");
			this.txtSigmaY.Size = new System.Drawing.Size(71, 20);
			this.txtSigmaY.TabIndex = 2;
			this.txtSigmaY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtSigmaX
			// 
			this.txtSigmaX.Location = new System.Drawing.Point(42, 15);
			this.txtSigmaX.Name = "txtSigmaX";
			this.mPropertyProvider.SetPath(this.txtSigmaX, "SigmaX");
			this.txtSigmaX.Size = new System.Drawing.Size(71, 20);
			this.txtSigmaX.TabIndex = 1;
			this.txtSigmaX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblLeftSigmaY
			// 
			this.lblLeftSigmaY.AutoSize = true;
			this.lblLeftSigmaY.Location = new System.Drawing.Point(5, 41);
			this.lblLeftSigmaY.Name = "lblLeftSigmaY";
			this.lblLeftSigmaY.Size = new System.Drawing.Size(24, 13);
			this.lblLeftSigmaY.TabIndex = 0;
			this.lblLeftSigmaY.Text = "~Y:";
			// 
			// lblLeftSigmaX
			// 
			this.lblLeftSigmaX.AutoSize = true;
			this.lblLeftSigmaX.Location = new System.Drawing.Point(5, 17);
			this.lblLeftSigmaX.Name = "lblLeftSigmaX";
			this.lblLeftSigmaX.Size = new System.Drawing.Size(24, 13);
			this.lblLeftSigmaX.TabIndex = 0;
			this.lblLeftSigmaX.Text = "~X:";
			// 
			// grpme2
			// 
			this.grpme2.Controls.Add(this.lblLeftSmoothnessY);
			this.grpme2.Controls.Add(this.numSmoothnessY);
			this.grpme2.Controls.Add(this.lblLeftSmoothnessX);
			this.grpme2.Controls.Add(this.numSmoothnessX);
			this.grpme2.Location = new System.Drawing.Point(1, 74);
			this.grpme2.Name = "grpme2";
			this.grpme2.Size = new System.Drawing.Size(131, 65);
			this.grpme2.TabIndex = 1;
			this.grpme2.TabStop = false;
			this.grpme2.Text = "~Smoothing";
			// 
			// lblLeftSmoothnessY
			// 
			this.lblLeftSmoothnessY.AutoSize = true;
			this.lblLeftSmoothnessY.Location = new System.Drawing.Point(5, 41);
			this.lblLeftSmoothnessY.Name = "lblLeftSmoothnessY";
			this.lblLeftSmoothnessY.Size = new System.Drawing.Size(24, 13);
			this.lblLeftSmoothnessY.TabIndex = 0;
			this.lblLeftSmoothnessY.Text = "~Y:";
			// 
			// numSmoothnessY
			// 
			this.mElectricProvider.SetElectric(this.numSmoothnessY, true);
			this.numSmoothnessY.Location = new System.Drawing.Point(42, 39);
			this.numSmoothnessY.Minimum = 0;
			this.numSmoothnessY.Name = "numSmoothnessY";
			this.mPropertyProvider.SetPath(this.numSmoothnessY, "SmoothnessY");
			this.numSmoothnessY.Size = new System.Drawing.Size(71, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSmoothnessY, Cognex.VisionPro.CogSubjectInUseModeConstants.RequireInBindMode);
			this.numSmoothnessY.TabIndex = 0;
			this.numSmoothnessY.Value = 1;
			// 
			// lblLeftSmoothnessX
			// 
			this.lblLeftSmoothnessX.AutoSize = true;
			this.lblLeftSmoothnessX.Location = new System.Drawing.Point(5, 17);
			this.lblLeftSmoothnessX.Name = "lblLeftSmoothnessX";
			this.lblLeftSmoothnessX.Size = new System.Drawing.Size(24, 13);
			this.lblLeftSmoothnessX.TabIndex = 0;
			this.lblLeftSmoothnessX.Text = "~X:";
			// 
			// numSmoothnessX
			// 
			this.mElectricProvider.SetElectric(this.numSmoothnessX, true);
			this.numSmoothnessX.Location = new System.Drawing.Point(42, 15);
			this.numSmoothnessX.Minimum = 0;
			this.numSmoothnessX.Name = "numSmoothnessX";
			this.mPropertyProvider.SetPath(this.numSmoothnessX, "SmoothnessX");
			this.numSmoothnessX.Size = new System.Drawing.Size(71, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSmoothnessX, Cognex.VisionPro.CogSubjectInUseModeConstants.RequireInBindMode);
			this.numSmoothnessX.TabIndex = 0;
			this.numSmoothnessX.Value = 1;
			// 
			// grpme1
			// 
			this.grpme1.Controls.Add(this.lblLeftSampleY);
			this.grpme1.Controls.Add(this.numSampleY);
			this.grpme1.Controls.Add(this.lblLeftSampleX);
			this.grpme1.Controls.Add(this.numSampleX);
			this.grpme1.Location = new System.Drawing.Point(1, 0);
			this.grpme1.Name = "grpme1";
			this.grpme1.Size = new System.Drawing.Size(273, 65);
			this.grpme1.TabIndex = 0;
			this.grpme1.TabStop = false;
			this.grpme1.Text = "~Subsampling";
			// 
			// lblLeftSampleY
			// 
			this.lblLeftSampleY.AutoSize = true;
			this.lblLeftSampleY.Location = new System.Drawing.Point(72, 41);
			this.lblLeftSampleY.Name = "lblLeftSampleY";
			this.lblLeftSampleY.Size = new System.Drawing.Size(24, 13);
			this.lblLeftSampleY.TabIndex = 0;
			this.lblLeftSampleY.Text = "~Y:";
			// 
			// numSampleY
			// 
			this.mElectricProvider.SetElectric(this.numSampleY, true);
			this.numSampleY.Location = new System.Drawing.Point(109, 39);
			this.numSampleY.Minimum = 1;
			this.numSampleY.Name = "numSampleY";
			this.mPropertyProvider.SetPath(this.numSampleY, "SampleY");
			this.numSampleY.Size = new System.Drawing.Size(91, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSampleY, Cognex.VisionPro.CogSubjectInUseModeConstants.RequireInBindMode);
			this.numSampleY.TabIndex = 0;
			this.numSampleY.Value = 1;
			// 
			// lblLeftSampleX
			// 
			this.lblLeftSampleX.AutoSize = true;
			this.lblLeftSampleX.Location = new System.Drawing.Point(72, 17);
			this.lblLeftSampleX.Name = "lblLeftSampleX";
			this.lblLeftSampleX.Size = new System.Drawing.Size(24, 13);
			this.lblLeftSampleX.TabIndex = 0;
			this.lblLeftSampleX.Text = "~X:";
			// 
			// numSampleX
			// 
			this.mElectricProvider.SetElectric(this.numSampleX, true);
			this.numSampleX.Location = new System.Drawing.Point(109, 15);
			this.numSampleX.Minimum = 1;
			this.numSampleX.Name = "numSampleX";
			this.mPropertyProvider.SetPath(this.numSampleX, "SampleX");
			this.numSampleX.Size = new System.Drawing.Size(91, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSampleX, Cognex.VisionPro.CogSubjectInUseModeConstants.RequireInBindMode);
			this.numSampleX.TabIndex = 0;
			this.numSampleX.Value = 1;
			// 
			// mImageList
			// 
			this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
			this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.mImageList.Images.SetKeyName(0, "expand.png");
			this.mImageList.Images.SetKeyName(1, "collapse.png");
			// 
			// btnAdvancedParams
			// 
			this.btnAdvancedParams.ImageIndex = 0;
			this.btnAdvancedParams.ImageList = this.mImageList;
			this.btnAdvancedParams.Location = new System.Drawing.Point(448, 3);
			this.btnAdvancedParams.Name = "btnAdvancedParams";
			this.btnAdvancedParams.Size = new System.Drawing.Size(21, 21);
			this.btnAdvancedParams.TabIndex = 4;
			this.btnAdvancedParams.UseVisualStyleBackColor = true;
			this.btnAdvancedParams.Click += new System.EventHandler(this.btnAdvancedParams_Click);
			// 
			// lblOutputSelect
			// 
			this.lblOutputSelect.Location = new System.Drawing.Point(285, 15);
			this.lblOutputSelect.Name = "lblOutputSelect";
			this.lblOutputSelect.Size = new System.Drawing.Size(122, 16);
			this.lblOutputSelect.TabIndex = 5;
			this.lblOutputSelect.Text = "~Output Select:";
			this.lblOutputSelect.Visible = false;
			// 
			// cboOutputSelect
			// 
			this.cboOutputSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboOutputSelect, true);
			this.cboOutputSelect.FormattingEnabled = true;
			this.cboOutputSelect.Location = new System.Drawing.Point(285, 32);
			this.cboOutputSelect.Name = "cboOutputSelect";
			this.mPropertyProvider.SetPath(this.cboOutputSelect, "OutputSelect");
			this.cboOutputSelect.Size = new System.Drawing.Size(177, 21);
			this.cboOutputSelect.TabIndex = 6;
			this.cboOutputSelect.Visible = false;
			// 
			// lblIntermediateImageMaskSelect
			// 
			this.lblIntermediateImageMaskSelect.Location = new System.Drawing.Point(285, 59);
			this.lblIntermediateImageMaskSelect.Name = "lblIntermediateImageMaskSelect";
			this.lblIntermediateImageMaskSelect.Size = new System.Drawing.Size(173, 16);
			this.lblIntermediateImageMaskSelect.TabIndex = 7;
			this.lblIntermediateImageMaskSelect.Text = "~Intermediate Mask Select:";
			this.lblIntermediateImageMaskSelect.Visible = false;
			// 
			// cboIntermediateImageMaskSelect
			// 
			this.cboIntermediateImageMaskSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboIntermediateImageMaskSelect, true);
			this.cboIntermediateImageMaskSelect.FormattingEnabled = true;
			this.cboIntermediateImageMaskSelect.Location = new System.Drawing.Point(285, 76);
			this.cboIntermediateImageMaskSelect.Name = "cboIntermediateImageMaskSelect";
			this.mPropertyProvider.SetPath(this.cboIntermediateImageMaskSelect, "IntermediateImageMaskSelect");
			this.cboIntermediateImageMaskSelect.Size = new System.Drawing.Size(177, 21);
			this.cboIntermediateImageMaskSelect.TabIndex = 8;
			this.cboIntermediateImageMaskSelect.Visible = false;
			// 
			// lblIntermediateImageComputationPolicy
			// 
			this.lblIntermediateImageComputationPolicy.Location = new System.Drawing.Point(285, 104);
			this.lblIntermediateImageComputationPolicy.Name = "lblIntermediateImageComputationPolicy";
			this.lblIntermediateImageComputationPolicy.Size = new System.Drawing.Size(173, 16);
			this.lblIntermediateImageComputationPolicy.TabIndex = 9;
			this.lblIntermediateImageComputationPolicy.Text = "~Intermediate Computation Policy:";
			this.lblIntermediateImageComputationPolicy.Visible = false;
			// 
			// cboIntermediateImageComputationPolicy
			// 
			this.cboIntermediateImageComputationPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboIntermediateImageComputationPolicy, true);
			this.cboIntermediateImageComputationPolicy.FormattingEnabled = true;
			this.cboIntermediateImageComputationPolicy.Location = new System.Drawing.Point(285, 120);
			this.cboIntermediateImageComputationPolicy.Name = "cboIntermediateImageComputationPolicy";
			this.mPropertyProvider.SetPath(this.cboIntermediateImageComputationPolicy, "IntermediateImageComputationPolicy");
			this.cboIntermediateImageComputationPolicy.Size = new System.Drawing.Size(177, 21);
			this.cboIntermediateImageComputationPolicy.TabIndex = 10;
			this.cboIntermediateImageComputationPolicy.Visible = false;
			// 
			// numCarePelsMinFraction
			// 
			this.mElectricProvider.SetElectric(this.numCarePelsMinFraction, true);
			this.numCarePelsMinFraction.Increment = 0.1;
			this.numCarePelsMinFraction.Location = new System.Drawing.Point(406, 153);
			this.numCarePelsMinFraction.Maximum = 1;
			this.numCarePelsMinFraction.Minimum = 0;
			this.numCarePelsMinFraction.Name = "numCarePelsMinFraction";
			this.mPropertyProvider.SetPath(this.numCarePelsMinFraction, "CarePelsMinFraction");
			this.numCarePelsMinFraction.Size = new System.Drawing.Size(56, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numCarePelsMinFraction, Cognex.VisionPro.CogSubjectInUseModeConstants.RequireInBindMode);
			this.numCarePelsMinFraction.TabIndex = 11;
			this.numCarePelsMinFraction.Visible = false;
			// 
			// lblCarePelsMinFraction
			// 
			this.lblCarePelsMinFraction.AutoSize = true;
			this.lblCarePelsMinFraction.Location = new System.Drawing.Point(282, 157);
			this.lblCarePelsMinFraction.Name = "lblCarePelsMinFraction";
			this.lblCarePelsMinFraction.Size = new System.Drawing.Size(106, 13);
			this.lblCarePelsMinFraction.TabIndex = 12;
			this.lblCarePelsMinFraction.Text = "~Care Pels Min Frac:";
			this.lblCarePelsMinFraction.Visible = false;
			// 
			// CogIPGaussSamplerEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCarePelsMinFraction);
			this.Controls.Add(this.numCarePelsMinFraction);
			this.Controls.Add(this.cboIntermediateImageComputationPolicy);
			this.Controls.Add(this.lblIntermediateImageComputationPolicy);
			this.Controls.Add(this.cboIntermediateImageMaskSelect);
			this.Controls.Add(this.lblIntermediateImageMaskSelect);
			this.Controls.Add(this.cboOutputSelect);
			this.Controls.Add(this.lblOutputSelect);
			this.Controls.Add(this.btnAdvancedParams);
			this.Controls.Add(this.grpme1);
			this.Controls.Add(this.grpme2);
			this.Controls.Add(this.grpSigma);
			this.Controls.Add(this.lblLeftMagnitudeShift);
			this.Controls.Add(this.numMagnitudeShift);
			this.Name = "CogIPGaussSamplerEditV2";
			this.Size = new System.Drawing.Size(472, 184);
			this.grpSigma.ResumeLayout(false);
			this.grpSigma.PerformLayout();
			this.grpme2.ResumeLayout(false);
			this.grpme2.PerformLayout();
			this.grpme1.ResumeLayout(false);
			this.grpme1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region DoubleToStringFormatter class

		private class DoubleToStringFormatter : ICogControlValueConverter
		{
			public Object Convert(Object rawValue)
			{
				// The raw value must be a string that parses as a double in the current culture,
				// otherwise the cast or Double.Parse throws. "g6" keeps six significant digits, so
				// "3.14159265" displays as "3.14159".
				return Double.Parse((String)rawValue).ToString("g6");
			}//Convert
			
			public Object ConvertBack(Object cookedValue)
			{
				// The edited text goes back unchanged.
				return cookedValue;
			}//ConvertBack
		}//class DoubleToStringFormatter
		#endregion
	}//class CogIPGaussSamplerEditV2
}//namespace
