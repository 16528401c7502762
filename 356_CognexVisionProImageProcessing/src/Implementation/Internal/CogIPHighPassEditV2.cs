/*
 * Edits a CogIPOneImageHighPassFilter subject through a WinForms control. The smoothness, sigma,
 * processing-mode and kernel inputs are bound to subject properties by path through
 * mPropertyProvider, and the sigma text boxes pass through a converter that formats doubles. A
 * gate on ProcessingMode fires OnProcessingModeChanged, which shows either the smoothing and sigma
 * groups or the kernel group. Gates live in mGates: InitializeFromSubject re-points them at the
 * current subject, and Dispose releases them. The constructor must build the designer controls
 * first, because the sigma setup, the gate handler and the localization all touch those controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
	[ToolboxItem(false)]
	public class CogIPHighPassEditV2 : CogEditControlBaseV2
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblLeftSigmaY;
        private System.Windows.Forms.Label lblLeftSigmaX;
        private System.Windows.Forms.GroupBox grpSigma;
        private CogNumericUpDown numSmoothnessY;
        private System.Windows.Forms.Label lblLeftSmoothnessY;
        private CogNumericUpDown numSmoothnessX;
        private System.Windows.Forms.Label lblLeftSmoothnessX;
        private System.Windows.Forms.GroupBox grpSmoothing;
        private System.Windows.Forms.TextBox txtSigmaY;
        private System.Windows.Forms.TextBox txtSigmaX;
        private System.Windows.Forms.Label lblProcessingMode;
        private System.Windows.Forms.ComboBox cboProcessingMode;
        private System.Windows.Forms.GroupBox grpKernel;
        private System.Windows.Forms.Label lblKernelHeight;
        private CogNumericUpDown numKernelHeight;
        private System.Windows.Forms.Label lblKernelWidth;
        private CogNumericUpDown numKernelWidth;

        /// <summary>
        /// Holds every gate made by CreateGate. The control owns these gates, retargets them on
        /// each subject change and disposes them with itself.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        /// <summary>
        /// Default constructor. After using this constructor, it is necessary
        /// to set the SubjectInUse property to notify the control that the
        /// Subject will be changed.
        /// </summary>
        public CogIPHighPassEditV2() : this(false, false) { }

        /// <summary>
        /// Gets and sets the CogIPOneImageHighPassFilter for which we are
        /// building an interface.
        /// </summary>
        public CogIPOneImageHighPassFilter Subject
        {
            // The "as" cast yields null when no subject is set or when the subject is some other
            // type, so callers must check for null.
            get { return GetSubject() as CogIPOneImageHighPassFilter; }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Constructor with initializing arguments. This constructor is called 
        /// internally, or may be used when disposing and reconstructing controls
        /// rather than waiting for a change of subject to dispose and reconstruct.
        /// <p>The subjectInUse argument should usually be false. When you construct
        /// the edit control in this manner, the control assumes that the tool
        /// is not being executed. Therefore, when changing properties on the tool,
        /// the controls will respond immediately.</p>
        /// </summary>
        /// <param name="subjectInUse"></param>
        public CogIPHighPassEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Runs first, because every later step in this constructor uses the controls it
            // creates.
            InitializeComponent();
            InitializeSigmaControls();
            // The gate starts on whatever GetSubject returns during construction;
            // InitializeFromSubject points it at later subjects.
            CreateGate("ProcessingMode").Changed += OnProcessingModeChanged;
            LocalizeStrings();
            // The base is always built with false, and the requested value is applied only once
            // the controls, converters and gate exist.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Derived classes may override this method to initialize the appearance
        /// of the subject. Do not call virtual methods of this class from within
        /// the constructor, as they may not function properly before construction
        /// is completed.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            // Without this loop, the gates would keep tracking the previous subject and the panel
            // visibility would stop following ProcessingMode.
            foreach (var gate in mGates)
                gate.Subject = GetSubject();
        }

        /// <summary>
        /// Creates a gate that tracks the subject and binds gets/sets
        /// at a property boundary. Use of this method insures that
        /// control refreshing is suspended during a subject mutation.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            // The gate is bound to this control, the current subject and the property path; for
            // example, "ProcessingMode" watches that one property.
            ICogGate gate = new CogGate(this, GetSubject(), path);
            mGates.Add(gate);
            return gate;
        }

        private void OnProcessingModeChanged(object sender, CogChangedEventArgs e)
        {
            // All three groups are hidden first, so a null Subject leaves none of them visible.
            grpSmoothing.Visible = false;
            grpSigma.Visible = false;
            grpKernel.Visible = false;

            if (Subject != null)
            {
                CogIPOneImageHighPassFilterProcessingModeConstants processingMode = Subject.ProcessingMode;

                // grpSmoothing and grpKernel sit at the same location, so exactly one of them may
                // show. For Smoothing mode, the smoothing and sigma groups show and the kernel
                // group is hidden; any other mode shows only the kernel group.
                bool smoothing = processingMode == CogIPOneImageHighPassFilterProcessingModeConstants.Smoothing;

                grpSmoothing.Visible = smoothing;
                grpSigma.Visible = smoothing;

                grpKernel.Visible = !smoothing;
            }
        }

        #region user interface stuff

        /// <summary>
        /// Formats a sigma value for display in a text box; the reverse direction passes the edited
        /// value through untouched.
        /// </summary>
        private class DoubleToStringFormatter : ICogControlValueConverter
		{
			public object Convert(object rawValue)
			{
				// The value is converted to a double and shown to 6 significant digits,
				// so 1.23456789 becomes "1.23457". A value that is not numeric throws here.
				return System.Convert.ToDouble(rawValue).ToString("g6");
			}

			public object ConvertBack(object cookedValue)
			{
				// The edited text comes back unchanged, with no parsing or rounding here.
				return cookedValue;
			}
		}

		/// <summary>
		/// One stateless instance serves both sigma text boxes.
		/// </summary>
		readonly ICogControlValueConverter mDoubleToStringFormatter = new DoubleToStringFormatter();

		/// <summary>
		/// Called within the constructor to initialize controls that
		/// bind subject values using the CogPropertyProvider rather than 
		/// CogGates. For complicated visual mappings for which no 
		/// published binding utility exists, it is recommended to use
		/// CogGates exclusively.
		/// </summary>
		private void InitializeSigmaControls()
		{
			// InitializeComponent has already bound txtSigmaX and txtSigmaY by path, so this step
			// changes only how each value is displayed.
			mPropertyProvider.SetControlValueConverter(txtSigmaX, mDoubleToStringFormatter);
			mPropertyProvider.SetControlValueConverter(txtSigmaY, mDoubleToStringFormatter);
		}

		private static string LocalizeString(string key)
		{
			// Every key is looked up in the CogControlsResourceKeys resource table.
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}

		/// <summary>
		/// Associate the given tooltip with the given control using mToolTips.
		/// </summary>
		/// <param name="ctrl"></param>
		/// <param name="key"></param>
		void SetToolTip(Control ctrl, string key)
		{
			mToolTips.SetToolTip(ctrl, LocalizeString(key));
		}

		/// <summary>
		/// Replaces the designer placeholder texts, which start with "~", with localized strings.
		/// Each sigma, smoothness and kernel input shares its tooltip key with its label.
		/// </summary>
		private void LocalizeStrings()
		{
			grpSmoothing.Text = LocalizeString("RkIPOneImage1071");
			lblLeftSmoothnessX.Text = LocalizeString("RkIPOneImage1073");
			lblLeftSmoothnessY.Text = LocalizeString("RkIPOneImage1075");
			grpSigma.Text = LocalizeString("RkIPOneImage1065");
			lblLeftSigmaX.Text = LocalizeString("RkIPOneImage1067");
			lblLeftSigmaY.Text = LocalizeString("RkIPOneImage1069");

			lblProcessingMode.Text = LocalizeString("RkIPOneImageHighPassFilterProcessingMode");
			grpKernel.Text = LocalizeString("RkIPOneImageHighPassFilterKernel");
			lblKernelWidth.Text = LocalizeString("RkIPOneImageHighPassFilterKernelWidth");
			lblKernelHeight.Text = LocalizeString("RkIPOneImageHighPassFilterKernelHeight");

			SetToolTip(grpSmoothing, "RkIPOneImage1131");
			SetToolTip(grpSigma, "RkIPOneImage1066");
			SetToolTip(lblLeftSigmaX, "RkIPOneImage1139");
			SetToolTip(txtSigmaX, "RkIPOneImage1139");
			SetToolTip(lblLeftSigmaY, "RkIPOneImage1141");
			SetToolTip(txtSigmaY, "RkIPOneImage1141");
			SetToolTip(lblLeftSmoothnessX, "RkIPOneImage1074");
			SetToolTip(numSmoothnessX, "RkIPOneImage1074");
			SetToolTip(lblLeftSmoothnessY, "RkIPOneImage1076");
			SetToolTip(numSmoothnessY, "RkIPOneImage1076");

			SetToolTip(lblProcessingMode, "RkIPOneImageHighPassFilterProcessingModeTip");
			SetToolTip(cboProcessingMode, "RkIPOneImageHighPassFilterProcessingModeTip");
			SetToolTip(grpKernel, "RkIPOneImageHighPassFilterKernelTip");
			SetToolTip(lblKernelWidth, "RkIPOneImageHighPassFilterKernelWidthTip");
			SetToolTip(numKernelWidth, "RkIPOneImageHighPassFilterKernelWidthTip");
			SetToolTip(lblKernelHeight, "RkIPOneImageHighPassFilterKernelHeightTip");
			SetToolTip(numKernelHeight, "RkIPOneImageHighPassFilterKernelHeightTip");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Gates and components are released only on an explicit dispose, not on the finalizer
			// path; the base still runs in both cases.
			if (disposing)
			{
                foreach (var gate in mGates)
                    gate.Dispose();

				if (components != null)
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
            this.grpSmoothing = new System.Windows.Forms.GroupBox();
            this.lblLeftSmoothnessY = new System.Windows.Forms.Label();
            this.numSmoothnessY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLeftSmoothnessX = new System.Windows.Forms.Label();
            this.numSmoothnessX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpSigma = new System.Windows.Forms.GroupBox();
            this.txtSigmaY = new System.Windows.Forms.TextBox();
            this.txtSigmaX = new System.Windows.Forms.TextBox();
            this.lblLeftSigmaY = new System.Windows.Forms.Label();
            this.lblLeftSigmaX = new System.Windows.Forms.Label();
            this.lblProcessingMode = new System.Windows.Forms.Label();
            this.cboProcessingMode = new System.Windows.Forms.ComboBox();
            this.grpKernel = new System.Windows.Forms.GroupBox();
            this.lblKernelHeight = new System.Windows.Forms.Label();
            this.numKernelHeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblKernelWidth = new System.Windows.Forms.Label();
            this.numKernelWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpSmoothing.SuspendLayout();
            this.grpSigma.SuspendLayout();
            this.grpKernel.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSmoothing
            // 
            this.grpSmoothing.Controls.Add(this.lblLeftSmoothnessY);
            this.grpSmoothing.Controls.Add(this.numSmoothnessY);
            this.grpSmoothing.Controls.Add(this.lblLeftSmoothnessX);
            this.grpSmoothing.Controls.Add(this.numSmoothnessX);
            this.grpSmoothing.Location = new System.Drawing.Point(10, 52);
            this.grpSmoothing.Name = "grpSmoothing";
            this.grpSmoothing.Size = new System.Drawing.Size(273, 65);
            this.grpSmoothing.TabIndex = 1;
            this.grpSmoothing.TabStop = false;
            this.grpSmoothing.Text = "~Smoothing";
            // 
            // lblLeftSmoothnessY
            // 
            this.lblLeftSmoothnessY.AutoSize = true;
            this.lblLeftSmoothnessY.Location = new System.Drawing.Point(82, 43);
            this.lblLeftSmoothnessY.Name = "lblLeftSmoothnessY";
            this.lblLeftSmoothnessY.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSmoothnessY.TabIndex = 0;
            this.lblLeftSmoothnessY.Text = "~Y:";
            // 
            // numSmoothnessY
            // 
            this.mElectricProvider.SetElectric(this.numSmoothnessY, true);
            this.numSmoothnessY.Location = new System.Drawing.Point(119, 40);
            this.numSmoothnessY.Minimum = 1D;
            this.numSmoothnessY.Name = "numSmoothnessY";
            this.mPropertyProvider.SetPath(this.numSmoothnessY, "SmoothnessY");
            this.numSmoothnessY.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSmoothnessY, Cognex.VisionPro.CogSubjectInUseModeConstants.NoChangeWhileInUse);
            this.numSmoothnessY.TabIndex = 0;
            this.numSmoothnessY.Value = 1D;
            // 
            // lblLeftSmoothnessX
            // 
            this.lblLeftSmoothnessX.AutoSize = true;
            this.lblLeftSmoothnessX.Location = new System.Drawing.Point(82, 19);
            this.lblLeftSmoothnessX.Name = "lblLeftSmoothnessX";
            this.lblLeftSmoothnessX.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSmoothnessX.TabIndex = 0;
            this.lblLeftSmoothnessX.Text = "~X:";
            // 
            // numSmoothnessX
            // 
            this.mElectricProvider.SetElectric(this.numSmoothnessX, true);
            this.numSmoothnessX.Location = new System.Drawing.Point(119, 16);
            this.numSmoothnessX.Minimum = 1D;
            this.numSmoothnessX.Name = "numSmoothnessX";
            this.mPropertyProvider.SetPath(this.numSmoothnessX, "SmoothnessX");
            this.numSmoothnessX.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numSmoothnessX, Cognex.VisionPro.CogSubjectInUseModeConstants.NoChangeWhileInUse);
            this.numSmoothnessX.TabIndex = 0;
            this.numSmoothnessX.Value = 1D;
            // 
            // grpSigma
            // 
            this.grpSigma.Controls.Add(this.txtSigmaY);
            this.grpSigma.Controls.Add(this.txtSigmaX);
            this.grpSigma.Controls.Add(this.lblLeftSigmaY);
            this.grpSigma.Controls.Add(this.lblLeftSigmaX);
            this.grpSigma.Location = new System.Drawing.Point(304, 52);
            this.grpSigma.Name = "grpSigma";
            this.grpSigma.Size = new System.Drawing.Size(137, 65);
            this.grpSigma.TabIndex = 0;
            this.grpSigma.TabStop = false;
            this.grpSigma.Text = "~Sigma";
            // 
            // txtSigmaY
            // 
            this.txtSigmaY.Location = new System.Drawing.Point(42, 40);
            this.txtSigmaY.Name = "txtSigmaY";
            this.mPropertyProvider.SetPath(this.txtSigmaY, "SigmaY");
            this.txtSigmaY.Size = new System.Drawing.Size(84, 20);
            this.txtSigmaY.TabIndex = 4;
            this.txtSigmaY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSigmaX
            // 
            this.txtSigmaX.Location = new System.Drawing.Point(42, 14);
            this.txtSigmaX.Name = "txtSigmaX";
            this.mPropertyProvider.SetPath(this.txtSigmaX, "SigmaX");
            this.txtSigmaX.Size = new System.Drawing.Size(84, 20);
            this.txtSigmaX.TabIndex = 3;
            this.txtSigmaX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblLeftSigmaY
            // 
            this.lblLeftSigmaY.AutoSize = true;
            this.lblLeftSigmaY.Location = new System.Drawing.Point(7, 42);
            this.lblLeftSigmaY.Name = "lblLeftSigmaY";
            this.lblLeftSigmaY.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSigmaY.TabIndex = 0;
            this.lblLeftSigmaY.Text = "~Y:";
            // 
            // lblLeftSigmaX
            // 
            this.lblLeftSigmaX.AutoSize = true;
            this.lblLeftSigmaX.Location = new System.Drawing.Point(7, 18);
            this.lblLeftSigmaX.Name = "lblLeftSigmaX";
            this.lblLeftSigmaX.Size = new System.Drawing.Size(24, 13);
            this.lblLeftSigmaX.TabIndex = 0;
            this.lblLeftSigmaX.Text = "~X:";
            // 
            // lblProcessingMode
            // 
            this.lblProcessingMode.AutoSize = true;
            this.lblProcessingMode.Location = new System.Drawing.Point(10, 9);
            this.lblProcessingMode.Name = "lblProcessingMode";
            this.lblProcessingMode.Size = new System.Drawing.Size(99, 13);
            this.lblProcessingMode.TabIndex = 3;
            this.lblProcessingMode.Text = "~Processing Mode:";
            // 
            // cboProcessingMode
            // 
            this.mElectricProvider.SetElectric(this.cboProcessingMode, true);
            this.cboProcessingMode.FormattingEnabled = true;
            this.cboProcessingMode.Location = new System.Drawing.Point(10, 26);
            this.cboProcessingMode.Name = "cboProcessingMode";
            this.mPropertyProvider.SetPath(this.cboProcessingMode, "ProcessingMode");
            this.cboProcessingMode.Size = new System.Drawing.Size(178, 21);
            this.mPropertyProvider.SetSubjectInUseMode(this.cboProcessingMode, Cognex.VisionPro.CogSubjectInUseModeConstants.NoChangeWhileInUse);
            this.cboProcessingMode.TabIndex = 4;
            // 
            // grpKernel
            // 
            this.grpKernel.Controls.Add(this.lblKernelHeight);
            this.grpKernel.Controls.Add(this.numKernelHeight);
            this.grpKernel.Controls.Add(this.lblKernelWidth);
            this.grpKernel.Controls.Add(this.numKernelWidth);
            this.grpKernel.Location = new System.Drawing.Point(10, 52);
            this.grpKernel.Name = "grpKernel";
            this.grpKernel.Size = new System.Drawing.Size(431, 55);
            this.grpKernel.TabIndex = 5;
            this.grpKernel.TabStop = false;
            this.grpKernel.Text = "~Kernel";
            this.grpKernel.Visible = false;
            // 
            // lblKernelHeight
            // 
            this.lblKernelHeight.AutoSize = true;
            this.lblKernelHeight.Location = new System.Drawing.Point(247, 23);
            this.lblKernelHeight.Name = "lblKernelHeight";
            this.lblKernelHeight.Size = new System.Drawing.Size(48, 13);
            this.lblKernelHeight.TabIndex = 0;
            this.lblKernelHeight.Text = "~Height:";
            // 
            // numKernelHeight
            // 
            this.mElectricProvider.SetElectric(this.numKernelHeight, true);
            this.numKernelHeight.Increment = 2D;
            this.numKernelHeight.IncrementModeStrict = true;
            this.numKernelHeight.Location = new System.Drawing.Point(313, 19);
            this.numKernelHeight.Minimum = 1D;
            this.numKernelHeight.Name = "numKernelHeight";
            this.mPropertyProvider.SetPath(this.numKernelHeight, "KernelHeight");
            this.numKernelHeight.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numKernelHeight, Cognex.VisionPro.CogSubjectInUseModeConstants.NoChangeWhileInUse);
            this.numKernelHeight.TabIndex = 0;
            this.numKernelHeight.Value = 3D;
            // 
            // lblKernelWidth
            // 
            this.lblKernelWidth.AutoSize = true;
            this.lblKernelWidth.Location = new System.Drawing.Point(29, 23);
            this.lblKernelWidth.Name = "lblKernelWidth";
            this.lblKernelWidth.Size = new System.Drawing.Size(45, 13);
            this.lblKernelWidth.TabIndex = 0;
            this.lblKernelWidth.Text = "~Width:";
            // 
            // numKernelWidth
            // 
            this.mElectricProvider.SetElectric(this.numKernelWidth, true);
            this.numKernelWidth.Increment = 2D;
            this.numKernelWidth.IncrementModeStrict = true;
            this.numKernelWidth.Location = new System.Drawing.Point(87, 19);
            this.numKernelWidth.Minimum = 1D;
            this.numKernelWidth.Name = "numKernelWidth";
            this.mPropertyProvider.SetPath(this.numKernelWidth, "KernelWidth");
            this.numKernelWidth.Size = new System.Drawing.Size(91, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numKernelWidth, Cognex.VisionPro.CogSubjectInUseModeConstants.NoChangeWhileInUse);
            this.numKernelWidth.TabIndex = 0;
            this.numKernelWidth.Value = 3D;
            // 
            // CogIPHighPassEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpKernel);
            this.Controls.Add(this.cboProcessingMode);
            this.Controls.Add(this.lblProcessingMode);
            this.Controls.Add(this.grpSigma);
            this.Controls.Add(this.grpSmoothing);
            this.Name = "CogIPHighPassEditV2";
            this.Size = new System.Drawing.Size(472, 184);
            this.grpSmoothing.ResumeLayout(false);
            this.grpSmoothing.PerformLayout();
            this.grpSigma.ResumeLayout(false);
            this.grpSigma.PerformLayout();
            this.grpKernel.ResumeLayout(false);
            this.grpKernel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#endregion
	}
}
